/*
 * Runs the map select screen. Maps 0, 1, 2 are city, country and highway; each names its map scene,
 * and its prefix names its level scenes (prefix + "L" + index) and its empty level (prefix + "empty").
 * A map past the first opens when all maps are bought, or alone once the last level of the map before
 * it is passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapSelector : MonoBehaviour 
{
	public static int SELECTED_MAP = 0;
	public static int[] LEVELS_COUNT = {20, 12, 8};

	static string[] MAP_NAMES = {"city", "country", "highway"};
	static string[] MAP_PREFFIXES = {"", "country_", "highway_"};

	public GameObject[] locks;

	void Start () 
	{
		UpdateLocksOnMaps();
	}

	public static string GetSelectedMapPreffix () 
	{
		return MAP_PREFFIXES[SELECTED_MAP];
	}

	public static string GetSelectedMapName () 
	{
		return MAP_NAMES[SELECTED_MAP];
	}

	static bool IsMapOpen (int map) 
	{
		if (map == 0 || UnlockMapShopItem.AreMapsUnlocked() || UnlockMapShopItem.IsMapUnlocked(map)) {
			return true;
		}
		if (LevelPrefsHelper.GetLevelPassed(map - 1, LEVELS_COUNT[map - 1] - 1)) {
			UnlockMapShopItem.UnlockMap(map);
			return true;
		}
		return false;
	}

	public void UpdateLocksOnMaps () 
	{
		for (int i = 0; i < locks.Length; i++) {
			locks[i].SetActive(!IsMapOpen(i));
		}
	}

	public void OnMapClicked (int index) 
	{
		if (!IsMapOpen(index)) {
			UIMessage.Show(Localizator.Instance().GetString(LANG.Key.LEVEL_LOCKED));
			return;
		}
		SELECTED_MAP = index;
		UILoading.Show("loading...");
		switch (MainMenuController.GAME_MODE) {
		case MainMenuController.GameMode.CAREER:
			SceneManager.LoadSceneAsync("level_select");
			break;
		case MainMenuController.GameMode.FREE_RIDE:
			SceneManager.LoadSceneAsync("game");
			break;
		case MainMenuController.GameMode.MULTIPLAYER:
			SceneManager.LoadSceneAsync("mp_lobby");
			break;
		}
	}

	public void OnBackClicked () 
	{
		UILoading.Show("loading...");
		SceneManager.LoadSceneAsync("vehicle_select");
	}
}
