using UnityEngine;

public class MoStateFight : StateMachineBehaviour {

	
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Clears "mo" on leaving this state so the transition does not fire again.
		animator.SetBool ("mo",false);
	}
}
