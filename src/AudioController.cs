/*
 * Collects the AudioSource components on the assigned object at Start and exposes them through
 * static fields and static play and stop methods, so other scripts can trigger sounds directly.
 * Sound is governed by the "music" PlayerPrefs key: 0 mutes, any other value allows playback.
 * Update reads that key every frame, so a value written elsewhere takes effect on the next play
 * call.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public GameObject audioController;

	public static AudioSource[] _audioSources;

	public static AudioSource tapSE;
	public static AudioSource terminationSE;
	public static AudioSource orbCollisionSE;
	public static AudioSource buttonTap;
	public static AudioSource titleBgm;
	public static AudioSource gameBgm;

	public static AudioSource newBestBgm;

	//ボール（オーブ）操作の有効／無効。(何らかのUIが表示されている場合はfalse)
	public static bool _isPaused;

	public static int isMuted = 1;

	public static int musicStat;
	
	void Start ()
	{

		// The component order on that object decides which sound each slot holds; indices 0 to 6
		// below need at least seven sources.
		_audioSources = audioController.GetComponents<AudioSource> ();
		checkAudioStat ();

		titleBgm = _audioSources[0];
		gameBgm = _audioSources[1];
		terminationSE = _audioSources[2];
		tapSE = _audioSources[3];
		orbCollisionSE = _audioSources[4];
		buttonTap = _audioSources[5];
		newBestBgm = _audioSources[6];
		
		// checkAudioStat has just ensured the key exists, so the default here applies only if that
		// write did not happen.
		musicStat = PlayerPrefs.GetInt ("music", 1);
		if (musicStat != 0) {
			titleBgm.Play ();
		}



	}
	
	
	void Update ()
	{

		//ball（orb）が操作可能かどうかを取得
		_isPaused = BallController.getPauseStat ();
		musicStat = PlayerPrefs.GetInt ("music", 1);

	}


	/* オーディオの状態を確認し */
	void checkAudioStat ()
	{

		//ミュート状態確認
		if (false == PlayerPrefs.HasKey ("music")) {
			// Writes 1 (sound on) only when the key is absent, so a stored 0 is kept.
			PlayerPrefs.SetInt ("music", 1);
		}
	}

	public static void playTapSE()
	{
		// Each play method does nothing while musicStat is 0 and relies on Start having filled the
		// source fields.
		if (musicStat != 0) {
			tapSE.Play();
		}
	}

	public static void playTerminateSE()
	{
		if (musicStat != 0) {
			terminationSE.Play();
		}
	}

	public static void playButtonSE()
	{
		if (musicStat != 0) {
			buttonTap.Play();
		}
	}

	public static void playOrbColSE()
	{
		if (musicStat != 0) {
			orbCollisionSE.Play();

	}}

	public static void playTitleBgm()
	{
		if (musicStat != 0) {
			titleBgm.Play();
	}}

	public static void playGameBgm()
	{
		if (musicStat != 0) {
			gameBgm.Play();
		}}

	public static void playNewBestBgm()
	{
		if (musicStat != 0) {
			newBestBgm.Play();
		}}


	public static void stopTitleBgm()
	{
		// The stop methods skip the mute check, so they work even while muted.
		if (titleBgm.isPlaying) {
			titleBgm.Stop ();
		}
	}

	public static void stopGameBgm()
	{
		if (gameBgm.isPlaying) {
			gameBgm.Stop ();
		}
	}

	public static int getMuteStat()
	{
		// Returns the cached "music" value: 0 means sound is off.
		return musicStat;
	}

}
