/*
 * Each class here binds one script command to its component. Its constructor hands the tag and
 * line number to a base class, which reads whatever columns that command has, and GetComponent
 * returns a fresh component holding this parameter. None of these classes adds fields or reads the
 * tag itself.
 */
namespace MelsaVia
{
	/// <summary>BalloonfaceLayer: puts a balloon face on a layer.</summary>
	public class BalloonfaceLayerParameter : LayeredLayerParameter
	{
		public BalloonfaceLayerParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// A new component is made on every call, so no state carries over from an earlier run of
		/// the same line.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BalloonfaceLayerComponent(processor, config, this);
		}
	}

	/// <summary>BalloonfaceOrder: orders a balloon face in its layer.</summary>
	public class BalloonfaceOrderParameter : LayeredorderParameter
	{
		public BalloonfaceOrderParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BalloonfaceOrderComponent(processor, config, this);
		}
	}

	/// <summary>AnimatorAlpha: fades a picture.</summary>
	public class AnimatorAlphaParameter : AlphaParameter
	{
		public AnimatorAlphaParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// The alpha, duration and easing come from AlphaParameter's constructor; this class only
		/// picks AnimatorAlphaComponent to act on them.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new AnimatorAlphaComponent(processor, config, this);
		}
	}

	/// <summary>AnimatorTrans: moves a picture.</summary>
	public class AnimatorTransParameter : TransParameter
	{
		public AnimatorTransParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new AnimatorTransComponent(processor, config, this);
		}
	}

	/// <summary>SoundPlayerVoicePlay: plays a voice.</summary>
	public class SoundPlayerVoicePlayParameter : SoundPlayerPlayParameter
	{
		public SoundPlayerVoicePlayParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// The sound columns are read by SoundPlayerPlayParameter; only the component type differs
		/// here.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerVoicePlayComponent(processor, config, this);
		}
	}

	/// <summary>SoundPlayerVoiceStop: stops a voice.</summary>
	public class SoundPlayerVoiceStopParameter : SoundPlayerStopParameter
	{
		public SoundPlayerVoiceStopParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerVoiceStopComponent(processor, config, this);
		}
	}

	/// <summary>Else: the branch run when no If or ElseIf above it holds.</summary>
	public class ElseParameter : AbstractParameter
	{
		/// <summary>
		/// Reads nothing beyond the line number, since AbstractParameter's constructor stores only
		/// that.
		/// </summary>
		public ElseParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// Else is run by ElseIfComponent, given this parameter, which carries no condition.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new ElseIfComponent(processor, config, this);
		}
	}

	/// <summary>EndIf: the end of an If.</summary>
	public class EndIfParameter : AbstractParameter
	{
		public EndIfParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// EndIf likewise carries only its line number into EndIfComponent.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new EndIfComponent(processor, config, this);
		}
	}
}
