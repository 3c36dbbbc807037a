/*
 * Runs the HUD through title, tutorial, settings, play, pause and result states by toggling
 * GameObjects and polling static flags on BallController and CollisionController. Start resets the
 * shared flags, plays the one-time splash fade, and shows the title screen and, on first launch,
 * the tutorial. Update switches to play once setStartButtonTap has set the tap flag, mirrors the
 * ball's pause state, and calls terminateGame once after the game ends, which saves the score and
 * fills the result screen. restartGame reloads the scene and clears the score statics.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using DG.Tweening;

public class HUDContoller : MonoBehaviour {
	
	private bool isPaused = false;
	private bool audioFlg = true;
	private bool isTutorial = false;

	public Text BestScoreText;
	public Text currentScoreText;
	public Text res_last_score;
	public Text res_best_score;
	public Text res_new_best_score;
	public Text distanceResultText;

	public Button pauseButton;

	public Sprite playSprite;
	public Sprite pauseSprite;

	public GameObject distanceResultObj;
	public GameObject settingsButton;
	public GameObject retryButton;
	public GameObject _pauseButton;
	public GameObject b_score;
	public GameObject cur_score;
	public GameObject res_b_score;
	public GameObject res_new_b_score;
	public GameObject res_cur_score;
	public GameObject pauseText;
	public GameObject socialMenu;
	public GameObject settingsScreen;
	public GameObject startTapButton;
	public GameObject newBestScoreText;
	public GameObject gameoverText;
	public GameObject settingsFrame;
	public GameObject redBackground;
	public GameObject yellowBackground;
	public GameObject pauseScreen;
	public GameObject StartScreen;
	public GameObject resultScreen;
	public GameObject lineButton;
	public GameObject tutorialScreen;
	public GameObject tutorialCloseButton;
	public GameObject startFadeoutImage;

	public static bool onVisible = false;
	public static bool isInSettings = false;
	public static bool isStarted = false;
	public static bool isNewBest = false;
	public static bool startButtonTapped = false;

	private SpriteRenderer _renderer;

	/// <summary>
	/// Armed by initVar and cleared after terminateGame runs, so the result screen is built once
	/// per scene even though the terminated state stays true on every frame after.
	/// </summary>
	private bool terminateFlg = false;
	private float fadeTime = 1;

	void Start () {
		initVar();
		fadeOutOnStart();
		initUI();
		displayTutorial();
	}

	void Update () {
		// If game terminated..
		if(CollisionController.isGameTerminated() && terminateFlg){
			terminateGame();
			terminateFlg = false;
		}
		// If start tapped
		if(startButtonTapped && !isStarted && !CollisionController.isGameTerminated() && !isInSettings && !isTutorial){
			isStarted = true;
			StartScreen.SetActive(false);
			startTapButton.SetActive(false);
			displayScoreHud(true);
			displayResultScoreHud(false);
			AudioController.stopTitleBgm();
			if(AudioController.getMuteStat() != 0){ AudioController.playGameBgm(); }
			_pauseButton.SetActive(true);
			settingsButton.SetActive(false);
		}
	
		// Polled every frame; before play starts, the overlay stays hidden and the button keeps
		// the pause sprite even if the ball reports paused.
		isPaused = BallController.getPauseStat();
		if(isPaused && isStarted){
			pauseScreen.SetActive(true);
			if(pauseButton != null){
				pauseButton.image.sprite = playSprite;
			}
		} else {
			pauseScreen.SetActive(false);
			if(pauseButton != null){
				pauseButton.image.sprite = pauseSprite;
			}
		}
	}

	void OnLevelWasLoaded(){
		// AfterStart is raised by OnLevelLoadCallback one frame after its own Start.
		OnLevelLoadCallback.AfterStart += setVisible;
	}

	void setVisible(){
		if(!PlayerPrefs.HasKey("tutorial")){
			startTapButton.SetActive(true);
		}
	}

	void fadeOutOnStart(){
		// The splash pref defaults to 1, so the fade runs on the first launch and the pref is then
		// stored as 0; nothing here sets it back, so later Starts just hide the overlay.
		if(PlayerPrefs.GetInt("splash", 1) == 1){
			_renderer = startFadeoutImage.GetComponent<SpriteRenderer>();
			_renderer.material.DOFade(0, fadeTime);
			StartCoroutine(delayRemoveTexture());
			PlayerPrefs.SetInt("splash", 0);
		} else {
			startFadeoutImage.SetActive(false);
		}
	}

	IEnumerator delayRemoveTexture(){
		yield return new WaitForSeconds(fadeTime);
		startFadeoutImage.SetActive(false);
	}

	void initVar(){
		terminateFlg = true;
		startButtonTapped = false;
		isStarted = false;
		isNewBest = false;
		isInSettings = false;
		audioFlg = true;
	}

	void initUI() {
		res_last_score.text = string.Empty;
		res_best_score.text = string.Empty;
		res_new_best_score.text = string.Empty;

		pauseScreen.SetActive(false);
		resultScreen.SetActive(false);
		_pauseButton.SetActive(false);
		retryButton.SetActive(false);
		pauseText.SetActive(false);
		socialMenu.SetActive(false);
		settingsScreen.SetActive(false);
		settingsFrame.SetActive(false);
		distanceResultObj.SetActive(false);

		displayScoreHud(false);
		displayResultScoreHud(false);

		redBackground.SetActive(false);
		yellowBackground.SetActive(false);

		tutorialScreen.SetActive(false);
		tutorialCloseButton.SetActive(false);

		// Start calls this before displayTutorial, so isTutorial still holds its false initializer
		// and the title and settings button are shown; displayTutorial then hides the settings and
		// tap buttons if the tutorial is due.
		if(!isStarted && !CollisionController.isGameTerminated() && !isTutorial){
			StartScreen.SetActive(true);
			settingsButton.SetActive(true);
			displayScoreHud(false);
		}
	}

	public void displayScoreHud(bool b) {
		b_score.SetActive(b);
		cur_score.SetActive(b);
	}
	public void displayResultScoreHud(bool b) {
		// Reads back what saveScore stored, so it must run after saveScore. Without a new best, a
		// last score of 12 and a best of 30 show as "12" and "Best 30"; the texts are written
		// whatever b is.
		int score = PlayerPrefs.GetInt("last_score", 0);
		int best_score = PlayerPrefs.GetInt("best_score", 0);

		if(isNewBest){
			res_new_b_score.SetActive(b);
			res_new_best_score.text = score.ToString();
		} else {
			res_last_score.text = score.ToString();
			res_best_score.text = "Best " + best_score;
			res_b_score.SetActive(b);
			res_cur_score.SetActive(b);
		}
		if(GameUtils.isIPad){
			lineButton.SetActive(false);
		}
	}

	IEnumerator delayAds(){
		yield return new WaitForSeconds(0.5f);
		limitScreenAdsWithRange(1, 6);
	}

	void limitScreenAdsWithRange(int min, int max){
		// No ads until more than two plays are counted. Integer Random.Range excludes max, so (1,
		// 6) draws 1 to 5 and an interstitial shows only on 1, one chance in five.
		if(GameUtils.getGamePlayCount() > 2){
			int rand = UnityEngine.Random.Range(min, max);
			if(rand == 1){
				AdController.showInterstitial();
			}
		}
	}

	public static bool isGameStarted(){
		return isStarted;
	}

	void terminateGame(){
		// saveScore goes first because it sets isNewBest and last_score, which
		// displayResultScoreHud and the branch below read.
		saveScore();
		displayScoreHud(false);
		displayResultScoreHud(true);
		
		pauseScreen.SetActive(false);
		resultScreen.SetActive(true);
		retryButton.SetActive(true);
		_pauseButton.SetActive(false);
		socialMenu.SetActive(true);
		startTapButton.SetActive(false);

		distanceResultObj.SetActive(true);
		distanceResultText.text = DistanceCounter.meters + "m traveled";

		if(GameUtils.playCount == 5 || GameUtils.playCount == 10){
			StartCoroutine(delayDisplayRateAlert());
		}

		if(isNewBest){
			if(audioFlg){
				AudioController.stopGameBgm();
				AudioController.playNewBestBgm();
				audioFlg = false;
			}
			gameoverText.SetActive(false);
			newBestScoreText.SetActive(true);
			res_b_score.SetActive(false);
			yellowBackground.SetActive(true);
		} else {
			gameoverText.SetActive(true);
			newBestScoreText.SetActive(false);
			res_b_score.SetActive(true);
			redBackground.SetActive(true);
		}
		StartCoroutine(delayAds());
	}

	public void restartGame ()
	{
		// Static fields outlive the scene load, so the score and terminate state are cleared here
		// for the next round.
		Application.LoadLevel("GameScene");
		isStarted = false;
		currentScoreText.text = string.Empty;
		BestScoreText.text = string.Empty;

		CollisionController._score = 0;
		CollisionController._terminate = false;

		if(AudioController.getMuteStat() != 0){
			AudioController.playButtonSE();
		}
	}

	void saveScore(){
		PlayerPrefs.SetInt("last_score", CollisionController.getCurrentScore());
		int I_HighScore = PlayerPrefs.GetInt("best_score", 0);

		// A best is stored when none exists yet or the score strictly beats it, and only if the
		// score is above zero: with a stored 20, a score of 20 is not new but 21 is; a first run
		// ending on 0 stores nothing.
		if(!PlayerPrefs.HasKey("best_score") || I_HighScore < CollisionController.getCurrentScore())
		{
			int temp_score = CollisionController.getCurrentScore();

			if(temp_score > 0){
				isNewBest = true;
				PlayerPrefs.SetInt("best_score", temp_score);
				RankingManager.reportScore(temp_score);
			}
		}
	}

	void SignupWithBaseNameCallback(string message){
		Debug.Log(message);
	}

	public void displaySettings(){
		isInSettings = true;
		settingsScreen.SetActive(true);
		StartScreen.SetActive(false);
		settingsFrame.SetActive(true);
		settingsButton.SetActive(false);
		startTapButton.SetActive(false);
		AudioController.playButtonSE();
	}

	public void settingsToGame(){
		isInSettings = false;
		settingsScreen.SetActive(false);
		StartScreen.SetActive(true);
		settingsFrame.SetActive(false);
		settingsButton.SetActive(true);
		startTapButton.SetActive(true);
		AudioController.playButtonSE();
		AudioController.playTitleBgm();
	}

	public void setStartButtonTap(){
		startButtonTapped = true;
	}

	public void displayTutorial(){
		// The key is saved as soon as the tutorial appears, so it shows only once, even if
		// closeTutorial is never reached.
		if(!PlayerPrefs.HasKey("tutorial")){
			isTutorial = true;
			startTapButton.SetActive(false);
			tutorialScreen.SetActive(true);
			tutorialCloseButton.SetActive(true);
			settingsButton.SetActive(false);
			PlayerPrefs.SetInt("tutorial", 1);
		} else {
			isTutorial = false;
			tutorialScreen.SetActive(false);
			tutorialCloseButton.SetActive(false);
		}
	}

	public void closeTutorial(){
		tutorialScreen.SetActive(false);
		startTapButton.SetActive(true);
		tutorialCloseButton.SetActive(false);
		isTutorial = false;
	}

	IEnumerator delayDisplayRateAlert(){
		yield return new WaitForSeconds(0.0f);
		GameUtils.displayRateAlert();
	}
}
