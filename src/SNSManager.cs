/*
 * Shares a game message through Twitter, Facebook or LINE by opening that app's URL scheme with
 * the escaped message. If the app is not installed, an alert is shown in Japanese when the device
 * language is Japanese and in English otherwise. Each handler plays the button sound first.
 */
using UnityEngine;

public class SNSManager : MonoBehaviour {

	public static IOSSocialManager	_socialManager;
	string msg;

	// Use this for initialization
	void Start () {
	}

	public void postTwitterMessage(){
		AudioController.playButtonSE();
		if (NativeWrapper.checkAppInstalled("twitter")) {
			// The message is URL-escaped so that spaces and symbols don't break the query string.
			Application.OpenURL("twitter://post?message=" + WWW.EscapeURL(GameUtils.getSocialMessage()));
		} else {
			//show alert
			if(Application.systemLanguage == SystemLanguage.Japanese){
				NativeWrapper.showSimpleAlert("このアプリはインストールされていません。");
			}
			else{
				NativeWrapper.showSimpleAlert("please install the application");
			}
		}
	}

	public void postFacebookMessage(){
		AudioController.playButtonSE();
		if (NativeWrapper.checkAppInstalled("facebook")) {
			Application.OpenURL("fb://publish/?text=" + WWW.EscapeURL(GameUtils.getSocialMessage()));
		} else {
			//show alert
			if(Application.systemLanguage == SystemLanguage.Japanese){
				NativeWrapper.showSimpleAlert("このアプリはインストールされていません。");
			}
			else{
				NativeWrapper.showSimpleAlert("please install the application");
			}
		}
	}

	public void sendLineMessage(){
		AudioController.playButtonSE();
		if (NativeWrapper.checkAppInstalled("line")) {
			// Here the escaped text is a path segment, not a query parameter.
			Application.OpenURL("line://msg/text/" + WWW.EscapeURL(GameUtils.getSocialMessage()));
		} else {
			//show alert
			if(Application.systemLanguage == SystemLanguage.Japanese){
				NativeWrapper.showSimpleAlert("このアプリはインストールされていません。");
			}
			else{
				NativeWrapper.showSimpleAlert("please install the application");
			}
		}
	}
}
