// Stand-in for the engine's Animator (UnityEngine): bool parameters and a controller of states,
// each with its StateMachineBehaviours and a length, left on a bool or at the state's end.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	/// <summary>One state of the controller that the scene gives an Animator.</summary>
	public class AnimatorState
	{
		public float length;
		public StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
		/// <summary>The bool that leads to next; null: next follows at the state's end.</summary>
		public string onBool;
		public AnimatorState next;
	}

	public class Animator : Behaviour
	{
		public AnimatorState defaultState;
		AnimatorState state;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		double entered;

		public void SetBool(string name, bool value) { bools[name] = value; }

		// Like the engine, an Animator that is enabled again starts over from its default state.
		void OnEnable()
		{
			bools.Clear();
			state = null;
			Enter(defaultState);
		}

		void Update()
		{
			bool leave = state.onBool == null ? Engine.now - entered >= state.length - 1e-6 : bools.TryGetValue(state.onBool, out bool on) && on;
			if (!leave) return;
			foreach (StateMachineBehaviour b in state.behaviours) b.OnStateExit(this, new AnimatorStateInfo(), 0);
			Enter(state.next);
		}

		void Enter(AnimatorState next)
		{
			state = next;
			entered = Engine.now;
			foreach (StateMachineBehaviour b in state.behaviours) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
		}
	}
}
