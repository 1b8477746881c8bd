/*
 * Shows an update panel when a newer version is reported. It subscribes to
 * WebConfigurator.onUpdateAvailable only while enabled. The static flag remembers the state across
 * scene loads until the player closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateController : MonoBehaviour {
  /// <summary>
  /// Being static, the flag lets a later scene's controller show the panel in Start even when the
  /// event fired earlier.
  /// </summary>
  public static bool NEW_VERSION_AVAILABLE = false;

  public GameObject updatePanel;

  public Button updateButton;
  public Button closeButton;

  void OnEnable() {
    WebConfigurator.onUpdateAvailable += OnUpdateAvailable;
  }

  void OnDisable() {
    // Unsubscribing in OnDisable keeps the static event from holding a reference to a disabled or
    // destroyed controller.
    WebConfigurator.onUpdateAvailable -= OnUpdateAvailable;
  }

  // Use this for initialization
  void Start () {
    this.updateButton.onClick.AddListener(() => { this.OnUpdateClicked(); });
    this.closeButton.onClick.AddListener(() => { this.OnCloseClicked(); });

    this.updatePanel.SetActive(NEW_VERSION_AVAILABLE);
  }

  public void OnUpdateClicked() {
    Application.OpenURL(GameSettings.storeUrl);
  }

  public void OnCloseClicked() {
    // Closing clears the flag, so the panel stays hidden in later scenes until another update is
    // reported.
    NEW_VERSION_AVAILABLE = false;
    this.updatePanel.SetActive(NEW_VERSION_AVAILABLE);
  }

  public void OnUpdateAvailable() {
    NEW_VERSION_AVAILABLE = true;
    this.updatePanel.SetActive(NEW_VERSION_AVAILABLE);
  }
}
