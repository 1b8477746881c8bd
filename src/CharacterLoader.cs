/*
 * On start, finds the scene's GameController and sends an "Act" message to its rcc object, passing
 * the player root held by characterEnterExit.
 */
using UnityEngine;

public class CharacterLoader : MonoBehaviour {
  public RCC_EnterExitPlayer characterEnterExit;

  // Use this for initialization
  void Start () {
    var gameController = FindObjectOfType<GameController>();
    // DontRequireReceiver keeps Unity from logging an error when nothing on rcc handles "Act".
    gameController.rcc.SendMessage("Act", characterEnterExit.rootOfPlayer, SendMessageOptions.DontRequireReceiver);
  }
}
