using UnityEngine;

/// <summary>
/// Runs on entering its animator state and undoes what onScaleUp turns off.
/// </summary>
public class ScaleUpExit : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// onScaleUp passes false on entry to its state, and this passes true.
		BallController.changeColorFlg(true);
		// isScale is reset here so it does not stay set after this state is reached.
		animator.SetBool("isScale", false);
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}

	// OnStateIK is called before OnStateIK is called on any state inside this state machine
	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}
}
