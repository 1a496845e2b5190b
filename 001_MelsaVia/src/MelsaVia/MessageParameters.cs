/*
 * Maps each message command row to the component that carries it out. Each class passes tag and
 * lineNum on to its base, and GetComponent returns a new component built from the parameter
 * itself. The two Add classes get the box's name and the line to add from MessageAddParameter's
 * "name" and "message" keys.
 */
namespace MelsaVia
{
	/// <summary>PopMessageAdd: adds a line to a pop-up message.</summary>
	public class PopMessageAddParameter : MessageAddParameter
	{
		public PopMessageAddParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// Processor.Update calls GetComponent every time it reaches the row, so a row run again
		/// after a Jump gets a fresh component; MoveNext and Jump calls from the older one are then
		/// dropped because it is no longer current.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new PopMessageAddComponent(processor, config, this);
		}
	}

	/// <summary>MonologMessageAdd: adds a line to a monologue box.</summary>
	public class MonologMessageAddParameter : MessageAddParameter
	{
		public MonologMessageAddParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// Besides waiting for the reader, MessageObject.AddMessage on a shown box sets the auto
		/// wait to the text's time plus adjustAutoWaitTimeWords, unless a voice has already set
		/// isSetAutoWaitTime; Tap clears both.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new MonologMessageAddComponent(processor, config, this);
		}
	}

	/// <summary>PopMessageShow: shows a pop-up message.</summary>
	public class PopMessageShowParameter : AnimationInParameter
	{
		public PopMessageShowParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// MessageObject's one-argument In calls WaitInput before it fades in over animationTime
		/// (0.3 s), so a shown box holds the script until a tap; in auto mode it holds only while
		/// localWaitTime runs, and that is 0 after a Tap unless it has been set since.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new PopMessageShowComponent(processor, config, this);
		}
	}

	/// <summary>BalloonMessageShow: shows a balloon.</summary>
	public class BalloonMessageShowParameter : AnimationInParameter
	{
		public BalloonMessageShowParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BalloonMessageShowComponent(processor, config, this);
		}
	}

	/// <summary>BalloonMessageLog: moves a balloon into the log.</summary>
	public class BalloonMessageLogParameter : BackwardParameter
	{
		public BalloonMessageLogParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BalloonMessageLogComponent(processor, config, this);
		}
	}

	/// <summary>BalloonMessageShowToLog: moves every balloon into the log.</summary>
	public class BalloonMessageShowToLogParameter : OutAtOnceParameter
	{
		public BalloonMessageShowToLogParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BalloonMessageShowToLogComponent(processor, config, this);
		}
	}

	/// <summary>BalloonMessageLogToHide: hides every balloon.</summary>
	public class BalloonMessageLogToHideParameter : AnimationOutAtOnceParameter
	{
		public BalloonMessageLogToHideParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new BalloonMessageLogToHideComponent(processor, config, this);
		}
	}

	/// <summary>MonologMessageHide: fades a monologue box out.</summary>
	public class MonologMessageHideParameter : AlphaOutParameter
	{
		public MonologMessageHideParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		/// <summary>
		/// MessageObject.Out never calls WaitInput, so fading a box out does not make the script
		/// wait for the reader.
		/// </summary>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new MonologMessageHideComponent(processor, config, this);
		}
	}

	/// <summary>MonologMessageShowToHide: fades every monologue box out.</summary>
	public class MonologMessageShowToHideParameter : AlphaOutAtOnceParameter
	{
		public MonologMessageShowToHideParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new MonologMessageShowToHideComponent(processor, config, this);
		}
	}

	/// <summary>MonologMessageColor: colours a monologue box.</summary>
	public class MonologMessageColorParameter : ColorParameter
	{
		public MonologMessageColorParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			// MessageObject's colour setter calls Refresh, so the label takes the new colour at
			// once and keeps its text and alpha.
			return new MonologMessageColorComponent(processor, config, this);
		}
	}
}
