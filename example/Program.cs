// The example host: plays Unity's part. It registers the scenes and prefabs, loads Entrance,
// runs frames and reads typed commands, one a line, until the end of input or the game quits.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Labels hold Chinese text, so console output is switched to UTF-8 before anything prints.
        Console.OutputEncoding = Encoding.UTF8;
        // All scene and prefab factories are registered before Entrance is loaded. One Frame call
        // then follows the load, before the first command is read.
        Scenes.Register();
        Application.LoadLevel("Entrance");
        Engine.Frame();
        string line;
        // The loop ends at end of input or once Engine.quit is set. Blank lines are skipped, and
        // other lines are trimmed before running.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() != "") Run(line.Trim());
        }
        Console.WriteLine("Quit");
    }

    /// <summary>Runs one typed command: send, wait, key or show.</summary>
    public static void Run(string line)
    {
        // The split yields at most four parts, and the fourth keeps the rest of the line, spaces
        // included. For example, "send Box1 SetText two words" passes "two words" as one argument.
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            // A send with fewer than three words, or a wait or key without exactly two, falls
            // through to default and prints the help line.
            case "send" when words.Length >= 3:
                GameObject target = GameObject.Find(words[1]);
                if (target == null) { Console.WriteLine("No active object " + words[1]); return; }
                BoxCollider collider = target.GetComponent<BoxCollider>();
                // A disabled collider refuses the message, like an untappable button. Objects
                // without any collider still receive it.
                if (collider != null && !collider.enabled) { Console.WriteLine(words[1] + " takes no taps now"); return; }
                if (words.Length == 4) target.SendMessage(words[2], words[3]); else target.SendMessage(words[2]);
                Engine.Frame();
                break;
            case "wait" when words.Length == 2:
                // The invariant culture makes "0.5" parse the same way under any locale.
                Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "key" when words.Length == 2:
                // Key names match case-insensitively; an unknown name makes Enum.Parse throw.
                Engine.Press(Enum.Parse<KeyCode>(words[1], true));
                break;
            case "show":
                GameObject below = words.Length > 1 ? GameObject.Find(words[1]) : null;
                if (words.Length > 1 && below == null) { Console.WriteLine("No active object " + words[1]); return; }
                // With no object name given, every engine root and its subtree is printed.
                foreach (GameObject root in below != null ? new[] { below } : Engine.Roots) Show(root.transform, root.name);
                break;
            default:
                Console.WriteLine("Commands: send OBJECT METHOD [TEXT] | wait SECONDS | key NAME | show [OBJECT]");
                break;
        }
    }

    static void Show(Transform t, string path)
    {
        // An inactive object and everything under it are skipped.
        if (!t.gameObject.activeInHierarchy) return;
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        // A widget at alpha 0 prints nothing, but its children are still visited. Otherwise a
        // label with text takes precedence over a sprite name, and newlines become spaces to keep
        // one output line per object.
        if (t.GetComponent<UIWidget>() is UIWidget widget && widget.alpha <= 0) { }
        else if (label != null && label.text != "") Console.WriteLine(path + ": " + label.text.Replace("\n", " "));
        else if (sprite != null && sprite.spriteName != "") Console.WriteLine(path + ": [" + sprite.spriteName + "]");
        foreach (Transform child in t.Cast<Transform>()) Show(child, path + "/" + child.name);
    }
}
