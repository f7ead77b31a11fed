// Stand-in for the Unity engine: camera, screen, time, input, saved settings, resources and the log. Sound and
// vibration are printed as a line, in place of the speaker and the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera looking along z; the screen is 10 world units high.
    /// </summary>
    public class Camera : Component
    {
        private const float orthographicSize = 5;

        public static Camera main => (Camera)FindObjectOfType(typeof(Camera));

        private float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)) };
        }
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>
    /// The mouse, set by the player through Engine.Mouse.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held, up;

        public static bool GetMouseButton(int button) => held;

        public static bool GetMouseButtonUp(int button) => up;
    }

    /// <summary>
    /// Settings kept in a file of key=value lines, so they survive a restart; path may point elsewhere.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        private static Dictionary<string, int> Read()
        {
            return File.Exists(path)
                ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> all = Read();
            all[key] = value;
            File.WriteAllLines(path, all.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public class TextAsset : Object
    {
        private readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }

    /// <summary>
    /// Loads Resources/name.json from beside the program.
    /// </summary>
    public static class Resources
    {
        public static TextAsset Load(string name)
        {
            return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".json")));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine("sound: " + clip.name);

        public void Stop() => Console.WriteLine("sound stopped: " + clip?.name);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    /// <summary>
    /// Blank placeholder art: a name and a size.
    /// </summary>
    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds.size = new Vector3(width, height, 0);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }
}
