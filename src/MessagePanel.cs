/*
 * Shows a text message in a panel by activating its object, and hides the panel again when the
 * close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePanel : MonoBehaviour {
  public Button btnClose;
  public Text lblMessage;

  void Awake() {
    this.btnClose.onClick.AddListener(() => { this.OnCloseClicked(); });
  }

  public void ShowMessage(string message) {
    this.lblMessage.text = message;
    this.gameObject.SetActive(true);
  }

  public void OnCloseClicked() {
    this.gameObject.SetActive(false);
  }
}
