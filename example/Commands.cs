/*
 * Turns one text line into one step of the game: a verb, a name and an optional index, followed by
 * one frame of FrameTime. Click, tap, drag and slide only build an input closure, and Host.Frame
 * runs it inside that frame, so the lookup sees the scene as it is then. Key, shake and show act
 * before that frame, while wait steps its own frames and returns without it.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// A player's commands, one a line; each runs a frame, with its input inside that frame.
public static class Commands
{
    /// <summary>
    /// About 0.0167 s, which is one frame at 60 frames per second.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public static void Run(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # return here without advancing a frame.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string verb = words[0];
        string name = words.Length > 1 ? words[1] : "";
        // A third word that parses as an integer becomes the index given to Host.Find; a missing
        // or non-numeric third word gives 0.
        int index = words.Length > 2 && int.TryParse(words[2], out int n) ? n : 0;
        Action input = null;
        switch (verb)
        {
            case "click":
                input = () =>
                {
                    // An open popup covers the screen: only its own buttons can be pressed.
                    Button button = Host.Find(name, index)?.GetComponent<Button>();
                    Component popup = (Component)UnityEngine.Object.FindObjectOfType(typeof(Gameplay.PopupController));
                    // Inside walks up from the button, so a button within the popup itself still
                    // passes; a button outside it is reported as covered and not pressed.
                    if (button != null && popup != null && !Inside(button.transform, popup.transform))
                        output.WriteLine("the open " + popup.name + " covers " + name);
                    else if (button != null) button.onClick.Invoke();
                    else output.WriteLine("no active button " + name + " " + index);
                };
                break;
            case "tap":
            case "drag":
                input = () =>
                {
                    GameObject target = Host.Find(name, index);
                    if (target == null || !Host.Touch(target, verb == "tap" ? "OnMouseUp" : "OnMouseDrag"))
                        output.WriteLine("nothing to " + verb + " at " + name + " " + index);
                };
                break;
            case "slide":
                input = () =>
                {
                    if (Host.Find(name, 0)?.GetComponent<Slider>() is Slider slider && words.Length > 2)
                        slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    else output.WriteLine("no active slider " + name);
                };
                break;
            case "key":
                // The name must match a KeyCode member exactly, or Enum.Parse throws; the press
                // happens before the frame.
                Host.Press(Enum.Parse<KeyCode>(name));
                break;
            case "shake":
                Input.acceleration = new Vector3(3, 0, -1);
                Host.Frame(FrameTime);
                Input.acceleration = new Vector3(0, 0, -1);
                break;
            case "wait":
                // Rounds up to whole frames: wait 0.02 runs a frame at t = 0.02 and another at
                // about 0.0033, then stops once t is negative.
                for (float t = float.Parse(name, CultureInfo.InvariantCulture); t > 0; t -= FrameTime) Host.Frame(FrameTime);
                return;
            case "show":
                foreach (GameObject go in Host.Objects)
                    if (go.transform.parent == null && go.activeSelf) Show(go.transform, "", output);
                break;
            default:
                output.WriteLine("unknown command: " + verb);
                break;
        }
        Host.Frame(FrameTime, input);
    }

    static bool Inside(Transform t, Transform popup)
    {
        for (; t != null; t = t.parent) if (t == popup) return true;
        return false;
    }

    static void Show(Transform t, string indent, TextWriter output)
    {
        string line = indent + t.gameObject.name + " " + (Vector2)t.position;
        if (t.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (t.GetComponent<TextMesh>() is TextMesh mesh) line += " \"" + mesh.text + "\"";
        // An Image's sprite comes first; when there is no Image, or its sprite is null, the
        // SpriteRenderer's sprite is used.
        Sprite sprite = t.GetComponent<Image>()?.sprite ?? t.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null) line += " [" + sprite.name + "]";
        output.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), indent + "  ", output);
    }
}
