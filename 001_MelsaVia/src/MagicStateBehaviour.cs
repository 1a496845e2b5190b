using System.Runtime.CompilerServices;
using UnityEngine;
using Arbor;

/// <summary>
/// Base of the game's screen states: loads the state's views through module, gates taps through
/// eventList and runs the nested state machine held by a child object of the state.
/// </summary>
public class MagicStateBehaviour : StateBehaviour
{
	/// <summary>
	/// One tap gate for each state machine tree, kept by its top machine.
	/// </summary>
	private static readonly ConditionalWeakTable<Object, EventList> eventLists = new ConditionalWeakTable<Object, EventList>();

	private StateModule _module;

	/// <summary>
	/// The state whose nested state machine holds this state; null at the top.
	/// </summary>
	public MagicStateBehaviour parentBehaviour { get; private set; }

	public StateModule module
	{
		get
		{
			if (_module == null)
			{
				_module = new StateModule(this);
			}
			return _module;
		}
	}

	/// <summary>
	/// The tap gate shared by every state of the tree. Nothing opens it again by itself.
	/// </summary>
	public EventList eventList
	{
		get
		{
			if (parentBehaviour != null)
			{
				return parentBehaviour.eventList;
			}
			return eventLists.GetValue(stateMachine != null ? (Object)stateMachine : this, key => new EventList());
		}
	}

	/// <summary>
	/// Names of the views module.LoadCommon loads.
	/// </summary>
	public virtual string[] uiList
	{
		get { return null; }
	}

	/// <summary>
	/// Called a frame or more after module.LoadCommon, once the views of uiList are loaded.
	/// </summary>
	public virtual void OnCommonLoaded()
	{
	}

	/// <summary>
	/// Starts the nested state machines, whose states get this state as parentBehaviour.
	/// </summary>
	public override void OnStateBegin()
	{
		foreach (ArborFSM fsm in nestedStateMachines)
		{
			foreach (State state in fsm.states)
			{
				foreach (StateBehaviour behaviour in state.behaviours)
				{
					MagicStateBehaviour magic = behaviour as MagicStateBehaviour;
					if (magic != null)
					{
						magic.parentBehaviour = this;
					}
				}
			}
			fsm.Play();
		}
	}

	/// <summary>
	/// Ends the nested state machines first, so their states end while this state's views are
	/// still there.
	/// </summary>
	public override void OnStateEnd()
	{
		foreach (ArborFSM fsm in nestedStateMachines)
		{
			fsm.Stop();
		}
	}

	private System.Collections.Generic.IEnumerable<ArborFSM> nestedStateMachines
	{
		get
		{
			foreach (Transform child in transform)
			{
				ArborFSM fsm = child.GetComponent<ArborFSM>();
				if (fsm != null)
				{
					yield return fsm;
				}
			}
		}
	}
}
