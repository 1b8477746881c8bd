/*
 * Syncs a set of UI toggles with the saved steering choice. Init switches on only the toggle that
 * matches the stored option. Save writes the option of the first toggle that is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISteeringOption: MonoBehaviour {
  private const string PREFS_UI_STEERING = "prefs_steering";

  public enum Option {
    TILTING,
    ARROWS
  }

  [System.Serializable]
  public struct OptionToggle {

    public Toggle toggle;
    public Option option;
  }

  public OptionToggle[] toggles;

  internal void Init() {
    var option = UISteeringOption.Load();
    for(var i = 0; i< this.toggles.Length; i++) {
      if(this.toggles[i].option == option) {
        this.toggles[i].toggle.isOn = true;
      } else {
        this.toggles[i].toggle.isOn = false;
      }
    }
  }

  /// <summary>
  /// Returns the option of the first toggle that is on, or 0, which is TILTING, when none is on.
  /// </summary>
  internal int GetActiveToggleId() {
    for(var i = 0; i < this.toggles.Length; i++) {
      if(this.toggles[i].toggle.isOn) return (int)this.toggles[i].option;
    }
    return 0;
  }

  public void Save() {
    var id = this.GetActiveToggleId();
    PrefsHelper.SetInt(PREFS_UI_STEERING, id);
  }

  static public Option Load() {
    // Casts the stored int back to Option and defaults to TILTING when nothing has been saved.
    return (Option)PrefsHelper.GetInt(PREFS_UI_STEERING, (int)Option.TILTING);
  }
}
