// Stand-in for the Arbor state-machine package: an ArborFSM holds named states, each with its
// StateBehaviour components; a StateLink names the target state. A transition is queued and runs
// after the callback that asked for it; one asked from a state no longer active is ignored.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Arbor
{
	[Serializable]
	public class StateLink
	{
		public string stateName;

		public StateLink() { }

		public StateLink(string stateName) { this.stateName = stateName; }
	}

	[Serializable]
	public class State
	{
		public string name;
		public List<StateBehaviour> behaviours = new List<StateBehaviour>();
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddBehaviourMenu : Attribute
	{
		public AddBehaviourMenu(string menuName) { }
	}

	public class StateBehaviour : MonoBehaviour
	{
		internal ArborFSM fsm;
		internal State state;

		public ArborFSM stateMachine { get { return fsm; } }

		public virtual void OnStateBegin() { }

		public virtual void OnStateEnd() { }

		public void Transition(StateLink link) { Transition(link, false); }

		public void Transition(StateLink link, bool immediate)
		{
			if (fsm != null && link != null) fsm.Request(state, link.stateName);
		}
	}

	public class ArborFSM : MonoBehaviour
	{
		public List<State> states = new List<State>();
		public string startStateName;
		/// <summary>False for a nested FSM, which its owning state starts and stops.</summary>
		public bool playOnStart = true;

		State pendingFrom;
		string pendingTarget;
		bool running;

		public State currentState { get; private set; }

		void Awake()
		{
			foreach (var s in states)
			{
				foreach (var b in s.behaviours)
				{
					b.fsm = this;
					b.state = s;
					b.enabled = false;
				}
			}
		}

		void Start()
		{
			if (playOnStart) Play();
		}

		/// <summary>Enters the start state.</summary>
		public void Play()
		{
			if (currentState != null || states.Count == 0) return;
			Request(null, string.IsNullOrEmpty(startStateName) ? states[0].name : startStateName);
			Run();
		}

		/// <summary>Ends the current state; queued transitions are dropped.</summary>
		public void Stop()
		{
			pendingTarget = null;
			if (currentState == null) return;
			State s = currentState;
			currentState = null;
			End(s);
		}

		public State FindState(string name) { return states.Find(s => s.name == name); }

		internal void Request(State from, string target)
		{
			if (from != currentState) return;
			pendingFrom = from;
			pendingTarget = target;
			if (!running) Host.Later(Run);
		}

		void Run()
		{
			if (running || this == null) return;
			running = true;
			try
			{
				while (pendingTarget != null && pendingFrom == currentState)
				{
					State next = FindState(pendingTarget) ?? throw new InvalidOperationException("no state " + pendingTarget);
					pendingTarget = null;
					if (currentState != null) End(currentState);
					currentState = next;
					foreach (var b in next.behaviours)
					{
						b.enabled = true;
						if (currentState == next) b.OnStateBegin();
					}
				}
				pendingTarget = null;
			}
			finally
			{
				running = false;
			}
		}

		static void End(State s)
		{
			foreach (var b in s.behaviours)
			{
				b.OnStateEnd();
				b.enabled = false;
			}
		}
	}
}
