using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Static helpers for stored scores, play counts, share messages, screenshots and the rating
/// prompt.
/// </summary>
public class GameUtils : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
      playCounter();
	}

    private void nativeTest()
    {
        NativeWrapper.showRateAlert("title", "message", "btn1", "btn2", "appID");
    }

    /***********************************************
       * Method name: playCounter()
       * Increments the number of game played by 1
       * ***********************************************/
    void playCounter()
    {
        // The count stops at 20, so callers can only tell "20 or more" apart from smaller values.
        playCount = PlayerPrefs.GetInt("playcount", 0);
        if (!PlayerPrefs.HasKey("playcount"))
        {
            playCount = 1;
            PlayerPrefs.SetInt("playcount", 1);
        }
        else 
        {
            if (playCount < 20)
            {
                playCount = playCount + 1;
                PlayerPrefs.SetInt("playcount", playCount);
            }
        }
    }
    
    public static int last_pref = 0;
	public static int best_pref;
    public static string msg_jp,msg_eng,packageName;
    public static int playCount;

	
		/******************************************************
	 * Method name: getLastScorePref()
	 * 
	 * This method retrieves last score from Unity prefs
	 * 
	 * ******************************************************/
	public static int getLastScorePref()
	{
        last_pref = PlayerPrefs.GetInt("last_score", 0);

        return last_pref;
	}
	
	/******************************************************
	 * Method name: getBestScorePref()
	 * 
	 * This method retrieves the best score from Unity prefs
	 * 
	 * ******************************************************/
	public static int getBestScorePref()
	{
		best_pref = PlayerPrefs.GetInt("best_score", 0); 
		
		return best_pref;
	}
	
	/******************************
	 * Method name: genRandoms()
	 * 
	 * This method generates random
	 * integers. It is used to generate
	 * random orb spawn
	 * 
	 * @return int
	 * 
	 *******************************/
	public int genRandoms(int x, int y)
	{
		return Random.Range(x,y);
	}
	
    /********************************
     * Method name: takeScreenshot()
     * This method takes screenshots and stores in the 
     * apps persistroot data location
     * **********************************/
	public static void takeScreenshot ()
	{
		Application.CaptureScreenshot (Application.persistentDataPath +"/screenshot.png");
	}

    /********************************
     * Method name: getScreenTexture()
     * This method returns a real time screenshot of 
     * the game
     * 
     * **********************************/
	public static Texture2D getScreenTexture ()
	{
		// Must be called after rendering has finished, for example at end of frame. ReadPixels
		// copies from the active render target, and the result is a new texture each call that the
		// caller owns.
		Texture2D screenTexture = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0, true);
			
		screenTexture.Apply ();
		return screenTexture;
	}
	
	
	// message regarding the last score/best score message for social network
	// @param: msgType = last_score/best_score
	public static string getJapaneseSocialMsg(MessageType msg)
	{
		switch (msg)
		{
			case MessageType.LAST_SCORE:
				// msg_jp and msg_eng keep the last built message as a side effect of each call.
				return msg_jp =  "[Rinka]でスコア" + getLastScorePref()+ "獲得！http://rinka.game.example/";
			case MessageType.BEST_SCORE:
				return msg_jp = "[Rinka]獲得スコア" + getBestScorePref() + "で自己ベスト更新したよ！http://rinka.game.example/";
		}
		
		// Reached only for a value outside the enum.
		return null;
	}
	
	public static string getEnglishSocialMsg(MessageType msg)
	{
		switch (msg)
		{
    		case MessageType.LAST_SCORE:
    			return msg_eng = "Just scored " +  getLastScorePref() + " points in Rinka."
    							+"Anyone up to beat my best score of " + getBestScorePref()
    							+ "? http://rinka.game.example/en/";
    		case MessageType.BEST_SCORE:
    			return msg_eng = "Just scored " + getLastScorePref() + " points in Rinka."
    							+ "Can anyone match this? http://rinka.game.example/en/";
		}
		
		return null;
	}

    public static string getSocialMessage()
    {
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // Both languages choose BEST_SCORE or LAST_SCORE from HUDContoller.isNewBest, read at
            // call time.
            if (HUDContoller.isNewBest)
            {
                return getJapaneseSocialMsg(MessageType.BEST_SCORE);
            }
            return getJapaneseSocialMsg(MessageType.LAST_SCORE);
        }
        else
        {
            if (HUDContoller.isNewBest)
            {
                return getEnglishSocialMsg(MessageType.BEST_SCORE);
            }
            return getEnglishSocialMsg(MessageType.LAST_SCORE);
        }
  
    }
	
	public static bool isIPad 
	{
		get
		{
			return SystemInfo.deviceModel.Contains ("iPad");
		}
	}
	
	public static bool isPlayingFirstTime()
	{
        bool rval = false;
        // The first call both reports a first play and records it, so only one caller per install
        // ever sees true.
        if (!PlayerPrefs.HasKey("started"))
        {
            PlayerPrefs.SetInt("started", 1);
            rval = true;
        }
        else
        {
            rval = false;
        }

        return rval;
		
	}

    public static int getGamePlayCount()
    {
        return playCount;
    }
	

	public enum MessageType
	{
		LAST_SCORE,
		BEST_SCORE
	}
	
	public static void resetScores()
	{
		// Writes zeros without calling PlayerPrefs.Save, so the values are persisted whenever
		// Unity next saves prefs.
		PlayerPrefs.SetInt("last_score",0);
		PlayerPrefs.SetInt("best_score",0);
	}
	
	// method to check whether the number is within the interval or not
	// returns true/false
	public static bool isBetween(float input,List<float> intervals)
	{
		for(int i = 0; i < intervals.Count - 1; i++)
        {
            if (input > intervals[i] && input < intervals[i + 1])
            {
                return true;
            }
        }

        return false;
	}

    /******************************
     * Method name: displayRateAlert()
     * 
     * This method displays the rating alert
 *****************************/
    public static void displayRateAlert()
    {
        packageName = "com.telrito.rinka";

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            NativeWrapper.showRateAlert("Rinkaをご利用頂きありがとうございます！",
                "ご意見をお願いします。Rinkaアプリを評価しますか？", "評価する", "いいえ", packageName);
		}
        else
        {
            NativeWrapper.showRateAlert(" Rate Rinka!",
				   " if you enjoy using this app,would you mind taking a moment to rate it? Thanks for your support!", "OK", "Cancel", packageName);
        }
    }
}
