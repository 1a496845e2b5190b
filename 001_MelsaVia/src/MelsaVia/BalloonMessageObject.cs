using System;

namespace MelsaVia
{
	/// <summary>
	/// A speech balloon: made hidden with its text, shown by BalloonMessageShow, dimmed into the log
	/// by BalloonMessageLog.
	/// </summary>
	public class BalloonMessageObject : MessageObject, IBackwardObject
	{
		/// <summary>Alpha of a balloon in the log</summary>
		public const float logAlpha = 0.5f;

		public bool isLog { get; private set; }

		protected override float startAlpha
		{
			get { return 0f; }
		}

		public override void Initialize(Processor processor, IInstantiateComponent component)
		{
			base.Initialize(processor, component);
			AddMessage(((BalloonMessageNewParameter)((NewComponent<BalloonMessageObject>)component).parameter).message);
		}

		public void Backward(Action callback)
		{
			isLog = true;
			Alpha(logAlpha, animationTime, GoEaseType.Linear, callback);
		}
	}
}
