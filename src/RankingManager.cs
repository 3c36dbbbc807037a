using UnityEngine;

public class RankingManager : MonoBehaviour {
	public static string leaderBoardId = "rinka_leaderboard";
	/// <summary>
	/// Handed to the SDK together with a callback method name as the receiver of its replies.
	/// </summary>
	public static string rankingObject = "RankingController";

	/**
	 * Signs the player up when the application is started.
	 */
	void Start () {
		// Integer Random.Range excludes the upper bound, so names run from player_1000 to
		// player_99999.
		string baseName = "player_" + Random.Range (1000, 100000);
		Kayac.Lobi.SDK.LobiCoreAPIBridge.SignupWithBaseName(rankingObject, "SignupWithBaseNameCallback", baseName);
	}

	/// <summary>
	/// Shows the leaderboard UI.
	/// </summary>
	public void showLeaderboardUI(){
		AudioController.playButtonSE ();

		Kayac.Lobi.SDK.LobiRankingBridge.PresentRanking();
	}

	/// <summary>
	/// Reports the score.
	/// Lobi's ranking API is used to send the score to the server.
	/// </summary>
	/// <param name="score">Score.</param>
	public static void reportScore(int score){
		// Reuses the signup callback name, so the result of sending a score is logged by the same
		// method.
		Kayac.Lobi.SDK.LobiRankingAPIBridge.SendRanking(rankingObject , "SignupWithBaseNameCallback" , leaderBoardId, score);
	}

	/// <summary>
	/// Receives the callback from the native side and logs it.
	/// </summary>
	/// <param name="message">Message.</param>
	private void SignupWithBaseNameCallback(string message) {
		Debug.Log(message);
	}
}
