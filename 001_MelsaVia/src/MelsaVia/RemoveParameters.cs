/*
 * Maps each Remove row of a script to the component that removes its object. Every class here only
 * forwards tag and lineNum to its base, and GetComponent returns a new component built from the
 * parameter itself. The named-object classes get the name from DestroyParameter, which reads the
 * tag's "name" key; the last two derive from DestroyAtOnceParameter instead. Processor.Update
 * calls GetComponent each time it reaches a row, so a row reached again through Jump gets a fresh
 * component.
 */
namespace MelsaVia
{
	/// <summary>AdvUiRemove: removes the adventure UI by name.</summary>
	public class AdvUiRemoveParameter : DestroyParameter
	{
		public AdvUiRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// Processor.Destroy does nothing when the name is null or not held: it removes an entry
		/// only when it finds the name in its map, and then destroys that entry's GameObject.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new AdvUiRemoveComponent(processor, config, this);
		}
	}

	/// <summary>AnimatorRemove: removes a picture by name.</summary>
	public class AnimatorRemoveParameter : DestroyParameter
	{
		public AnimatorRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// DestroyComponent&lt;T&gt; first looks the name up as T, so a name held by an object of
		/// another type stays in place, and the command still goes on.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new AnimatorRemoveComponent(processor, config, this);
		}
	}

	/// <summary>BalloonMessageRemove: removes a balloon by name.</summary>
	public class BalloonMessageRemoveParameter : DestroyParameter
	{
		public BalloonMessageRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			// Processor.Instantiate already destroys whatever is kept under a name before it
			// stores the new object there, so a New that reuses a name needs no Remove first.
			return new BalloonMessageRemoveComponent(processor, config, this);
		}
	}

	/// <summary>BalloonfaceRemove: removes a balloon face by name.</summary>
	public class BalloonfaceRemoveParameter : DestroyParameter
	{
		public BalloonfaceRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			// Objects a script never removes go with the root when Device.RemoveInstance calls
			// Processor.Remove, because Instantiate parents each of them under root.
			return new BalloonfaceRemoveComponent(processor, config, this);
		}
	}

	/// <summary>BattleUiRemove: removes the battle UI by name.</summary>
	public class BattleUiRemoveParameter : DestroyParameter
	{
		public BattleUiRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BattleUiRemoveComponent(processor, config, this);
		}
	}

	/// <summary>MonologMessageRemove: removes a monologue box by name.</summary>
	public class MonologMessageRemoveParameter : DestroyParameter
	{
		public MonologMessageRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new MonologMessageRemoveComponent(processor, config, this);
		}
	}

	/// <summary>PopMessageRemove: removes a pop-up message by name.</summary>
	public class PopMessageRemoveParameter : DestroyParameter
	{
		public PopMessageRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new PopMessageRemoveComponent(processor, config, this);
		}
	}

	/// <summary>ReverseColliderRemove: removes the input collider by name.</summary>
	public class ReverseColliderRemoveParameter : DestroyParameter
	{
		public ReverseColliderRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new ReverseColliderRemoveComponent(processor, config, this);
		}
	}

	/// <summary>SoundPlayerMERemove: removes an ME player by name.</summary>
	public class SoundPlayerMERemoveParameter : DestroyParameter
	{
		public SoundPlayerMERemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerMERemoveComponent(processor, config, this);
		}
	}

	/// <summary>SoundPlayerSERemove: removes an SE player by name.</summary>
	public class SoundPlayerSERemoveParameter : DestroyParameter
	{
		public SoundPlayerSERemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerSERemoveComponent(processor, config, this);
		}
	}

	/// <summary>SoundPlayerVoiceRemove: removes a voice player by name.</summary>
	public class SoundPlayerVoiceRemoveParameter : DestroyParameter
	{
		public SoundPlayerVoiceRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerVoiceRemoveComponent(processor, config, this);
		}
	}

	/// <summary>TutorialBattleRemove: removes the tutorial overlay by name.</summary>
	public class TutorialBattleRemoveParameter : DestroyParameter
	{
		public TutorialBattleRemoveParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new TutorialBattleRemoveComponent(processor, config, this);
		}
	}

	/// <summary>BalloonMessageRemoveAtOnce: removes every balloon.</summary>
	public class BalloonMessageRemoveAtOnceParameter : DestroyAtOnceParameter
	{
		public BalloonMessageRemoveAtOnceParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// DestroyAtOnceComponent&lt;T&gt; removes by each object's GameObject name, which
		/// Instantiate sets to the key it stores the object under. It walks the new list that
		/// GetInstances returns, so removing entries from the map during the loop does not change
		/// the list being walked.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BalloonMessageRemoveAtOnceComponent(processor, config, this);
		}
	}

	/// <summary>MonologMessageRemoveAtOnce: removes every monologue box.</summary>
	public class MonologMessageRemoveAtOnceParameter : DestroyAtOnceParameter
	{
		public MonologMessageRemoveAtOnceParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// With no monologue boxes held, GetInstances returns an empty list, and
		/// DestroyAtOnceComponent&lt;T&gt; just goes on.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new MonologMessageRemoveAtOnceComponent(processor, config, this);
		}
	}
}
