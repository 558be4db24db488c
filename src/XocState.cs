using UnityEngine;

public class XocState : StateMachineBehaviour {


	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		 // Stops the plate shake as soon as the shake state starts.
		 SingletonMono<GameManager>.instance.NgungLacdia();
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

	}


}
