/*
 * A state-machine behaviour whose update and move callbacks are overridden with empty bodies.
 */
using UnityEngine;

public class AnimController : StateMachineBehaviour {
    
    public override void OnStateUpdate(Animator animator,
        AnimatorStateInfo stateInfo, int layerIndex) {
    }
    
    public override void OnStateMove(Animator animator,
        AnimatorStateInfo stateInfo, int layerIndex) {
    }
}
