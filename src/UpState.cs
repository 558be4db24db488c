using UnityEngine;

public class UpState : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		animator.SetBool ("xoc",false);
		// Restarts the plate shake once the lift state ends, after "xoc" is cleared.
		SingletonMono<GameManager>.instance.Lacdia ();
	}
}
