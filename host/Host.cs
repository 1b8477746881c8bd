// The host's command loop: each command is what the player does; frames run between commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// The span handed to Engine.Run after each command other than wait and unknown ones: two frame
    /// times, so a click or key gets a couple of frames to take effect before the next line is
    /// read.
    /// </summary>
    const float FramesBetweenCommands = 2 * Engine.FrameTime;

    /// <summary>
    /// One pointer per control that is held down, from a press until its release; Stick reads it to
    /// drag, and Press reuses it so that the down and up events of one control share one
    /// PointerEventData.
    /// </summary>
    readonly Dictionary<GameObject, PointerEventData> pointers = new Dictionary<GameObject, PointerEventData>();

    /// <summary>
    /// The order matters: the engine is reset before the scene builders are registered, and the
    /// named scene is requested before the first frames run; those frames give the asynchronous
    /// load time to progress before any command.
    /// </summary>
    public static Host Start(string scene = "main")
    {
        Engine.Reset();
        Scenes.RegisterAll();
        SceneManager.LoadSceneAsync(scene);
        Engine.Run(FramesBetweenCommands);
        return new Host();
    }

    public void Execute(string line)
    {
        // Blank lines and lines starting with # are skipped silently, without the echo or any
        // frames.
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return;
        }
        Engine.Print("> " + line);
        // Empty entries are dropped, so repeated spaces between words are allowed; arg is null for
        // a one-word command, and commands that read words[2] or words[3] expect those words to be
        // present, or the index throws out of Execute.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "click":
                Click(arg);
                break;
            case "toggle":
                // Only the exact word "on" turns the toggle on; any other third word turns it off.
                Find<Toggle>(arg, t => t.isOn = words[2] == "on");
                break;
            case "type":
                // The text is the rest of the trimmed line after the name, with inner spaces kept;
                // the search starts at index 5, just past "type ". For example, "type Name  hello
                // world" finds Name at 5, cuts at 9 and trims to "hello  world".
                string text = line.Substring(line.IndexOf(arg, 5, StringComparison.Ordinal) + arg.Length).Trim();
                Find<Text>(arg, t => t.text = text);
                break;
            case "key":
                // The key name is parsed without regard to case, so "space" and "Space" give the
                // same KeyCode; an unknown name makes Enum.Parse throw.
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                break;
            case "press":
                Press(arg, true);
                break;
            case "release":
                Press(arg, false);
                break;
            case "joystick":
                Stick(arg, Number(words[2]), Number(words[3]));
                break;
            case "tilt":
                // Only the x axis is set from the argument; y stays 0 and z stays -1.
                Input.acceleration = new Vector3(Number(arg), 0f, -1f);
                break;
            case "wait":
                // Runs only the requested span and returns, so the usual FramesBetweenCommands is
                // not added.
                Engine.Run(Number(arg));
                return;
            case "focus":
                // Broadcasts true only for "on"; any other argument, or none, sends false.
                Engine.Broadcast("OnApplicationFocus", arg == "on");
                break;
            case "send":
                GameObject target = GameObject.Find(arg);
                if (target == null)
                {
                    Engine.Print("no object " + arg);
                    break;
                }
                // Any words after the method name are joined with single spaces into one string
                // argument, or null if there are none; DontRequireReceiver lets the message go to
                // an object with no matching method without an error.
                target.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null, SendMessageOptions.DontRequireReceiver);
                break;
            case "opponent":
                // Passes the words after "opponent", so the opponent's subcommand is at index 0.
                Opponent.Command(words.Skip(1).ToArray());
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (KeyValuePair<string, object> p in PlayerPrefs.All())
                {
                    Engine.Print(p.Key + " = " + p.Value);
                }
                break;
            default:
                // Returns before the frames at the end, so an unknown command leaves the game
                // where it was.
                Engine.Print("unknown command " + words[0]);
                return;
        }
        Engine.Run(FramesBetweenCommands);
    }

    /// <summary>
    /// Parsed with the invariant culture, so "0.5" reads the same in any locale; text that is not a
    /// number throws FormatException.
    /// </summary>
    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Builds the root-to-object path by recursion, for example "Canvas/PausePanel/Buttons/Resume".
    /// </summary>
    public static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// A name matches the full path or any tail of it that starts just after a "/";
    /// "Buttons/Resume" matches "Canvas/PausePanel/Buttons/Resume", but "esume" does not.
    /// </summary>
    static bool Matches(Transform t, string name)
    {
        string path = PathOf(t);
        return path == name || path.EndsWith("/" + name, StringComparison.Ordinal);
    }

    /// <summary>
    /// Returns the first component of type T whose path matches, in the order FindObjectsOfType
    /// gives, or null; when several objects share a tail, such as the three "Buttons/Restart", only
    /// the first is used.
    /// </summary>
    static T Lookup<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => Matches(c.transform, name));
    }

    static void Find<T>(string name, Action<T> act) where T : Component
    {
        T c = Lookup<T>(name);
        if (c == null)
        {
            // The message names the type in lower case, for example "no toggle Seatbelt".
            Engine.Print("no " + typeof(T).Name.ToLowerInvariant() + " " + name);
            return;
        }
        act(c);
    }

    static void Click(string name)
    {
        Find<Button>(name, b =>
        {
            // A button that is not interactable, or whose component is disabled, is reported and
            // not clicked.
            if (!b.interactable || !b.enabled)
            {
                Engine.Print(name + " is not interactable");
                return;
            }
            b.onClick.Invoke();
        });
    }

    void Press(string name, bool down)
    {
        // Looks up any object by path, not only those with a given component, so panels and custom
        // controls can be pressed too.
        GameObject go = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => Matches(t, name)).Select(t => t.gameObject).FirstOrDefault();
        if (go == null)
        {
            Engine.Print("no control " + name);
            return;
        }
        PointerEventData data;
        if (!pointers.TryGetValue(go, out data))
        {
            // A new pointer takes the number of pointers held so far as its id, so two held
            // controls get 0 and 1; each starts at (400, 300).
            data = new PointerEventData(null) { pointerId = pointers.Count, position = new Vector2(400, 300) };
            pointers[go] = data;
        }
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
        {
            // A press sends enter and then down, and a release sends up and then exit, to every
            // behaviour on the object that handles them.
            if (down)
            {
                (b as IPointerEnterHandler)?.OnPointerEnter(data);
                (b as IPointerDownHandler)?.OnPointerDown(data);
            }
            else
            {
                (b as IPointerUpHandler)?.OnPointerUp(data);
                (b as IPointerExitHandler)?.OnPointerExit(data);
            }
        }
        UltimateJoystick stick = go.GetComponent<UltimateJoystick>();
        if (stick != null && !down)
        {
            // On release, a joystick is also moved back to the centre, so its value does not stay
            // at the last drag.
            UltimateJoystick.SetPosition(stick.joystickName, Vector2.zero);
        }
        if (!down)
        {
            // Removing the entry makes the next press start from a fresh pointer at (400, 300).
            pointers.Remove(go);
        }
    }

    void Stick(string name, float x, float y)
    {
        // A named joystick is set directly to (x, y); otherwise the name must be a control already
        // held with press.
        UltimateJoystick stick = Lookup<UltimateJoystick>(name);
        if (stick != null)
        {
            UltimateJoystick.SetPosition(stick.joystickName, new Vector2(x, y));
            return;
        }
        GameObject go = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => Matches(t, name)).Select(t => t.gameObject).FirstOrDefault();
        PointerEventData data;
        if (go == null || !pointers.TryGetValue(go, out data))
        {
            Engine.Print("no pressed control " + name);
            return;
        }
        // The delta adds to the held pointer's position: after a press, "joystick NAME 10 -5"
        // moves it from (400, 300) to (410, 295), and repeating it moves it to (420, 290).
        data.delta = new Vector2(x, y);
        data.position += data.delta;
        foreach (IDragHandler h in go.GetComponents<MonoBehaviour>().OfType<IDragHandler>())
        {
            h.OnDrag(data);
        }
    }

    public static void Show()
    {
        // Prints the loaded scenes, then enabled texts with their content, all buttons with their
        // interactable state, and all toggles with on or off.
        Engine.Print("scenes: " + string.Join(", ", SceneManager.LoadedScenes()));
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (t.enabled)
            {
                Engine.Print("text " + PathOf(t.transform) + ": " + t.text);
            }
        }
        foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            Engine.Print("button " + PathOf(b.transform) + (b.interactable ? "" : " (not interactable)"));
        }
        foreach (Toggle t in UnityEngine.Object.FindObjectsOfType<Toggle>())
        {
            Engine.Print("toggle " + PathOf(t.transform) + (t.isOn ? " on" : " off"));
        }
    }
}
