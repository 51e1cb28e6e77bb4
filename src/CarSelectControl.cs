using UnityEngine;

public class CarSelectControl : MonoBehaviour
{
	// The colour chosen in the menu, handed to the game scene.
	public static Color currentColor;
}
