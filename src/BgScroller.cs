/*
 * Moves this background's Rigidbody2D left each physics step at the speed BallController
 * publishes, only while BallController reports the game unpaused and the background moving;
 * otherwise it re-sends its current position so the body stays put.
 */
using UnityEngine;

public class BgScroller : MonoBehaviour
{
 
    public static float scrollSpeed = 2.5f;
    private Transform bgTransform;
    private Rigidbody2D bgRigidbody;
    
    // Use this for initialization
    void Start()
    {
        bgTransform = transform;
        bgRigidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
       
            moveBackground();
       
    }

    /****************************************************
     * Method name: moveBackground()
     * This method scrolls the background horizontally
     * towards the left
     * 
     * **************************************************/
    void moveBackground()
    {
        // scrollSpeed is overwritten every step, so a value set elsewhere does not last.
        scrollSpeed = BallController.getBgSpeed();

        if (!BallController.getPauseStat() && BallController.isBgMoving())
        {
            // The offset is speed × step, so at speed 3 and a 0.02 s step the body moves 0.06
            // units against its right vector.
            bgRigidbody.MovePosition((Vector2)transform.position - ((Vector2)transform.right *Time.deltaTime* scrollSpeed));
        }
        else
        {
            bgRigidbody.MovePosition(transform.position);
        }
      
    }

    public static void setMovingSpeed()
    { 
        
    }

    public static void increaseSpeed()
    {
       
    }

    public static float getMovingSpeed()
    {
         
        return scrollSpeed;
    }
}
