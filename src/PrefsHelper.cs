/*
 * Wraps PlayerPrefs with typed getters and setters. Every setter calls Save straight away. Money
 * is one integer under a fixed key, booleans are stored as 1 or 0, and upgrade levels and high
 * scores use composed keys.
 */
using UnityEngine;

public class PrefsHelper {
  public enum ToggleOption {
    STEERING
  }

  public const string PREFS_GAME_STARTING = "game_starting_count";
  public const string PREFS_OVERTAKES = "highscore_overtakes";
  public const string PREFS_MUSIC = "player_music";
  public const string PREFS_MONEY = "player_money";
  public const string PREFS_RATING_REQUIRED = "prefs_rating_required";

  /// <summary>
  /// Returns 0 when no money has been saved.
  /// </summary>
  static public int GetMoney() {
    return PlayerPrefs.GetInt(PREFS_MONEY);
  }

  static public void SetMoney(int money) {
    PlayerPrefs.SetInt(PREFS_MONEY, money);
    PlayerPrefs.Save();
  }

  /// <summary>
  /// Adds to the stored total, so a negative amount subtracts. The stored value is not clamped in
  /// either direction.
  /// </summary>
  static public void AddMoney(int money) {
    var total = PlayerPrefs.GetInt(PREFS_MONEY, 0) + money;
    PlayerPrefs.SetInt(PREFS_MONEY, total);
    PlayerPrefs.Save();
  }

  static public void DeductMoney(int money) {
    var total = PlayerPrefs.GetInt(PREFS_MONEY, 0) - money;
    PlayerPrefs.SetInt(PREFS_MONEY, total);
    PlayerPrefs.Save();
  }

  static public int GetInt(string name, int defaultValue) {
    return PlayerPrefs.GetInt(name, defaultValue);
  }

  static public void SetInt(string name, int count) {
    PlayerPrefs.SetInt(name, count);
    PlayerPrefs.Save();
  }

  static public void SetBool(string name, bool isActive) {
    var number = (isActive) ? 1 : 0;
    PlayerPrefs.SetInt(name, number);
    PlayerPrefs.Save();
  }

  /// <summary>
  /// Uses -1 as a "never saved" marker, so only an absent key returns defaultValue. A stored 0
  /// reads as false and 1 as true.
  /// </summary>
  static public bool GetBool(string name, bool defaultValue) {
    var number = PlayerPrefs.GetInt(name, -1);
    if(number == -1) return defaultValue;
    return number == 1;
  }

  static public float GetFloat(string name, float defaultValue) {
    return PlayerPrefs.GetFloat(name, defaultValue);
  }

  static public void SetFloat(string name, float value) {
    PlayerPrefs.SetFloat(name, value);
    PlayerPrefs.Save();
  }

  static public int GetUpgradeLevel(string vehicle, string upgradeName, int defaultValue) {
    // Composes the key from both names: vehicle "car1" with upgrade "SPEED" becomes
    // "vehicle=car1:upgrade=SPEED".
    return GetInt("vehicle=" + vehicle + ":upgrade=" + upgradeName, defaultValue);
  }

  static public void SetUpgradeLevel(string vehicle, string upgradeName, int value) {
    SetInt("vehicle=" + vehicle + ":upgrade=" + upgradeName, value);
  }

  /// <summary>
  /// Stores value only when it is not below the saved maximum, which starts at 0. An equal value is
  /// written again and still returns true, e.g. saved 10 with value 10 gives true.
  /// </summary>
  static public bool SetMaxInt(string maxName, int value) {
    var maxValue = GetInt(maxName, 0);
    if(maxValue > value) return false;
    SetInt(maxName, value);
    return true;
  }

  /// <summary>
  /// Counts app starts under its own key and returns the new count, which is 1 on the first call.
  /// </summary>
  static public int RegisterAppStart() {
    var startCount = PlayerPrefs.GetInt("app_start_count", 0);
    startCount++;

    PlayerPrefs.SetInt("app_start_count", startCount);
    PlayerPrefs.Save();

    return startCount;
  }
}
