/*
 * Static entry point for the fading message popup. Awake caches the UIMessageController from
 * messageObject, and Show forwards to it.
 */
using UnityEngine;

public class UIMessage : MonoBehaviour
{
    public GameObject messageObject;

    public static UIMessageController messageController;

    /// <summary>
    /// Must run before UIMessage.Show, or messageController is null.
    /// </summary>
    void Awake()
    {
        messageController = messageObject.GetComponent<UIMessageController>();
    }

    public static void Show(string message)
    {
        messageController.Show(message);
    }

}
