/*
 * Static helpers that overwrite the saved scores under the "last_score" and "best_score"
 * PlayerPrefs keys, or set CollisionController's shared static score directly.
 */
using UnityEngine;

public class DebugHelper : MonoBehaviour {

    public static void resetScore()
    {
        PlayerPrefs.SetInt("last_score", 0);
        PlayerPrefs.SetInt("best_score",0);
    }

    public static void displayHardStages()
    {
        CollisionController._score = 30;
    }

    public static void displayNormalStages()
    {
        CollisionController._score = 20;
    }

    /// <summary>
    /// Overwrites the saved best score with no comparison, so it can lower it.
    /// </summary>
    public static void setBestScoreTo(int score)
    {
        PlayerPrefs.SetInt("best_score", score);
    }

    public static void disableCollision()
    {
        
    }
}
