/*
 * Slides a 2D rigidbody against its own right axis at the background scroll speed each physics
 * step. It holds still whenever the game is paused, the background has stopped or the game has
 * ended.
 */
using UnityEngine;

public class RandomLightMover : MonoBehaviour {

	/// <summary>
	/// This field is static, so all movers share it, and each FixedUpdate overwrites it.
	/// </summary>
	public static float movingSpeed;
	Rigidbody2D orbRigidbody;

	// Use this for initialization
	void Start () {
		orbRigidbody = GetComponent<Rigidbody2D> ();
	}
	
	void FixedUpdate () {
		movingSpeed = BgScroller.getMovingSpeed ();
		if(!BallController.getPauseStat() && BallController.isBgMoving() && !CollisionController.isGameTerminated()){
			orbRigidbody.MovePosition(transform.position - transform.right * Time.deltaTime * movingSpeed);
		}
		else{
			// Moving to the current position keeps the body where it is for this step.
			orbRigidbody.MovePosition(transform.position);
		}
	}

	/// <summary>
	/// This method moves gameobject horizontally.
	/// </summary>
	void moveObject(){
		orbRigidbody.MovePosition(transform.position - transform.right * Time.deltaTime * movingSpeed);
	}
}
