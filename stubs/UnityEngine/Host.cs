// Stand-in for the Unity engine's GUI, screen, input, clock, saved values and application, with the
// engine's names and meanings. The public fields marked "host" are where the program that plays
// the engine's part feeds a frame's input and sees what the scripts did.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class GUI
    {
        // Host: this frame's click, in GUI coordinates from the top-left, and the buttons drawn.
        public static bool clicked;
        public static float clickX, clickY;
        public static readonly List<(Rect rect, string label)> drawn = new List<(Rect rect, string label)>();

        public static bool Button(Rect position, Texture image) { return Draw(position, image.name); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Draw(position, text != string.Empty ? text : style.name);
        }

        // True for the first button drawn that contains the click; that button takes the click.
        private static bool Draw(Rect r, string label)
        {
            drawn.Add((r, label));
            if (!clicked || clickX < r.x || clickX >= r.x + r.width || clickY < r.y || clickY >= r.y + r.height)
                return false;
            clicked = false;
            return true;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        // Host: the keys held in this frame.
        public static readonly List<KeyCode> heldKeys = new List<KeyCode>();

        public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
    }

    public static class Time
    {
        // Host: the seconds since the last frame.
        public static float deltaTime;
    }

    // Saved values, kept in memory and in a key=value text file in the working directory.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static readonly Dictionary<string, int> values = Load();

        private static Dictionary<string, int> Load()
        {
            Dictionary<string, int> loaded = new Dictionary<string, int>();
            if (File.Exists(FileName))
                foreach (string line in File.ReadAllLines(FileName))
                {
                    int equals = line.IndexOf('=');
                    int value;
                    if (equals > 0 && int.TryParse(line.Substring(equals + 1), out value))
                        loaded[line.Substring(0, equals).Trim()] = value;
                }
            return loaded;
        }

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        // Host: whether the scripts quit, and the last level loaded (the menu is level 0).
        public static bool hasQuit;
        public static int loadedLevel;

        public static void Quit()
        {
            hasQuit = true;
            Console.WriteLine("application quit");
        }

        public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Console.WriteLine("level " + index + " loaded");
        }
    }
}
