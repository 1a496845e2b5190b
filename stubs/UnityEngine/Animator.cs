// Stand-in for Unity's Animator, AnimatorStateInfo, StateMachineBehaviour, AnimationEvent and Collider. The animator
// controller lives in the prefab: each state has a length, an optional next state and the animation events of its clip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Unity's Animator is a Behaviour the engine steps; here it is a MonoBehaviour, so the Host's loop steps it.</summary>
	public class Animator : MonoBehaviour
	{
		[Serializable]
		public class State
		{
			public string name;
			public float length;
			/// <summary>The state it moves on to when its clip ends; none: it stays on the last frame.</summary>
			public string next;
			public List<AnimationEvent> events = new List<AnimationEvent>();
		}

		static readonly HashSet<Animator> playing = new HashSet<Animator>();

		[SerializeField] List<State> states = new List<State>();
		/// <summary>Type names of the controller's StateMachineBehaviours.</summary>
		[SerializeField] List<string> behaviours = new List<string>();

		List<StateMachineBehaviour> behaviourObjects;
		State current;
		float time;
		int nextEvent;

		static Animator()
		{
			Host.pendingChecks.Add(() =>
			{
				foreach (var a in playing) if (a.isActiveAndEnabled) return true;
				return false;
			});
			Host.onReset += playing.Clear;
		}

		public void Play(string stateName) { Play(stateName, -1, 0f); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			State state = states.Find(s => s.name == stateName) ?? throw new ArgumentException("no animator state " + stateName);
			State old = current;
			current = null;
			if (old != null) foreach (var b in Behaviours()) b.OnStateExit(this, new AnimatorStateInfo(old.name), 0);
			// A behaviour may have played another state on the way out.
			if (current != null) return;
			current = state;
			time = normalizedTime * state.length;
			state.events.Sort((a, b) => a.time.CompareTo(b.time));
			for (nextEvent = 0; nextEvent < state.events.Count && state.events[nextEvent].time < time; nextEvent++) { }
			playing.Add(this);
			foreach (var b in Behaviours()) b.OnStateEnter(this, new AnimatorStateInfo(state.name), 0);
		}

		public T GetBehaviour<T>() where T : StateMachineBehaviour
		{
			foreach (var b in Behaviours()) if (b is T t) return t;
			return null;
		}

		List<StateMachineBehaviour> Behaviours()
		{
			if (behaviourObjects != null) return behaviourObjects;
			behaviourObjects = new List<StateMachineBehaviour>();
			foreach (var name in behaviours)
			{
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type type = asm.GetType(name);
					if (type == null) continue;
					behaviourObjects.Add((StateMachineBehaviour)Activator.CreateInstance(type, true));
					break;
				}
			}
			return behaviourObjects;
		}

		/// <summary>Moves the clip on by a frame: its events whose time has come go out by SendMessage, then the next state.</summary>
		void Update()
		{
			State state = current;
			if (state == null || !playing.Contains(this)) return;
			time += Time.deltaTime;
			while (current == state && nextEvent < state.events.Count && state.events[nextEvent].time <= time + 1e-4f)
			{
				SendMessage(state.events[nextEvent++].functionName);
			}
			if (current != state || time < state.length - 1e-4f || nextEvent < state.events.Count) return;
			if (string.IsNullOrEmpty(state.next)) playing.Remove(this);
			else Play(state.next);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string name;

		public AnimatorStateInfo(string name) { this.name = name; }

		public bool IsName(string name) { return name == this.name || name == "Base Layer." + this.name; }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	[Serializable]
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class Collider : Behaviour { }
}
