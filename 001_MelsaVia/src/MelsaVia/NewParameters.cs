/*
 * Binds each New command of a script to the kind of object it makes. Most classes only pick the
 * type: NewParameter<T> gives them a NewComponent<T>, whose Start calls Processor.Instantiate.
 * Instantiate destroys any object already kept under the same name, keeps the new one under that
 * name, initializes it and lets the script go on. BalloonMessageNew and the sound player kinds
 * override GetComponent instead.
 */
namespace MelsaVia
{
	/// <summary>AdvUiNew: makes the adventure UI.</summary>
	public class AdvUiNewParameter : NewParameter<AdvUIObject>
	{
		/// <summary>
		/// The constructors only pass through; the base constructor reads the name, which becomes
		/// the key a later New with the same name replaces.
		/// </summary>
		public AdvUiNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>AnimatorNew: makes a picture.</summary>
	public class AnimatorNewParameter : NewParameter<AnimatorObject>
	{
		public AnimatorNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>BalloonfaceNew: makes a balloon face.</summary>
	public class BalloonfaceNewParameter : NewParameter<BalloonFaceObject>
	{
		public BalloonfaceNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>BattleUiNew: makes the battle UI.</summary>
	public class BattleUiNewParameter : NewParameter<BattleUIObject>
	{
		public BattleUiNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>MonologMessageNew: makes a monologue box, shown.</summary>
	public class MonologMessageNewParameter : NewParameter<MonologMessageObject>
	{
		public MonologMessageNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>PopMessageNew: makes a pop-up message, hidden.</summary>
	public class PopMessageNewParameter : NewParameter<PopMessageObject>
	{
		public PopMessageNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>ReverseColliderNew: makes the input collider.</summary>
	public class ReverseColliderNewParameter : NewParameter<ReverseColliderObject>
	{
		public ReverseColliderNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>TutorialBattleNew: makes the tutorial overlay.</summary>
	public class TutorialBattleNewParameter : NewParameter<TutorialBattleObject>
	{
		public TutorialBattleNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}
	}

	/// <summary>BalloonMessageNew: makes a balloon, hidden, with its text.</summary>
	public class BalloonMessageNewParameter : NewParameter
	{
		/// <summary>
		/// The text the balloon is made with, kept on the parameter because NewComponent itself
		/// holds only the parameter and its name.
		/// </summary>
		public string message;

		public BalloonMessageNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			// Read with the same two-argument GetValue as name; the optional fields of other
			// commands pass a default as a middle argument instead.
			message = (string)tag.GetValue("message", typeof(string));
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			// Passing this as the parameter means the new balloon's Initialize gets a component
			// whose parameter property is this instance, so message is reachable there.
			return new NewComponent<BalloonMessageObject>(processor, config, this);
		}
	}

	/// <summary>SoundPlayerVoiceNew: makes a voice player.</summary>
	public class SoundPlayerVoiceNewParameter : NewParameter
	{
		public SoundPlayerVoiceNewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			// The sound kinds skip NewComponent<T> and return a component of their own, built from
			// this parameter.
			return new SoundPlayerVoiceNewComponent(processor, config, this);
		}
	}

	/// <summary>SoundPlayerSENew: makes an SE player.</summary>
	public class SoundPlayerSENewParameter : NewParameter
	{
		public SoundPlayerSENewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerSENewComponent(processor, config, this);
		}
	}

	/// <summary>SoundPlayerMENew: makes an ME player.</summary>
	public class SoundPlayerMENewParameter : NewParameter
	{
		public SoundPlayerMENewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerMENewComponent(processor, config, this);
		}
	}
}
