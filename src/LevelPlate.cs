/*
 * Drives one level tile. Initialize finds its child widgets by name, and UpdatePlate then fills
 * them from the saved progress of the selected map. The selector calls Initialize before every
 * UpdatePlate. UpdatePlate always hides the highlight, so the selector turns it on only for the
 * chosen tile.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelPlate : MonoBehaviour 
{
	public Image[] stars;
	public Text labelLevel;
	public Text labelTime;
	public Transform panelDisabled;
	public Transform highlight;
	public Transform checkmark;
	public Transform panelFinal;
	public int levelIndex;
	
	/// <summary>
	/// Expects children named Level, Time, Star1 to Star3, disabled, Highlight, check and final; a
	/// missing Level, Time or Star child makes the GetComponent call throw.
	/// </summary>
	public void Initialize ()
	{
		labelLevel = transform.Find("Level").GetComponent<Text>();
		labelTime = transform.Find("Time").GetComponent<Text>();
		stars = new Image[3];
		for (int i = 0; i < stars.Length; i++) {
			stars[i] = transform.Find("Star" + (i+1)).GetComponent<Image>();
		}
		panelDisabled = transform.Find("disabled");
		highlight = transform.Find("Highlight");
		checkmark = transform.Find("check");
		panelFinal = transform.Find("final");
	}

	public void UpdatePlate (int actualLevelIndex, bool isLastOne)
	{
		levelIndex = actualLevelIndex;
		labelLevel.text =  string.Empty + (actualLevelIndex+1);
		int levelStars = LevelPrefsHelper.GetLevelStars(MapSelector.SELECTED_MAP, actualLevelIndex);
		bool isLevelUnlocked = LevelPrefsHelper.IsLevelUnlocked(MapSelector.SELECTED_MAP, actualLevelIndex);

		// Stars up to the saved count turn gold and the rest white: with 2 saved stars, Star1 and
		// Star2 are gold and Star3 is white.
		for (int i = 0; i < stars.Length; i++) {
			if(i+1 <= levelStars){
				stars[i].color= new Color(1.0f, 0.843f, 0.0f);
			}else{
				stars[i].color= new Color(1.0f, 1.0f, 1.0f);
			}
		}
		highlight.gameObject.SetActive(false);
		checkmark.gameObject.SetActive(LevelPrefsHelper.GetLevelPassed(MapSelector.SELECTED_MAP, levelIndex));
		panelDisabled.gameObject.SetActive(!isLevelUnlocked);
		panelFinal.gameObject.SetActive(isLastOne);
	}
}
