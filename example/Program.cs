// The engine's part for the menu scene, which Unity would load from a scene file: this program
// builds the scene in code and runs its frame loop, one typed command a frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class MenuScene
{
    public readonly NewMenu menu;
    public readonly LeaderBoard board;
    public readonly GameObject[] cars = new GameObject[9];
    private readonly List<GameObject> objects = new List<GameObject>();

    // Builds the scene on a screen of the given size, with inspector values sized for the 800x480
    // reference screen, and calls Start on every component once.
    public MenuScene(int width, int height)
    {
        Screen.SetResolution(width, height, false);
        Application.hasQuit = false;
        Application.loadedLevel = 0;
        // Each typed frame stands for half a second.
        Time.deltaTime = 0.5f;

        menu = Add("Menu").AddComponent<NewMenu>();
        menu.udWidth = menu.udHeight = menu.udoWidth = menu.udoHeight = 80f;
        menu.lrWidth = 160f;
        menu.lrHeight = 50f;
        menu.sWidth = 200f;
        menu.sHeight = 60f;
        menu.startWidth = menu.startHeight = 40f;
        menu.gsU = new GUIStyle { name = "up arrow" };
        menu.gsD = new GUIStyle { name = "down arrow" };
        menu.gsL = new GUIStyle { name = "more games" };
        menu.gsR = new GUIStyle { name = "rate" };
        menu.gsS = new GUIStyle { name = "start" };
        // Fields are set by name, as the engine fills the inspector's.
        foreach (string colour in new[] { "White", "Black", "Blue", "Red", "Yellow", "Gray", "Magenta", "Green" })
            typeof(NewMenu).GetField("tex" + colour).SetValue(menu, new Texture { name = colour.ToLower() });
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Add("car" + (i + 1));
            cars[i].AddComponent<Renderer>().materials = new[] { new Material() };
            typeof(NewMenu).GetField("car" + (i + 1)).SetValue(menu, cars[i]);
        }

        board = Add("LeaderBoard").AddComponent<LeaderBoard>();
        board.leaderBoardIds = "LEADERBOARD_ID";
        board.sWidth = 60f;
        board.gsL = new GUIStyle { name = "leaderboard" };
        board.gsA = new GUIStyle { name = "achievements" };

        foreach (GameObject o in objects)
            o.SendMessage("Start");
    }

    private GameObject Add(string name)
    {
        objects.Add(new GameObject(name));
        return objects[objects.Count - 1];
    }

    // Runs one frame for a typed command: "click X Y", "esc" (Escape held) or an empty line.
    // Anything else runs no frame and returns false.
    public bool Frame(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool esc = words.Length == 1 && words[0] == "esc";
        GUI.clicked = words.Length == 3 && words[0] == "click"
            && float.TryParse(words[1], out GUI.clickX) && float.TryParse(words[2], out GUI.clickY);
        if (words.Length > 0 && !esc && !GUI.clicked)
            return false;

        Input.heldKeys.Clear();
        if (esc)
            Input.heldKeys.Add(KeyCode.Escape);
        GUI.drawn.Clear();
        GooglePlayGames.PlayGamesPlatform.AnswerSignIn();
        foreach (GameObject o in objects)
            o.SendMessage("Update");
        foreach (GameObject o in objects)
            o.SendMessage("OnGUI");
        return true;
    }

    // The car standing away from the origin, its yaw and its colour.
    public string Shown()
    {
        GameObject car = cars.FirstOrDefault(c => !c.transform.position.Equals(new Vector3(0f, 0f, 0f)));
        if (car == null)
            return "no car shown";
        return car.name + " shown, yaw " + car.transform.rotation.eulerAngles.y + ", colour " + car.transform.renderer.materials[0].color;
    }
}

internal static class Program
{
    private static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.WriteLine("One command a frame: click X Y, esc, or an empty line.");
        MenuScene scene = new MenuScene(800, 480);
        bool first = true;
        string line;
        while (!Application.hasQuit && Application.loadedLevel == 0 && (line = Console.ReadLine()) != null)
        {
            if (!scene.Frame(line))
            {
                Console.WriteLine("unknown command: " + line);
                continue;
            }
            if (first)
                foreach ((Rect rect, string label) button in GUI.drawn)
                    Console.WriteLine("button " + button.label + " at " + button.rect);
            first = false;
            Console.WriteLine(scene.Shown());
        }
        if (Application.loadedLevel == 1)
            Console.WriteLine("colour handed to CarSelectControl.currentColor: " + CarSelectControl.currentColor);
    }
}
