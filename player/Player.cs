/*
 * Drives the game from the console: Main calls Scene.Build, then hands each input line to Command
 * until input ends or a lone quit arrives. Run picks the command and, for clicks, hands off to
 * Click, which finds a method by reflection and invokes it on a live component. Time moves only
 * through Engine.Frame at the fixed Step, so a command is seen by the game only after a frame
 * runs. Mouse commands and clicks run one frame, wait runs many, and show runs none.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: makes the scene, runs frames at a fixed step and reads typed commands, one a line.
/// </summary>
public static class Player
{
    /// <summary>
    /// Each frame's Time.deltaTime, so one second of game time is fifty frames.
    /// </summary>
    public const float Step = 0.02f;

    public static void Main()
    {
        Scene.Build();
        Console.WriteLine("commands: click <Component>.<Method> [int] | down <x> <y> | move <x> <y> | up | wait <seconds> | show | quit");
        string line;
        // Stops at end of input or when Command returns false.
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    /// <summary>
    /// Runs one command and returns false on quit; a line it cannot read is said so and changes nothing.
    /// </summary>
    public static bool Command(string line)
    {
        // A null separator splits on any whitespace, and empty entries are dropped, so a blank
        // line gives no words, runs nothing and reports nothing.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // quit must stand alone: "quit now" reaches the default case and is reported as
        // unreadable.
        if (w.Length == 1 && w[0] == "quit")
        {
            return false;
        }
        if (w.Length > 0 && !Run(w))
        {
            Console.WriteLine("cannot read: " + line);
        }
        return true;
    }

    private static bool Run(string[] w)
    {
        float x = 0, y = 0;
        switch (w[0])
        {
            case "click":
                // A click takes a Component.Method word and at most one argument after it.
                return w.Length <= 3 && Click(w);
            case "down":
            case "move":
                if (w.Length != 3 || !Number(w[1], out x) || !Number(w[2], out y))
                {
                    return false;
                }
                // Coordinates are world units, turned into screen pixels by the main camera; move
                // holds the button too, so a move after down drags.
                Engine.Mouse(true, Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
                break;
            case "up":
                // The pointer stays where it was; only the button is released.
                Engine.Mouse(false, Input.mousePosition);
                break;
            case "wait":
                if (w.Length != 2 || !Number(w[1], out x) || x < 0)
                {
                    return false;
                }
                // The bound is recomputed each pass; wait 1 gives Math.Round(1 / 0.02) = 50
                // frames.
                for (int a = 0; a < Math.Round(x / Step); a++)
                {
                    Engine.Frame(Step);
                }
                // Returns here so the single frame at the end is not added.
                return true;
            case "show":
                if (w.Length != 1)
                {
                    return false;
                }
                Show();
                return true;
            default:
                return false;
        }
        // down, move and up share this one frame, which lets the game read the new input.
        Engine.Frame(Step);
        return true;
    }

    /// <summary>
    /// Calls a public method on the scene's component, as a button's onClick would, then runs a frame.
    /// </summary>
    private static bool Click(string[] w)
    {
        string[] name = w[1].Split('.');
        // The type is looked up by name in the assembly that holds GameControl.
        Type type = name.Length == 2 ? typeof(GameControl).Assembly.GetType(name[0]) : null;
        // No argument means an empty list; a third word that is not an int gives null, and the
        // line fails.
        object[] args = w.Length == 2 ? new object[0] : int.TryParse(w[2], out int id) ? new object[] { id } : null;
        // Matches only a method whose parameters are exactly none or one int, for example click
        // InPlayUI.HomeButton.
        MethodInfo method = type == null || args == null ? null : type.GetMethod(name[1], args.Select(a => a.GetType()).ToArray());
        // FindObjectOfType skips inactive objects, so a component on a hidden window cannot be
        // clicked.
        UnityEngine.Object target = method == null ? null : UnityEngine.Object.FindObjectOfType(type);
        if (target == null)
        {
            return false;
        }
        method.Invoke(target, args);
        Engine.Frame(Step);
        return true;
    }

    /// <summary>
    /// Prints each active text and image, and each drawn sprite with its position.
    /// </summary>
    private static void Show()
    {
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (text != null)
            {
                Console.WriteLine(go.name + ": " + text.text);
            }
            if (image != null)
            {
                Console.WriteLine(go.name + ": [" + image.sprite.name + "]");
            }
            if (sprite != null && sprite.enabled && sprite.sprite != null)
            {
                Console.WriteLine(go.name + ": " + sprite.sprite.name + " " + go.transform.position);
            }
        }
    }

    private static bool Number(string s, out float value)
    {
        // Invariant culture makes "1.5" read the same under any locale.
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
