/*
 * Loads saved level progress on Start, unlocks level 0 on a first run, and sets each button and
 * star image from it; clicking a button loads the scene named "level_" plus its index.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStarControl : MonoBehaviour {

	public int[] levelOpen;
	public Button[] levelButton;
	public Image[] Stars;
	public Sprite[] starsSprite;
	// 0 = 0Star, 1 = 1Star, 2 = 2Star 3 = 3Star

	// Use this for initialization
	void Start () {

		// Each of the 30 slots defaults to -1 (locked); a value of 0 or more is that level's star
		// count and indexes starsSprite.
		levelOpen = PlayerPrefsX.GetIntArray("levelControl",-1,30);

		if (levelOpen [0] == -1) {
			levelOpen [0] = 0;
			PlayerPrefsX.SetIntArray ("levelControl", levelOpen);
		}

		for (int i = 0; i < levelButton.Length; i++) {
			if (levelOpen [i] >= 0) {
				levelButton [i].interactable = true;
				Stars [i].sprite = starsSprite[levelOpen[i]];
				Stars [i].color = new Color32 (255, 255, 255, 255);
			} else {
				levelButton [i].interactable = false;
				Stars [i].sprite = starsSprite[0];
				Stars [i].color = new Color32 (255, 255, 255, 70);
			}
		
		}
	
	}
	
	public void levelButtonClick (int i){
		Application.LoadLevel ("level_"+i);
	}
}
