using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using Yarn.Unity;

/// <summary>
/// Hands one line of input to the engine stand-in as the player's or the dialogue's next action,
/// then runs at least one frame. An unknown word or object is reported and the line skipped.
/// </summary>
public static class Host
{
    public static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (line.StartsWith("<<")) DialogueRunner.RunCommand(line);
            else if (words[0] == "show") Console.Write(Engine.Dump(words.Length > 1 ? Named(words[1]) ?? throw new Skip() : null));
            else if (words[0] == "click" && words.Length == 2) Engine.Click(Named(words[1]) ?? throw new Skip());
            else if (words[0] == "type" && words.Length >= 2)
                ((Named(words[1]) ?? throw new Skip()).GetComponent<TMP_InputField>() ?? throw new Skip(words[1] + " is no input field")).text = words.Length > 2 ? words[2] : "";
            else if ((words[0] == "enter" || words[0] == "exit") && words.Length == 3)
                Engine.Trigger(Named(words[1]) ?? throw new Skip(), Named(words[2]) ?? throw new Skip(), words[0] == "enter");
            else if (words[0] == "key" && words.Length >= 2)
            {
                if (!Enum.TryParse(words[1], out KeyCode key)) throw new Skip("unknown key " + words[1]);
                Engine.KeyDown(key);
                Engine.RunFor(words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : Time.deltaTime);
                Engine.KeyUp(key);
            }
            else throw new Skip("unknown input: " + line);
        }
        catch (Skip skip)
        {
            Engine.Report("skipped: " + (skip.Message.Length > 0 ? skip.Message : line));
            return;
        }
        if (!Engine.QuitRequested) Engine.Frame();
    }

    private static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) Engine.Report("no active object named " + name);
        return found;
    }

    private sealed class Skip : Exception
    {
        public Skip(string message = "") : base(message) { }
    }
}
