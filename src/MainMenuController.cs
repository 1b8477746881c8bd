/*
 * Keeps the menu choices as static fields so that later scenes can read them: game mode (career by
 * default), chosen character and an accepted invitation. It also fills the XP and money labels
 * when it starts. UpdateUI is public, so the labels can be redrawn later.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {
  public enum GameMode {
    CAREER,
    FREE_RIDE,
    MULTIPLAYER
  }

  public static GameMode GAME_MODE = GameMode.CAREER;
  public static int SELECTED_CHARACTER_ID = 0;
  public static bool INVITATION_ACCEPTED = false;

  public Text lblXP;
  public Text lblMoney;

  void Start() {
    this.UpdateUI();
  }

  public void UpdateUI() {
    this.lblXP.text = "XP: " + GameController.GetXP();
    this.lblMoney.text = "" + PrefsHelper.GetMoney();
  }
}
