/*
 * Switches scenes by name for button actions; the review action plays the button sound before
 * opening an external store page.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {

	public static int musicFlag=0;

	void Start () {
	}
		
	/** 各UIボタンに紐づけられる遷移操作 **/
	public void toStartScene(){
		Application.LoadLevel("StartScene");
	}
	
	public void toGameScene(){
		Application.LoadLevel("GameScene");
	}
	
	public void toHelpScene(){
		Application.LoadLevel("HelpScene");
	}
	
	public void toMoreGames(){
		Application.LoadLevel("MoreGamesScene");
	}

	public void toResult(){
		Application.LoadLevel("ResultScene");
	}

	public void toReviewPage(){
		AudioController.playButtonSE();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cavegame&reviewId=0");
	}

	public void toSettingsScene(){
	}
}
