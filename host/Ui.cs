// Builds the objects of the host's scenes: what the inspector would create and wire, no art.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Ui
{
    /// <summary>
    /// Creates a named object, parents it when a parent is given, and sets its active state last.
    /// SetParent with false keeps the object's local position, rotation and scale rather than its
    /// world ones.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The component goes on a new object made by Obj, with the same parent and active rules.
    /// </summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The text defaults to empty when no text is given.
    /// </summary>
    public static Text Label(Transform parent, string name, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// The key is stored on a TextLocalizator beside an empty Text label.
    /// </summary>
    public static TextLocalizator Localized(Transform parent, string name, LANG.Key key)
    {
        Text t = Label(parent, name);
        TextLocalizator l = t.gameObject.AddComponent<TextLocalizator>();
        l.stringId = key;
        return l;
    }

    /// <summary>
    /// With a null onClick the button is left unwired, for its controller to set up.
    /// </summary>
    public static Button Button(Transform parent, string name, UnityAction onClick = null, bool active = true)
    {
        Button b = Add<Button>(name, parent, active);
        if (onClick != null)
        {
            b.onClick.AddListener(onClick);
        }
        return b;
    }

    public static Toggle Toggle(Transform parent, string name, bool on = false, UnityAction<bool> changed = null)
    {
        Toggle t = Add<Toggle>(name, parent);
        // Sets the starting state without firing onValueChanged, and the listener is added only
        // afterwards.
        t.SetIsOnWithoutNotify(on);
        if (changed != null)
        {
            t.onValueChanged.AddListener(changed);
        }
        return t;
    }

    public static Image Image(Transform parent, string name, bool active = true)
    {
        return Add<Image>(name, parent, active);
    }

    // The loading overlay and the toast message that every screen has.
    public static void Overlays(Transform canvas)
    {
        // Both overlays start hidden. The UILoading and UIMessage objects get references to them
        // so they can show them.
        GameObject loading = Obj("Loading", canvas, false);
        Localized(loading.transform, "Text", LANG.Key.LOADING);
        Add<UILoading>("UILoading", canvas).loadingGameObject = loading;

        GameObject message = Obj("Message", canvas, false);
        message.AddComponent<CanvasGroup>();
        UIMessageController controller = message.AddComponent<UIMessageController>();
        controller.text = Label(message.transform, "Text");
        Add<UIMessage>("UIMessage", canvas).messageObject = message;
    }
}
