using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Handles the orb's trigger hits. Coloured orbs add score and grow the scale object, and a "wall"
/// ends the run. Score and termination are static and persist across scene loads unless reset.
/// </summary>
public class CollisionController : MonoBehaviour
{
  
    public static bool contact = false;
	private bool isScaled; 
    public static string collisionTag = null;
     
    public static int _score;

    public static bool _terminate;
    public GameObject scaleObject,deathAnimator,ballObj;
    public bool inScale;
    public bool isRestart;

    public static DG.Tweening.Tween scaleDownTween;
    public static DG.Tweening.Tween scaleUpTween;
    private bool isPaused;
    private bool flg = true;

    private int scoreRange = 1;
	// Use this for initialization

    void Start()
    { 
    }
    
        
    /***********************************************
    * Method name: deathAnimation()
    *  
     * Plays death animation when the player hits an obstacle
    * and turns of the character from the scene
    * 
    * ***********************************************/
	void deathAnimation()
	{
        _terminate = true;
        AudioController.playTerminateSE();

        Vector3 deathPos = ballObj.transform.position;
        // Replaces the prefab reference with its clone, so a second death in the same instance
        // would clone the already-destroyed object.
        deathAnimator = Instantiate(deathAnimator, deathPos, Quaternion.identity) as GameObject;
        ballObj.SetActive(false);

        if (deathAnimator)
            Destroy(deathAnimator, 1.0f);
        
	}
    /***********************************************
     * Method name: OnTriggerEnter2D()
     * 
     * This method detects collision with enemies.
     * Changes color of the orb corresponding to the enemy type.
     * Destroys the enemies after collision with the yellow streak
     * plays death animation if the player hits obstacles
     * detects if collision happened between light platform and the screen edges
     * was causing bugs in the animations so had to handle it here instead  
     * 
     * ***********************************************/

    void OnCollisionEnter2D(Collision2D coll)
    {
        collisionTag = coll.gameObject.tag;
        contact = true;
    }
	void OnTriggerEnter2D(Collider2D other)
    {
        
        GameObject target = other.gameObject;
        contact = true;
        collisionTag = target.tag;

        if (collisionTag == "enemy" || collisionTag =="enemy_orange"|| 
            collisionTag == "enemy_green" || collisionTag == "enemy_red"||
            collisionTag == "enemy_blue"|| collisionTag == "enemy_pink" ||
            collisionTag == "enemy_yellow")
        {
            Destroy(target);
            scaleUp();
            // Cleared because a collected orb does not count as a contact for isContacted.
            contact = false;     
          
            // scoreRange is 1 until the score passes 10,000,000, and every orb after that adds
            // 10,000,000.
            _score+=scoreRange;
            if (_score > 10000000)
            {
                scoreRange = 10000000;
            }
          
            AudioController.playOrbColSE();
        }

        if (collisionTag == "wall")
        {
            deathAnimation();
        }
    }

    IEnumerator delayTerminate()
    {
        yield return new WaitForSeconds(1.0f);
    }

    public void scaleUp()
    {
        BallController.changeColorFlg(true);
        scaleObject.transform.DOKill();
        scaleUpTween = scaleObject.transform.DOScale(new Vector3(1.5f,1.5f,1.5f),2.0f);
        // The chain is grow to 1.5 over 2 s, then shrink to 0.1 over 10 s, then clear inScale.
        scaleUpTween.OnComplete(scaleDown);
        if (scaleUpTween.IsPlaying())
        {
            scaleUpTween.Restart();
        }
    }

    public void scaleDown()
    {
        scaleDownTween = scaleObject.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 10.0f);
        scaleDownTween.OnComplete(onScaleDownComplete);
        if (scaleDownTween.IsPlaying())
        {
            scaleDownTween.Restart();
        }
    }

    /***********************************************
     * Method name: onScaleDownComplete()
     * Callback method 
     * 
     * ***********************************************/
    public void onScaleDownComplete()
    {
        inScale = false;
    }

    public static bool isGameTerminated() 
    {
        return _terminate;
    }
	
	public static void setGametermination(bool b)
	{
		_terminate = b;
	}
	
	public static string getCollisionTag()
    {		
	    return collisionTag;
    }

    public static bool isContacted()
    {
        return contact;
    }

      /***********************************************
     * Method name: getCurrentScore()
     * 
     * This method returns the current player scores
     * 
     * ***********************************************/
    public static int getCurrentScore()
    {
        return _score;
    }

    public static DG.Tweening.Tween getDownTween()
    {
        return scaleDownTween;
    }
}
