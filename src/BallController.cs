/*
 * Drives the player ball each physics step. Once a game starts, it slides the ball right to x = 0
 * and pins it there. It lifts the ball while a press is held, and it publishes the background
 * speed and moving state in static fields that BgScroller polls. Update handles the press, the
 * glow fade and the resume countdown. FixedUpdate handles the slide, sprite colour, lift, gravity
 * and the speed boost. Pausing takes two pauseGame calls: the first freezes tweens and sets
 * isPaused, and the second starts a countdown whose end clears isPaused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class BallController : MonoBehaviour
{
    public float minY, maxY;
    /// <summary>
    /// jumpSpeed feeds moveBallUp and holdJumpSpeed the held lift; pauseTimeLeft starts at 4 and
    /// the countdown stops at 1, so at timerSpeed 1 a resume takes three seconds, after which
    /// pauseTimer puts it back to 4.
    /// </summary>
    private float jumpSpeed=1000, holdJumpSpeed = 600,pauseTimeLeft = 4;

   	/// <summary>
   	/// These statics are shared by every instance; BgScroller reads the pause, moving and speed
   	/// values through the getters below, and CollisionController raises isChangeColor through
   	/// changeColorFlg.
   	/// </summary>
   	public static bool bgMoving = false;
	public static Animator _animator;
	public static bool isChangeColor;
	public static bool isPaused = false;
    private Rigidbody2D ballRigidbody;
	private bool isTouchHold = false;

	private bool audioFlg=true;
    private int bestScore;
	public Text result_best_text;
	public Text result_current_text;
	
	private Transform ballTransform;
    /// <summary>
    /// Seconds of boosted background speed still to run; every held step resets it to 1.5 and
    /// bgSpeedupProcess counts it down, so the boost outlasts the release by 1.5 s.
    /// </summary>
    public static float bgSpeedDuration = 0f;
    private bool isStartAnimation = false;
    public GameObject ballObject;
    public GameObject scaleObject;
  
    public Text scoreText,bestScoreText;
    public static float ambientSpeed = 0.8f;
    /// <summary>
    /// bgCurrentSpeed is the value BgScroller reads; its 0.5 lasts only until the first
    /// bgSpeedupProcess call sets it to 1.0 or to bgNewSpeed.
    /// </summary>
    public static float bgNewSpeed = 3,bgCurrentSpeed = 0.5f;
    public List<Sprite> lightSprites, lightScaleSprites;
    private SpriteRenderer mRenderer;
    public GameObject intensObject;
    private bool isPauseTimer = false;

    public Text pauseTimerText;
	public GameObject pauseTimerObj,pauseButtonObj,pauseImage;

     private float timerSpeed = 1f;
     /// <summary>
     /// Slide speed toward the centre; speedUpWisp raises it to 2.5 right after moveWispX, so only
     /// the first started step uses 0.1.
     /// </summary>
     private float ballSpeed = 0.1f;
    /// <summary>
    /// isInCenter becomes true once the ball passes x = 0 and is never cleared here; from then on
    /// limitMovement pins x and the background may move.
    /// </summary>
    private bool isInCenter = false,rightDirection=false,leftDirection=false;  

    private int touchCount = 0;
    DG.Tweening.Tween dTween;
    DG.Tweening.Tween startTween;

    private float resumeDuration=4f;

  
    // Use this for initialization
    void Start()
    {
        // initVar fetches the Rigidbody2D that gravity control and the lift use from the first
        // physics step on.
        initVar();
        initScore();
        initBallPosition();

        GameCenterManager.init();
        mRenderer = intensObject.GetComponent<SpriteRenderer>();
        // Fades the glow material to transparent almost at once, so the glow stays hidden until
        // the first press.
        mRenderer.material.DOFade(0.0f, 0.1f);
    }
  
    void Update()
    {
        if (isPauseTimer)
        {
            pauseTimer();
        }
		
		// A press starts the glow fade-in and marks the hold that FixedUpdate turns into lift and
		// a background boost; a release stops the lift and fades the glow out.
		if (Input.GetMouseButtonDown (0)) {
			incIntensity();
			isTouchHold=true;
		}
		
		if (Input.GetMouseButtonUp (0)) {
			isTouchHold=false;
			decIntensity();
		}
    }
    
  void FixedUpdate()
    {
        if (ballObject != null)
        {
            if (HUDContoller.isGameStarted())
            {
                // While paused, bgMoving keeps its last value rather than being cleared;
                // BgScroller checks the pause flag separately.
                if (CollisionController.isGameTerminated() == false && isInCenter == true)
                {
                    limitMovement();
					if(!isPaused)
						bgMoving=true;
                }
                else
                {
                    bgMoving = false;
                }

                // From the start x of -1.65 at 2.5 units per second, the ball reaches the centre
                // in about 0.66 s.
                moveWispX();
                speedUpWisp();

                updateScore();
          
            }

			// CollisionController raises the flag on an orb hit, and it is consumed here once, so
			// several hits within one step cause a single sprite change.
			if(isChangeColor){
				changeLightColor();
				isChangeColor = false;
			}
				
			// The hold lifts and boosts in any game state, but while gameGravityControl keeps the
			// body kinematic the added force does not move it.
			if (isTouchHold) {
				holdMoveBallUp();
                speedUpBackground();
			}

            gameGravityControl();
            bgSpeedupProcess();
         }
    }

    /************************************************
     * Method name: initVar()
     * Initialize class attributes
     * 
     * ************************************************/
    private void initVar()
    {
        audioFlg = true;
        touchCount = 0;
        ballRigidbody = ballObject.GetComponent<Rigidbody2D>();
    }

    /************************************************
     * Method name: pauseTimer()
     * This method updates the pause timer on the widget
     * 
     * ************************************************/
    private void pauseTimer()
    {
        // Ending at 1 rather than 0 gives three seconds of countdown: the text shows 3 from 4.0 to
        // about 2.5, then 2 down to about 1.5, and 1 only for the last half second.
        if (pauseTimeLeft <= 1.0f)
        {
            pauseTimerObj.SetActive(false);
            isPauseTimer = false;
            // isPaused is cleared only here, so the slide, background and gravity stay held for
            // the whole countdown.
            pauseTimeLeft = 4.0f;
            isPaused = false;
			pauseButtonObj.SetActive(true);
           
            // Plays what the TogglePauseAll in pauseGame paused, and keeps playing the tweens
            // started during the pause, such as the glow of a tap.
            DG.Tweening.DOTween.PlayAll();
          
        }
        else
        {
            pauseTimeLeft -= timerSpeed * Time.deltaTime;
			pauseButtonObj.SetActive(false);

            pauseTimerText.text = pauseTimeLeft.ToString("F0");

            // F0 would round 3.6 up to 4, so values above 3.5 are shown as 3 to keep the first
            // digit at 3.
            if (pauseTimeLeft > 3.5)
            {
                pauseTimerText.text = "3";
            }
            else
            {
                pauseTimerText.text = pauseTimeLeft.ToString("F0");
            }
        }
    }

    /************************************************
     * Method name: incIntensity()
     * Play background light animation
     * 
     * ************************************************/
    void incIntensity()
    { 

        // Each press starts a one-second fade of the shared glow material toward full opacity from
        // its current alpha, and a release mid-fade starts the opposite fade from wherever the
        // alpha is.
        Tween mTween =  mRenderer.material.DOFade(1.0f, 1.0f);
        if (mTween.IsPlaying())
        {
            mTween.Restart();
        }
    }

    /************************************************
     * Method name: decIntensity()
     * Disable background light animation
     * 
     * ************************************************/
    void decIntensity()
    {
        Tween mTween = mRenderer.material.DOFade(0.0f, 1.0f);
        if (mTween.IsPlaying())
        {
            mTween.Restart();
        }
    }

    /************************************************
     * Method name: initBallPosition()
     * setup position of the ball char
     * ************************************************/
    void initBallPosition()
    {       
        ballObject.transform.position = new Vector3(-1.65f, 2.63f, 0f);
    }

    /**************************************************
     * Method name: moveBallUp()
     * push the ball upwards
     * 
     * 
     * ***************************************************/
    void moveBallUp()
    {
        ballRigidbody.AddForce(Vector3.up * jumpSpeed * Time.deltaTime);
    }
    

    /**************************************************
     * Method name: holdMoveBallUp()
     * push the ball upwards while the touch is held
     * ***************************************************/
    void holdMoveBallUp()
    {
        if (ballObject != null)
        {
            // Scaling by Time.deltaTime, which in FixedUpdate is the fixed step, gives 600 × 0.02
            // = 12 units of upward force per held step at a 0.02 s step.
            ballRigidbody.AddForce(Vector3.up * holdJumpSpeed * Time.deltaTime, ForceMode2D.Force);
        }
    }

    /**************************************************
     * Method name: limitMovement()
     * stop the ball if it goes off from the center
     * ***************************************************/
    void limitMovement()
    {

        if (ballObject != null)
        {
            // Any x other than exactly 0 is snapped back to 0 while y is kept, and the Vector2
            // conversion also sets z to 0.
            if (ballObject.transform.position.x > 0 || ballObject.transform.position.x < 0)
            {
                ballObject.transform.position = new Vector2(0, ballObject.transform.position.y);
            }
        }
    }

    /**************************************************
     * Method name: changeColorFlg()
     * This method changes the orb color whenever it hits the
     * yellow streak. Sets a trigger if the platform has collided
     * with a yellow streak and makes the light glow yellow
     * 
     * ***************************************************/
    public static void changeColorFlg(bool b)
    {       
        isChangeColor = b;
    }


    /**************************************************
     * Method name: updateScore()
     * This method is called when the scale object 
     * collides with the yellow streak. The score 
     * displayed in the top right corner is updated
     * 
     * ***************************************************/
    void updateScore()
    {
        // The score is polled every step from CollisionController's static counter; bestScore
        // keeps the value read at Start, so the result panel shows the stored best.
        int currentAmount = CollisionController.getCurrentScore();
        scoreText.text = currentAmount.ToString();

        result_best_text.text = "Best " + bestScore;
        result_current_text.text = currentAmount.ToString();
    }


    /**************************************************
     * Method name: initWidgets()
     * reset score widget
     * ***************************************************/
    void initWidgets()
    {
        scoreText.text = "0";
    }

    
    /**************************************************
     * Method name: changeLightColor()
     * This method is called whenever the scale 
     * object collides with the enemies.
     * Glows the light based on the enemy type (temporary)
     * 
     * ***************************************************/
    void changeLightColor()
    {
        string _tag = CollisionController.getCollisionTag();

        // Each tag maps to a fixed index into both sprite lists, so both need at least six entries
        // in the same order; the plain enemy tag and any other tag leave the sprites unchanged.
        if (_tag == "enemy_blue") {
            changeSpriteTexture(ballObject, lightSprites[0]);
            changeSpriteTexture(scaleObject, lightScaleSprites[0]);

        }else if(_tag =="enemy_pink"){
            changeSpriteTexture(ballObject, lightSprites[1]);
            changeSpriteTexture(scaleObject, lightScaleSprites[1]);
        }else if(_tag == "enemy_yellow"){
            changeSpriteTexture(ballObject, lightSprites[2]);
            changeSpriteTexture(scaleObject, lightScaleSprites[2]);
        }else if(_tag == "enemy_red"){
            changeSpriteTexture(ballObject, lightSprites[3]);
            changeSpriteTexture(scaleObject, lightScaleSprites[3]);
        }else if(_tag == "enemy_orange"){
            changeSpriteTexture(ballObject, lightSprites[4]);
            changeSpriteTexture(scaleObject, lightScaleSprites[4]);
        }else if(_tag == "enemy_green"){
            changeSpriteTexture(ballObject, lightSprites[5]); 
            changeSpriteTexture(scaleObject, lightScaleSprites[5]);
        }
    }

    public void disableGravity()
    {
        // A kinematic body is not affected by gravity or added forces, which is how pause, game
        // over and the countdown stop the lift and the fall.
        ballRigidbody.isKinematic = true;
    }

    public void enableGravity()
    {
        ballRigidbody.isKinematic = false;
    }

    void changeSpriteTexture(GameObject light,Sprite sprite)
    {

        light.GetComponent<SpriteRenderer>().sprite = sprite;
    }

    void speedUpBackground()
    {
        bgSpeedDuration = 1.5f;
    }

    /**************************************************
     * Method name: moveWispX().
     * This method moves the Wisp horizontally
     * towards the center
     * ***************************************************/
    void moveWispX()
    {
        if (!isPaused)
        {
            // The check uses <= 0, so a ball at exactly 0 still moves right one more step, and
            // isInCenter is set only on the step after x passes 0.
            if (ballObject.transform.position.x <= 0)
            {
                ballObject.transform.Translate(Vector3.right * Time.deltaTime * ballSpeed);
            }
            else
            {
                isInCenter = true;
            }
        }
      
    }

    void speedUpWisp()
    {
        if (isInCenter == false)
        {
            ballSpeed = 2.5f;
        }
    }

    void bgSpeedupProcess()
    {
        // Example: a hold ending now leaves 1.5 s, so at a 0.02 s step the background runs at 3
        // for 75 steps before dropping to 1.0.
        if (bgSpeedDuration <= 0)
        {
            bgCurrentSpeed = 1.0f;
        }
        else
        {
            bgSpeedDuration -= Time.deltaTime;
            bgCurrentSpeed = bgNewSpeed;
        }
    }

    void initScore()
    {
        // scoreText stays empty until the first started physics step writes the score.
        bestScore = PlayerPrefs.GetInt("best_score", 0);
        bestScoreText.text = "Best " + bestScore;
        scoreText.text = string.Empty;
    }

    public static float getBgSpeed()
    {
        return bgCurrentSpeed;
    }

    public static float getAmbientSpeed()
    {
        return ambientSpeed;
    }

    public static bool getPauseStat()
    {
        return isPaused;
    }

    public static bool isBgMoving()
    {
        return bgMoving;
    }

    /// <summary>
    /// The first call pauses; the second does not unpause directly but starts the countdown, after
    /// which pauseTimer clears isPaused and plays all tweens; dTween is kept for the coroutines
    /// below.
    /// </summary>
    public void pauseGame()
    {
        
        AudioController.playButtonSE();
       

        dTween = CollisionController.getDownTween();
        if (!isPaused)
        {     
                // TogglePauseAll flips every tween's state, so a tween already paused at this
                // moment would start playing.
                DG.Tweening.DOTween.TogglePauseAll();
         
            isPaused = true;
            pauseImage.SetActive(true);
      
            pauseTimerObj.SetActive(false);

           
        }
        else
        {
            isPauseTimer = true;
            pauseImage.SetActive(false);
            
            pauseTimerObj.SetActive(true);
            
        }
     

    }


    IEnumerator pauseDownAnimation()
    {
        // After 0.1 s, the scale-down tween is paused only if it exists and is still playing, so
        // the toggle cannot switch a paused one back on.
        yield return new WaitForSeconds(0.1f);
        if(dTween!=null&&dTween.IsPlaying()){
            dTween.TogglePause();
        }   
    }

    IEnumerator resumeDownAnimation()
    {
        // After resumeDuration seconds, the scale-down tween is resumed only if it exists and is
        // not playing.
        yield return new WaitForSeconds(resumeDuration);

        if (dTween != null && !dTween.IsPlaying())
        {
            dTween.TogglePause();
        }
    }

    IEnumerator ballStartAnimation()
    {
        yield return new WaitForSeconds(0.1f);


        if (isPaused == false)
        {
            // Moves the ball to the origin over 12 seconds; startTween stays unset if the game was
            // paused when the delay ended.
            startTween = ballObject.transform.DOMove(new Vector3(0, 0, 0), 12, false);
        }
    }

    IEnumerator pauseBallStartAnim()
    {
        yield return new WaitForSeconds(0.1f);
        // Expects ballStartAnimation to have stored startTween; this and resumeBallStartAnim both
        // toggle, so they must alternate.
        startTween.TogglePause();
    }

    IEnumerator resumeBallStartAnim()
    {
        yield return new WaitForSeconds(0.1f);
        startTween.TogglePause();
    }

    public void resumeGame()
    {
        // Clears the pause at once without the countdown; tweens paused by pauseGame stay paused.
        if (isPaused)
        {
            isPaused = false;
        }
    }

    public void gameGravityControl()
    {
       

        // The body stays kinematic while paused, after game over, before the start, or while more
        // than 1 s of countdown remains; the last case overlaps isPaused, which stays true until
        // the countdown ends.
        if (isPaused == true || CollisionController.isGameTerminated() == true|| HUDContoller.isGameStarted()==false||((isPauseTimer==true)&&pauseTimeLeft >1))
        {
            disableGravity();
        }
        else
        {
            enableGravity();
        }
    }
}
