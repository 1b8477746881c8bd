/*
 * Runs the level select screen. Start unlocks the first level of the selected map, takes one
 * LevelPlate per child of levelPlatesHolder and wires their buttons, then shows a page of levels
 * from firstLevelIndex. Clicking an unlocked plate stores its level in the static
 * SELECTED_LEVEL_INDEX, which Play checks before loading the game scene. Paging shifts
 * firstLevelIndex by a whole page and redraws.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour 
{
	/// <summary>
	/// Static, so the chosen level survives the scene change; -1 means nothing is chosen, which
	/// blocks Play.
	/// </summary>
	public static int SELECTED_LEVEL_INDEX = 0;
	public Transform levelPlatesHolder;
	LevelPlate[] levelPlates;
	int firstLevelIndex = 0;
	int levelPlatesCount;
	int levelCount;
	
	void Start () 
	{
		AudioListener.pause = SoundSettings.IsSoundOff();
		LevelPrefsHelper.UnlockLevel(MapSelector.SELECTED_MAP, 0);
		LevelPrefsHelper.Save();
		levelPlatesCount = levelPlatesHolder.childCount;
		levelCount = MapSelector.LEVELS_COUNT[MapSelector.SELECTED_MAP];
		levelPlates = new LevelPlate[levelPlatesCount];
		for (int i = 0; i < levelPlatesHolder.childCount; i++) {
			levelPlates[i] = levelPlatesHolder.GetChild(i).GetComponent<LevelPlate>();
			AddLevelClickListener(levelPlates[i].GetComponent<Button>(),levelPlates[i]);
		}
		UpdateLevelPlates(firstLevelIndex);
	}

	void AddLevelClickListener(Button btn, LevelPlate lp){
		btn.onClick.AddListener(() => OnLevelClicked(lp));
	}

	void UpdateLevelPlates (int fromLevelIndex) {
		for (int i = 0; i < levelPlates.Length; i++) {
			levelPlates[i].Initialize();
			int actualLevelIndex = fromLevelIndex + i;
			levelPlates[i].UpdatePlate(actualLevelIndex, (actualLevelIndex == levelCount-1));
		}
	}

	/// <summary>
	/// Redrawing first clears every highlight, so only the clicked plate ends up highlighted; a
	/// locked level only shows a message.
	/// </summary>
	public void OnLevelClicked(LevelPlate lp){
		if (!LevelPrefsHelper.IsLevelUnlocked(MapSelector.SELECTED_MAP, lp.levelIndex)) {
			UIMessage.Show(Localizator.Instance().GetString(LANG.Key.LEVEL_LOCKED));
			return;
		}
		Log.i("selected level: " + lp.levelIndex + ", " + lp.labelLevel); 
		SELECTED_LEVEL_INDEX = lp.levelIndex;
		UpdateLevelPlates (firstLevelIndex);
		lp.highlight.gameObject.SetActive(true);
	}
	
	public void OnPreviusSetClicked ()
	{
		if (firstLevelIndex == 0) {
			return;
		}
		
		firstLevelIndex-=levelPlatesCount;
		UpdateLevelPlates (firstLevelIndex);
	}
	
	/// <summary>
	/// With 8 plates and 20 levels, the page start goes 0, 8, 16 and stops there because 16 + 8
	/// &gt;= 20.
	/// </summary>
	public void OnNextSetClicked ()
	{	
		if (firstLevelIndex+levelPlatesCount >= levelCount) {
			return;
		}
		
		firstLevelIndex+=levelPlatesCount;
		UpdateLevelPlates (firstLevelIndex);
	}

	public void OnBackClicked ()
	{
		SELECTED_LEVEL_INDEX = -1;
		UILoading.Show("loading...");
		SceneManager.LoadSceneAsync("map_select");
	}

	public void OnPlayClicked ()
	{
		if (SELECTED_LEVEL_INDEX < 0) {
			UIMessage.Show(Localizator.Instance().GetString(LANG.Key.SELECT_LEVEL));
			return;
		}
		StartCoroutine(LoadLevel());
	}
	
	IEnumerator LoadLevel(){
		UILoading.Show("loading...");
		// The short wait lets the loading overlay appear before the async load begins.
		yield return new WaitForSeconds(0.2f);
		SceneManager.LoadSceneAsync("game");
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackClicked();
		}
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.X)) {
			GameController.AddXP(1000);
		}
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.D)) {
			PlayerPrefs.DeleteAll();
		}
	}
}
