/*
 * Wraps PlayerPrefs as the one store for money, settings, bike choice, high score, rating flag and
 * per-map level progress. Level keys get a map-dependent prefix, so each map keeps its own unlock,
 * star and passed flags. The money, generic int and bool, app start, bike and high-score setters
 * flush with PlayerPrefs.Save at once. The level, sound, music, steering, time and rating setters
 * only write, so callers follow them with Save to persist.
 */
using UnityEngine;

public class LevelPrefsHelper 
{
	public const string PREFS_GAME_STARTING = "game_starting_count";
	public const string PREFS_MONEY = "player_money";
	public const string PREFS_MUSIC = "player_music";
	public const string PREFS_OVERTAKES = "highscore_overtakes";
	public const string PREFS_RATING_REQUIRED = "prefs_rating_required";

	public static int GetMoney(){
		return PlayerPrefs.GetInt(PREFS_MONEY,0);
	}

	public static void SetMoney(int money){
		PlayerPrefs.SetInt(PREFS_MONEY, money);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Reads with default 0, so a fresh install starts from zero; neither this nor DeductMoney
	/// bounds the total.
	/// </summary>
	public static void AddMoney(int money){
		int amount = PlayerPrefs.GetInt(PREFS_MONEY,0);
		PlayerPrefs.SetInt(PREFS_MONEY, amount + money);
		PlayerPrefs.Save();
	}
	
	public static void DeductMoney(int money){
		int amount = PlayerPrefs.GetInt(PREFS_MONEY,0);
		PlayerPrefs.SetInt(PREFS_MONEY, amount - money);
		PlayerPrefs.Save();
	}

	public static int GetInt (string name, int defaultValue) {
		return PlayerPrefs.GetInt (name, defaultValue);
	}

	public static void SetInt (string name, int count) {
		PlayerPrefs.SetInt(name, count);
		PlayerPrefs.Save();
	}

	public static void SetBool (string name, bool isActive) {
		int intValue = (isActive)? 1 : 0;
		PlayerPrefs.SetInt(name, intValue);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// -1 marks a missing key and yields defaultValue; a stored 1 is true and any other stored
	/// value is false.
	/// </summary>
	public static bool GetBool (string name, bool defaultValue) {
		int intValue = PlayerPrefs.GetInt (name, -1);
		if (intValue == -1) {
			return defaultValue;
		}
		return intValue == 1;
	}
	
	/// <summary>
	/// Returns the count including this start, so the first launch yields 1.
	/// </summary>
	public static int RegisterAppStart () {
		int counter = PlayerPrefs.GetInt("app_start_count", 0);
		counter ++;
		PlayerPrefs.SetInt("app_start_count", counter);
		PlayerPrefs.Save();
		return counter;
	}

	public static void SetCurrentBike (int index) {
		PlayerPrefs.SetInt("current_bike", index);
		PlayerPrefs.Save();
	}
	
	public static int getCurrentBike () {
		return PlayerPrefs.GetInt("current_bike", 0);
	}
	/*
	 * USED TO UNLOCK LEVEL IN MAP
	 */
	public static void UnlockLevel(int map, int index){
		string prefix = GetMapPrefix(map);
		PlayerPrefs.SetInt(prefix + "level_" + index,1);
	}
	/// <summary>
	/// A level counts as locked until UnlockLevel writes 1 for that map and index.
	/// </summary>
	public static bool IsLevelUnlocked(int map, int index){
		string prefix = GetMapPrefix(map);
		return 1 == PlayerPrefs.GetInt(prefix + "level_" + index,0);
	}

	/*
	 * USED TO SET & GET STARS PER LEVEL
	 */
	public static void SetLevelStars(int map, int levelIndex, int starsCount)
	{
		string prefix = GetMapPrefix(map);
		PlayerPrefs.SetInt(prefix + "level_stars_" + levelIndex, starsCount);
	}
	
	public static int GetLevelStars(int map, int levelIndex)
	{
		string prefix = GetMapPrefix(map);
		return  PlayerPrefs.GetInt(prefix + "level_stars_" + levelIndex,0);
	}
	
	/// <summary>
	/// Map 1 gives country_ and map 2 gives highway_; map 0 and any other number give the empty
	/// prefix, so unknown maps share map 0's keys. For example, unlocking map 1 level 3 writes
	/// country_level_3.
	/// </summary>
	static string GetMapPrefix(int map){
		string prefix = string.Empty;
		switch (map) {
		case 0:
			prefix = string.Empty;
			break;
		case 1:
			prefix = "country_";
			break;
		case 2:
			prefix = "highway_";
			break;
		}
		return prefix;
	}

	public enum ToggleOption {
		STEERING = 0,
	}

	/// <summary>
	/// Sound and music both default to on when nothing is stored.
	/// </summary>
	public static bool IsSoundOn(){
		int on = PlayerPrefs.GetInt("is_sound_on",1);
		return on == 1;
	}

	public static void SetSoundOn (bool status) {
		int value = (status) ? 1 : 0;
		PlayerPrefs.SetInt("is_sound_on", value);
	}

	public static bool IsMusicOn(){
		int on = PlayerPrefs.GetInt("is_music_on",1);
		return on == 1;
	}
	
	public static void SetMusicOn (bool status) {
		int value = (status) ? 1 : 0;
		PlayerPrefs.SetInt("is_music_on", value);
	}
	
	public static void SetSteeringTypeIndex (int index) {
		PlayerPrefs.SetInt ("steering_type", index);
	}
	
	/// <summary>
	/// Defaults to steering index 1 when nothing is saved.
	/// </summary>
	public static int GetSteeringTypeIndex () {
		return PlayerPrefs.GetInt ("steering_type", 1);
	}

	public static void Save(){
		PlayerPrefs.Save();
	}

	public static void SetHighScore (int score){
		PlayerPrefs.SetInt ("high_score", score);
		PlayerPrefs.Save();
	}

	public static int GetHighScore(){
		return PlayerPrefs.GetInt ("high_score", 0);
	}

	/// <summary>
	/// Time keys carry no map prefix; GetLevelTime returns -1 when no time is stored.
	/// </summary>
	public static void SetLevelTime(int levelIndex, int seconds){
		PlayerPrefs.SetInt ("level_time_"+ levelIndex, seconds);
	}

	public static int GetLevelTime(string levelIndex){
		return PlayerPrefs.GetInt ("level_time_"+levelIndex, -1);
	}
	public static void SetLevelPassed (int map, int levelIndex) {
		string prefix = GetMapPrefix(map);
		PlayerPrefs.SetInt(prefix + "level_passed_" + levelIndex, 1);
	}

	public static bool GetLevelPassed (int map, int levelIndex) {
		string prefix = GetMapPrefix(map);
		return 1 == PlayerPrefs.GetInt(prefix + "level_passed_" + levelIndex, 0);
	}

	public static void SetRated() {
		PlayerPrefs.SetInt ("game_rated", 1);
	}
	public static bool IsRated(){
		return PlayerPrefs.GetInt ("game_rated", 0) == 1;
	}
}
