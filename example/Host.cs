// Plays the Unity player's part: loads the scenes, runs the frame loop, turns typed commands into touches
// and contacts, and prints the texts that changed and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Snapshot of every TextMesh or UI Text, keyed by its path of parent names joined by "/", as
    /// of the last Texts call; Output compares the next snapshot with it.
    /// </summary>
    Dictionary<string, string> texts = new Dictionary<string, string>();

    public bool Quit => PlayerLoop.QuitRequested;

    /// <summary>Loads "loading", whose first frame loads "game".</summary>
    public Host()
    {
        PlayerLoop.Reset();
        Scenes.Register();
        PlayerLoop.LoadScene("loading");
        PlayerLoop.Frame();
        // Takes the snapshot now, so the first Output call reports only texts that differ from it,
        // plus every log line written so far, the scene lines included.
        Texts();
    }

    /// <summary>Runs one command line and returns what it printed.</summary>
    public string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var output = new StringBuilder();
        var command = words.Length > 0 ? words[0] : "";
        // The remaining words are rejoined with single spaces, so "tap Main Camera" looks up "Main
        // Camera"; name is null when only the command was typed.
        var name = words.Length > 1 ? string.Join(" ", words.Skip(1)) : null;
        switch (command)
        {
            case "tap" when name == null:
                // A touch with no target: screen point (5000, 5000), which the camera turns into a
                // ray that far from its own position.
                PlayerLoop.SetInput(new Vector2(5000, 5000), null);
                break;
            case "tap":
                var tapped = GameObject.Find(name);
                if (tapped == null) return "no active object " + name + "\n";
                // The camera puts screen (0,0) at its own position, and one screen unit is one
                // world unit, so this offset aims the ray at the object's x and y. For a button at
                // (30, 1010) and a camera at (0, 0, -10), the point is (30, 1010).
                var screen = tapped.transform.position - Camera.main.transform.position;
                PlayerLoop.SetInput(new Vector2(screen.x, screen.y), null);
                break;
            case "hit":
            case "touch":
                // For hit, the first name is the clone name that Instantiate builds by appending
                // "(Clone)". For touch, two empty strings are appended so that a missing second
                // name reads as "" and is reported.
                var names = command == "hit" ? new[] { "ModelBall(Clone)", name } : words.Skip(1).Append("").Append("").ToArray();
                var a = GameObject.Find(names[0]);
                var b = GameObject.Find(names[1] ?? "");
                if (a == null || b == null) return "no active object " + (a == null ? names[0] : names[1]) + "\n";
                Contact(a, b);
                // Sent both ways, so scripts on either object get the other as the collision and
                // as the trigger.
                Contact(b, a);
                break;
            case "wait":
                if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return "wait takes seconds\n";
                // Starts at 1 because the frame after the switch makes the last one. wait 2 runs
                // 99 frames here and one more below, 100 frames of 1/50 s. wait 0 still runs that
                // one frame.
                for (var i = 1; i < Math.Round(seconds * 50); i++) PlayerLoop.Frame();
                break;
            case "back":
                PlayerLoop.SetInput(null, KeyCode.Escape);
                break;
            case "show":
                Show(name, output);
                break;
            default:
                return "commands: tap [NAME], hit NAME, touch A B, wait S, back, show NAME, quit\n";
        }
        // Every accepted command, show included, advances one frame; input set above is read
        // during it and cleared at its end.
        PlayerLoop.Frame();
        return output + Output();
    }

    static void Contact(GameObject receiver, GameObject other)
    {
        receiver.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
        receiver.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
    }

    static void Show(string name, StringBuilder output)
    {
        // Find sees only running objects, so the scan of the object list lets show reach inactive
        // ones too; prefabs are not in that list and give "no object".
        var g = GameObject.Find(name ?? "") ?? PlayerLoop.Objects.FirstOrDefault(o => o.name == name);
        if (g == null)
        {
            output.Append("no object " + name + "\n");
            return;
        }
        output.Append(name + " " + g.transform.position + " " + (g.activeInHierarchy ? "active" : "inactive") + "\n");
        var material = g.GetComponent<Renderer>()?.material;
        if (material != null) output.Append("  material " + material.name + (material.mainTexture != null ? " texture " + material.mainTexture.name : "") + "\n");
        var text = g.GetComponent<TextMesh>()?.text ?? g.GetComponent<Text>()?.text;
        if (text != null) output.Append("  text " + text + "\n");
    }

    /// <summary>The texts that changed since the last call, as NAME: TEXT, then the log's new lines.</summary>
    public string Output()
    {
        var output = new StringBuilder();
        var previous = texts;
        Texts();
        foreach (var (path, text) in texts)
            if (!previous.TryGetValue(path, out var old) || old != text) output.Append(path.Substring(path.LastIndexOf('/') + 1) + ": " + text + "\n");
        foreach (var line in PlayerLoop.Log) output.Append(line + "\n");
        // Cleared so that each log line is printed only once.
        PlayerLoop.Log.Clear();
        return output.ToString();
    }

    void Texts()
    {
        texts = new Dictionary<string, string>();
        foreach (var g in PlayerLoop.Objects)
        {
            var text = g.GetComponent<TextMesh>()?.text ?? g.GetComponent<Text>()?.text;
            if (text == null) continue;
            var path = g.name;
            // Walks up the parents so that same-named objects under different parents get
            // different keys; two objects with the same full path keep the later one's text.
            for (var t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            texts[path] = text;
        }
    }
}
