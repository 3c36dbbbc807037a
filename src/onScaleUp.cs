using UnityEngine;

public class onScaleUp : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Turns off the ball's colour change on entry, and ScaleUpExit turns it back on.
		BallController.changeColorFlg(false);
	}
}
