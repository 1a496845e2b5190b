using System;
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// A box of text lines, shown by a label. The reader is waited for whenever text comes into view: when the box is
	/// shown, or when a line is added to a box already shown.
	/// </summary>
	public abstract class MessageObject : ScenarioObject, IMessageObject, IAlphaInOutObject, IColorObject
	{
		/// <summary>Seconds of the show and hide animations</summary>
		public const float animationTime = 0.3f;

		private readonly List<string> messages = new List<string>();
		private Color textColor = Color.white;
		private UILabel label;

		public Color color
		{
			get { return textColor; }
			set
			{
				textColor = value;
				Refresh();
			}
		}

		/// <summary>The lines as shown, one a line</summary>
		public string text
		{
			get { return string.Join("\n", messages); }
		}

		public override void Initialize(Processor processor, IInstantiateComponent component)
		{
			label = new GameObject("label").AddComponent<UILabel>();
			label.transform.SetParent(transform, false);
			base.Initialize(processor, component);
		}

		/// <summary>The label shows the lines in the colour, and is hidden while the box is.</summary>
		protected override void Refresh()
		{
			label.text = text;
			label.color = textColor;
			label.alpha = alpha;
			label.gameObject.SetActive(alpha > 0f);
		}

		public void AddMessage(string message)
		{
			messages.Add(message);
			Refresh();
			if (alpha > 0f)
			{
				processor.WaitInput();
				if (!processor.isSetAutoWaitTime)
				{
					processor.localWaitTime = MagicSystemUtility.CheckStringNumToTime(message) + ((MagicConfig)Device.config).adjustAutoWaitTimeWords;
				}
			}
		}

		public List<string> GetMessage()
		{
			return new List<string>(messages);
		}

		public void In(Action callback)
		{
			processor.WaitInput();
			Alpha(1f, animationTime, GoEaseType.Linear, callback);
		}

		public void Out(Action callback)
		{
			Alpha(0f, animationTime, GoEaseType.Linear, callback);
		}

		public void In(float time, GoEaseType easeType = GoEaseType.Linear, Action callback = null)
		{
			Alpha(1f, time, easeType, callback);
		}

		public void Out(float time, GoEaseType easeType = GoEaseType.Linear, Action callback = null)
		{
			Alpha(0f, time, easeType, callback);
		}
	}
}
