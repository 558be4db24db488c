using UnityEngine;

public class NoneStateFight : StateMachineBehaviour {
	
	
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Clears "mo" on entering the idle state so any leftover request is dropped.
		animator.SetBool ("mo",false);
	}
}
