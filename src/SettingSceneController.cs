/*
 * Handles the settings screen's music toggle, stored in PlayerPrefs under "music" as 1 for on and
 * 0 for off. Start writes 1 if the key is missing and shows the matching sprite. musicControl
 * flips the value, swaps the sprite and starts or stops the title music.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SettingSceneController : MonoBehaviour {

	public Button musicButton;
	int musicFlag;

	public Sprite musicOffSprite;
	public Sprite musicOnSprite;


	// Use this for initialization
	void Start () {
		checkMusicStat ();
		musicFlag = PlayerPrefs.GetInt ("music", 1);

		if (musicFlag == 0) {
			musicButton.image.sprite = musicOffSprite;
		} else {
			musicButton.image.sprite = musicOnSprite;
		}
	}

	void checkMusicStat(){
		if (!PlayerPrefs.HasKey ("music")) {
			PlayerPrefs.SetInt("music", 1);
		}
	}

	
	IEnumerator callAsync() {
		Application.LoadLevelAdditiveAsync ("GameScene");
		yield return new WaitForSeconds (1f);
	}

	public void musicControl(){
		musicFlag = PlayerPrefs.GetInt ("music", 1);

		if (musicFlag == 0) {
			musicButton.image.sprite = musicOnSprite;
			PlayerPrefs.SetInt ("music", 1);
			StartCoroutine(playTitleBgm());
			
		} 
		// musicFlag was read only once, so the 1 stored above does not also trigger this branch in
		// the same call.
		if (musicFlag == 1) {
			musicButton.image.sprite = musicOffSprite;
			PlayerPrefs.SetInt ("music", 0);
			AudioController.stopTitleBgm();
		}
	}
	
	IEnumerator playTitleBgm() {
		//wait seconds until the audio is finished to play.
		yield return new WaitForSeconds(0.1f);
		
		AudioController.playButtonSE();
		AudioController.playTitleBgm();
	}

	
	// Update is called once per frame
	void Update () {
	}
}
