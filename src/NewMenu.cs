/*
 * Drives a car-selection menu scene whose layout is designed for 800x480 and scaled to the real
 * screen. Start converts the inspector sizes to screen pixels and builds every button rectangle.
 * Update spins all nine car models, parks the unselected ones at the origin, and tints the
 * selected one with postColor. OnGUI's swatches set postColor and store a colour number in
 * PlayerPrefs, the arrows step the static selectedCar index, and Start hands postColor on and
 * loads scene 1. Update and OnGUI share selectedCar and postColor, and the selection shows on the
 * next Update.
 */
using UnityEngine;

public class NewMenu : MonoBehaviour 
{
	/// <summary>
	/// activePos is where the chosen car is displayed; every other car is moved to nactivePos, the
	/// world origin.
	/// </summary>
	private Vector3 activePos=new Vector3(-19.20392f, 0f, 1.4f), nactivePos=new Vector3(0,0,0);
	public Texture texWhite, texBlack, texBlue, texRed, texYellow, texGray, texMagenta, texGreen;
	Rect uPos, dPos, lPos, rPos, sPos;
	public float udWidth, udHeight, sWidth, sHeight;
	public GUIStyle gsU, gsD, gsL, gsR, gsS;
	public float udoWidth, udoHeight, lrWidth, lrHeight;
	/// <summary>
	/// Design resolution for the arrow, side-button and Start sizes; scrWidth/scrHeight below carry
	/// the same numbers for the swatch sizes.
	/// </summary>
	private float screenWidth=800.0f, screenHeight=480.0f;
	/// <summary>
	/// Static, so the choice outlives this component and scene loads; the default 3 makes car4 the
	/// first car shown.
	/// </summary>
	public static int selectedCar=3;
	public static bool soundState=true;
	public static Color sendColor;
	public static float scrWidth=800.0f, scrHeight=480.0f;
    public GameObject car1, car2, car3, car4, car5, car6, car7, car8, car9;
    private Color postColor=Color.white;
	
	/// <summary>
	/// Identity table, so selectedCarNum[i] == i and the arrow buttons effectively set selectedCar
	/// to the wrapped index itself.
	/// </summary>
	private int[] selectedCarNum=new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8};
	private int carCount=9;
	private string moreGamesStr="+More Games";
	
	public float startWidth, startHeight;
	private Rect rectColor1, rectColor2, rectColor3, rectColor4, rectColor5, rectColor6, rectColor7, rectColor8;
	/// <summary>
	/// Y coordinate in pixels of the top edge of the swatch row.
	/// </summary>
	private int usttenBosluk=20;
	
	void Start()
	{
		// Colour 5 is the number the yellow swatch stores, matching the postColor set below, so
		// the stored value and the shown tint agree before any swatch is pressed.
		PlayerPrefs.SetInt("Color", 5);
		
		// GetInt returns 0 for a missing key, so this writes 4 only when the key has never been
		// set and leaves any existing value alone.
		if(PlayerPrefs.GetInt("HGAMEEEEE1")==0)
			PlayerPrefs.SetInt("HGAMEEEEE1", 4);
		
		postColor=Color.yellow;
		
		// Integer division: a 480 px tall screen gives size 48, a 1080 px one gives 108.
		gsL.fontSize=Screen.height/10;
		gsR.fontSize=Screen.height/10;
		gsS.fontSize=Screen.height/10;
		
		// Scales design pixels to screen pixels; on a 1600x960 screen startHeight 40 becomes 80,
		// which also becomes the side of each swatch.
		startWidth*=Screen.width/scrWidth;
		startHeight*=Screen.height/scrHeight;
		 
		float offsetX=-10.0f;
		// Eight square swatches of side startHeight in one row with a 4 px gap between neighbours;
		// offsetX centres the row on the screen. rectColor8 sits leftmost, to the left of rectColor1.
		rectColor8=new Rect( offsetX+Screen.width/2  -4*startHeight-4, usttenBosluk, startHeight, startHeight);
		rectColor1=new Rect( offsetX+Screen.width/2  -3*startHeight, usttenBosluk, startHeight, startHeight);
		rectColor2=new Rect( offsetX+Screen.width/2  -2*startHeight+4, usttenBosluk, startHeight, startHeight);
		rectColor3=new Rect( offsetX+Screen.width/2  -1*startHeight+8, usttenBosluk, startHeight, startHeight);
		rectColor4=new Rect( offsetX+Screen.width/2  +12, usttenBosluk, startHeight, startHeight);
		rectColor5=new Rect( offsetX+Screen.width/2  +startHeight+16, usttenBosluk, startHeight, startHeight);
		rectColor6=new Rect( offsetX+Screen.width/2  +2*startHeight+20, usttenBosluk, startHeight, startHeight);
		rectColor7=new Rect( offsetX+Screen.width/2  +3*startHeight+24, usttenBosluk, startHeight, startHeight);
		
		// Same scaling for the arrow, side and Start sizes; these must run before the Rects below,
		// which read the scaled values.
		udWidth*=Screen.width/screenWidth;
		udHeight*=Screen.height/screenHeight;
		udoWidth*=Screen.width/screenWidth;
		udoHeight*=Screen.height/screenHeight;
		lrWidth*=Screen.width/screenWidth;
		lrHeight*=Screen.height/screenHeight;
		sWidth*=Screen.width/screenWidth;
		sHeight*=Screen.height/screenHeight;
		
		
		// Up arrow: 10 px from the left edge, vertically centred.
		uPos=new Rect(10, (Screen.height-udHeight)/2.0f, udWidth, udHeight);
		// Down arrow: its x is set from udoWidth * 1.5 plus a 10 px margin from the right edge,
		// while its width is udWidth.
		dPos=new Rect(Screen.width-udoWidth*3.0f/2.0f-10, (Screen.height-udHeight)/2.0f, udWidth, udHeight);
		// lPos ends and rPos starts a quarter of sWidth from the screen centre, and both sit on
		// the bottom edge like the Start button.
		lPos=new Rect(Screen.width/2-sWidth/4.0f-lrWidth, Screen.height-lrHeight, lrWidth, lrHeight);
		rPos=new Rect(Screen.width/2+sWidth/4.0f, Screen.height-lrHeight, lrWidth, lrHeight);
		sPos=new Rect(Screen.width/2-sWidth/2.0f, Screen.height-sHeight, sWidth, sHeight);
	}

	void Update()
	{
		// GetKey is true on every frame the key is held, so holding Escape quits.
		if(Input.GetKey(KeyCode.Escape))
			Application.Quit();
		
		// Adds 20 degrees per second around the vertical axis, scaled by frame time so the spin
		// speed does not depend on frame rate.
		car1.transform.rotation=Quaternion.Euler(car1.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car1.transform.rotation.eulerAngles.y, car1.transform.rotation.eulerAngles.z);
		car2.transform.rotation=Quaternion.Euler(car2.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car2.transform.rotation.eulerAngles.y, car2.transform.rotation.eulerAngles.z);
		car3.transform.rotation=Quaternion.Euler(car3.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car3.transform.rotation.eulerAngles.y, car3.transform.rotation.eulerAngles.z);
		car4.transform.rotation=Quaternion.Euler(car4.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car4.transform.rotation.eulerAngles.y, car4.transform.rotation.eulerAngles.z);
		car5.transform.rotation=Quaternion.Euler(car5.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car5.transform.rotation.eulerAngles.y, car5.transform.rotation.eulerAngles.z);
		car6.transform.rotation=Quaternion.Euler(car6.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car6.transform.rotation.eulerAngles.y, car6.transform.rotation.eulerAngles.z);
		car7.transform.rotation=Quaternion.Euler(car7.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car7.transform.rotation.eulerAngles.y, car7.transform.rotation.eulerAngles.z);
		car8.transform.rotation=Quaternion.Euler(car8.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car8.transform.rotation.eulerAngles.y, car8.transform.rotation.eulerAngles.z);
		car9.transform.rotation=Quaternion.Euler(car9.transform.rotation.eulerAngles.x, Time.deltaTime*20.0f+car9.transform.rotation.eulerAngles.y, car9.transform.rotation.eulerAngles.z);
		
		
		// Exactly one branch matches for selectedCar 0 to 8; each moves one car to activePos and
		// all others to nactivePos every frame. Outside that range no car is moved.
		if(selectedCar==0)
		{
			car1.transform.position=activePos;
			car2.transform.position=nactivePos;
			car3.transform.position=nactivePos;
			car4.transform.position=nactivePos;
			car5.transform.position=nactivePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=nactivePos;	
			car8.transform.position=nactivePos;	
			car9.transform.position=nactivePos;	
			// Only the first material of the selected car is tinted, and it is reapplied every
			// frame, so a swatch press shows on the next frame.
			car1.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==1)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=activePos;
			car3.transform.position=nactivePos;
			car4.transform.position=nactivePos;
			car5.transform.position=nactivePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=nactivePos;	
			car8.transform.position=nactivePos;	
			car9.transform.position=nactivePos;	
			car2.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==2)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=nactivePos;
			car3.transform.position=activePos;
			car4.transform.position=nactivePos;
			car5.transform.position=nactivePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=nactivePos;	
			car8.transform.position=nactivePos;	
			car9.transform.position=nactivePos;	
			car3.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==3)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=nactivePos;
			car3.transform.position=nactivePos;
			car4.transform.position=activePos;
			car5.transform.position=nactivePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=nactivePos;	
			car8.transform.position=nactivePos;	
			car9.transform.position=nactivePos;	
			car4.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==4)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=nactivePos;
			car3.transform.position=nactivePos;
			car4.transform.position=nactivePos;
			car5.transform.position=activePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=nactivePos;	
			car8.transform.position=nactivePos;	
			car9.transform.position=nactivePos;	
			car5.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==5)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=nactivePos;
			car3.transform.position=nactivePos;
			car4.transform.position=nactivePos;
			car5.transform.position=nactivePos;
			car6.transform.position=activePos;	
			car7.transform.position=nactivePos;
			car8.transform.position=nactivePos;	
			car9.transform.position=nactivePos;	
			car6.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==6)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=nactivePos;
			car3.transform.position=nactivePos;
			car4.transform.position=nactivePos;
			car5.transform.position=nactivePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=activePos;	
			car8.transform.position=nactivePos;
			car9.transform.position=nactivePos;
			car7.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==7)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=nactivePos;
			car3.transform.position=nactivePos;
			car4.transform.position=nactivePos;
			car5.transform.position=nactivePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=nactivePos;	
			car8.transform.position=activePos;	
			car9.transform.position=nactivePos;	
			car8.transform.renderer.materials[0].color=postColor;
		}

		if(selectedCar==8)
		{
			car1.transform.position=nactivePos;
			car2.transform.position=nactivePos;
			car3.transform.position=nactivePos;
			car4.transform.position=nactivePos;
			car5.transform.position=nactivePos;
			car6.transform.position=nactivePos;	
			car7.transform.position=nactivePos;	
			car8.transform.position=nactivePos;
			car9.transform.position=activePos;
			car9.transform.renderer.materials[0].color=postColor;
		}
	}
	
	void OnGUI()
	{
		// Each swatch stores its own number, 1 to 8, under "Color" and sets postColor; the button
		// texture and the stored colour are paired here only.
		if(GUI.Button(rectColor1, texBlack))
		{PlayerPrefs.SetInt("Color", 1);postColor=Color.black;}

		if(GUI.Button(rectColor2, texWhite))
		{PlayerPrefs.SetInt("Color", 2);postColor=Color.white;}

		if(GUI.Button(rectColor3, texRed))
		{PlayerPrefs.SetInt("Color", 3);postColor=Color.red;}

		if(GUI.Button(rectColor4, texBlue))
		{PlayerPrefs.SetInt("Color", 4);postColor=Color.blue;}

		if(GUI.Button(rectColor5, texYellow))
		{PlayerPrefs.SetInt("Color", 5);postColor=Color.yellow;}

		if(GUI.Button(rectColor6, texGreen))
		{PlayerPrefs.SetInt("Color", 6);postColor=Color.green;}

		if(GUI.Button(rectColor7, texGray))
		{PlayerPrefs.SetInt("Color", 7);postColor=Color.gray;}

		if(GUI.Button(rectColor8, texMagenta))
		{PlayerPrefs.SetInt("Color", 8);postColor=Color.magenta;}
		

		
		//------------------------------|
		//	7:UP ARROW BUTTON|
		//------------------------------|
		if(GUI.Button(uPos, string.Empty, gsU))
		{
			// Wraps forward: with carCount 9, index 8 becomes (8+1)%9 = 0.
			selectedCar=selectedCarNum[(selectedCar+1)%carCount];
		}

		
		//------------------------------|
		//	8:DOWN ARROW BUTTON|
		//------------------------------|
		if(GUI.Button(dPos, string.Empty, gsD))
		{
			// Wraps backward by hand, because 0-1 would index -1; 0 becomes carCount-1 = 8.
			if(selectedCar==0) 		
			selectedCar=selectedCarNum[carCount-1];
			else
			selectedCar=selectedCarNum[selectedCar-1];
		}
		
		//------------------------------|
		//	1:MORE GAMES  	|
		//------------------------------|
		if(GUI.Button(lPos, moreGamesStr, gsL))
		{
			// Hands the address to the platform, which opens it outside the game.
			Application.OpenURL("http://games.example/reklam5.html");
		}

		//------------------------------|
		//	2:RATE		|
		//------------------------------|
		if(GUI.Button(rPos, "Rate", gsR))
		{
			Application.OpenURL("market://details?id=com.example.carparking");
		}
		

		//---------------------------------|
		//	4:NEW GAME	     |
		//--------------------------------|
		if(GUI.Button(sPos, "Start", gsS))
		{
			// The colour is passed both to CarSelectControl and to the static sendColor before the
			// scene changes, because this component's postColor is not kept once the new scene
			// loads.
			CarSelectControl.currentColor=postColor;
			sendColor = postColor;
			// Loads the scene at build index 1; selectedCar, being static, still holds the chosen
			// car there.
			Application.LoadLevel(1);
		}
	}
}
