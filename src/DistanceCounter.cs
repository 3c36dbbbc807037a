using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class DistanceCounter : MonoBehaviour
{
	
	/// <summary>
	/// This is static, so getMeters reads the value from whichever instance last changed it.
	/// </summary>
	public static int meters = 0;  
	public Text distanceText;
    private int displayPointFreq = 10;
    private float slideMargin = 50f;
    private float slideDuration = 1.5f;

	// Use this for initialization
	void Start()
	{
		initWidgets();
		initVar();
	}

    /***********************************************
     * Method name: initVar()
     * Helper method to initialize class's variables
     * ***********************************************/
	void initVar()
	{
		// Starts at 1, so the first "distance_points" trigger makes 2, and the text first shows on
		// the ninth trigger (10m).
		meters = 1;
	}

    /***********************************************
* Method name: OnTriggerEnter2D()
* This method increases players points whenever 
* player's position is between two blocks
* ***********************************************/
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "distance_points")
		{
			meters++;
           
            // Only every tenth meter is shown, for example 10m, 20m and 30m.
            if(isMultiple(meters,displayPointFreq))
            {
               setDistanceText(meters);
            }
		}
	}


    public bool isMultiple(int x,int n)
    {
        return x % n == 0;
    }

    /***********************************************
     * Method name: getMeters()
     * This method returns the total score of the player.
     * scores were converted into distances so this method is
     * also named as such.
     * ***********************************************/
	public static int getMeters()
	{
		return meters;
	}

    /***********************************************
     * Method name: setDistanceText()
     * This method sets the distanceText with the
     * score the player acquired.
     * 
     * @param int dist - the player's score
     * ***********************************************/
	private void setDistanceText(int dist)
	{
    	distanceText.text = dist + "m";
    	fadeInDistance();
	}

    /***********************************************
     * Method name: initWidgets()
     * This method invokes a helper method to fade the
     * distance widget.
     * 
     * ***********************************************/
	private void initWidgets()
	{
    	fadeOutDistance();
	}

    /***********************************************
      * Method name: fadeInDistance()
      * Animates the distance widget fading into view.
      * ***********************************************/
    private void fadeInDistance()
    {
        // Slides the text down by slideMargin while fading in. resetDistanceText slides it back
        // after the fade-out, so the base position stays the same across cycles.
        distanceText.transform.DOMoveY(distanceText.transform.position.y - slideMargin, slideDuration);
        // The fade-in chains into the fade-out, so each marker shows for about 2 s and then hides.
        distanceText.material.DOFade(1.0f, 2.0f).OnComplete(fadeOutDistance);
    }
    //End of Method fadeInDistance

    /***********************************************
     * Method name: fadeOutDistance()
     * Animates the distance widget fading out of view.
     * ***********************************************/
    private void fadeOutDistance()
    {
        distanceText.material.DOFade(0.0f, 2.0f).OnComplete(resetDistanceText);
    }
    //End of Method fadeOutDistance
    private void resetDistanceText()
    {
     
        distanceText.transform.DOMoveY(distanceText.transform.position.y + slideMargin, slideDuration);
    }
}
