using MelsaVia;
using UnityEngine;
using Xunit;

namespace Tests.Scenario
{
	public class MessageCommandTest : ScenarioTest
	{
		[Fact]
		public void PopMessageIsFilledShownAndWaitsForTheTapOrTheAutoWait()
		{
			string[] script =
			{
				Row("PopMessageNew", "name", "pop"),
				Row("PopMessageAdd", "name", "pop", "message", "Hello"),
				Row("PopMessageShow", "name", "pop", "sync", "True"),
				Row("PopMessageRemove", "name", "pop"),
			};
			Processor processor = Play(script);
			var pop = Get<PopMessageObject>(processor, "pop");
			Host.Run(20);
			// The text is wrapped in a colour tag with the reset [-] after it.
			Assert.Equal("[4D2C03]Hello[-]", pop.text);
			Assert.Equal(1f, pop.alpha);
			// five characters shown at 0.1 s, plus 1.0 s for a text
			Assert.Equal(1.5f, processor.localWaitTime, 3);
			Assert.False(processor.isEnd);
			Tap(processor);
			// The synced show ends on the tap, and the pop message is removed.
			Assert.True(processor.isEnd);
			Assert.Null(Get<PopMessageObject>(processor, "pop"));

			Host.Reset();
			processor = Play(script);
			processor.playMode = MelsaViaPlayMode.Auto;
			Host.Run(9 + 40);
			Assert.False(processor.isEnd);
			// After 49 frames the processor is still running, more than the 45 frames of the wait
			// alone. It ends within 10 frames more.
			Host.Run(10);
			Assert.True(processor.isEnd);
		}

		[Fact]
		public void AutoModeWaitsOnAnAddedMonologLineForItsLength()
		{
			Processor processor = Play(
				Row("MonologMessageNew", "name", "m"),
				Row("MonologMessageAdd", "name", "m", "message", "Hello"));
			processor.playMode = MelsaViaPlayMode.Auto;
			// five characters at 0.1 s, plus 1.0 s for a text: 45 frames
			Host.Run(40);
			Assert.False(processor.isEnd);
			Host.Run(10);
			Assert.True(processor.isEnd);
		}

		[Fact]
		public void BalloonsGoIntoTheLogAndHide()
		{
			Processor processor = Play(
				Row("BalloonMessageNew", "name", "b1", "message", "First"),
				Row("BalloonMessageShow", "name", "b1"),
				Row("BalloonMessageShowToLog", "sync", "True"),
				Row("BalloonMessageNew", "name", "b2", "message", "Second"),
				Row("BalloonMessageShow", "name", "b2"),
				Row("BalloonMessageLog", "name", "b2", "sync", "True"),
				Row("BalloonMessageLogToHide", "sync", "True"),
				Row("BalloonMessageShow", "name", "b1"),
				Row("BalloonMessageRemove", "name", "b2"),
				Row("BalloonMessageRemoveAtOnce"));
			var b1 = Get<BalloonMessageObject>(processor, "b1");
			Host.Run(20);
			Assert.Equal("First", b1.text);
			Assert.Equal(1f, b1.alpha);
			Assert.Null(Get<BalloonMessageObject>(processor, "b2"));
			Tap(processor);
			var b2 = Get<BalloonMessageObject>(processor, "b2");
			Assert.True(b1.isLog);
			// A logged balloon is dimmed to logAlpha.
			Assert.Equal(BalloonMessageObject.logAlpha, b1.alpha);
			Assert.Equal("Second", b2.text);
			Assert.Equal(1f, b2.alpha);
			Tap(processor);
			// LogToHide hides the logged b2. The later Show brings b1 back to full.
			Assert.Equal(0f, b2.alpha);
			Assert.Equal(1f, b1.alpha);
			Tap(processor);
			Assert.True(processor.isEnd);
			Assert.Empty(processor.GetInstances<BalloonMessageObject>());
		}

		[Fact]
		public void MonologLinesWaitAndTheBoxIsColouredAndFadedOut()
		{
			Processor processor = Play(
				Row("MonologMessageNew", "name", "m1"),
				Row("MonologMessageNew", "name", "m2"),
				Row("MonologMessageAdd", "name", "m1", "message", "I wonder."),
				Row("MonologMessageColor", "name", "m1", "r", "0.5", "b", "0"),
				Row("MonologMessageAdd", "name", "m1", "message", "Yes."),
				Row("MonologMessageHide", "name", "m1", "time", "0.5", "sync", "True"),
				Row("MonologMessageShowToHide", "time", "0"),
				Row("MonologMessageRemove", "name", "m1"),
				Row("MonologMessageRemoveAtOnce"));
			var m1 = Get<MonologMessageObject>(processor, "m1");
			var m2 = Get<MonologMessageObject>(processor, "m2");
			Assert.Equal("I wonder.", m1.text);
			Assert.Equal(1f, m1.alpha);
			Tap(processor);
			Assert.Equal("I wonder.\nYes.", m1.text);
			// Only r and b are given, so green and alpha keep their 1.
			Assert.Equal(new Color(0.5f, 1f, 0f, 1f), m1.color);
			processor.Tap();
			Host.Run(10);
			// 10 frames into the 0.5 s (15-frame) hide, m1 is half faded.
			Assert.True(m1.alpha > 0f && m1.alpha < 1f);
			// m2 is still shown, because the synced hide of m1 holds the next row.
			Assert.Equal(1f, m2.alpha);
			Host.Run(10);
			// ShowToHide with time 0 hides m2 at once.
			Assert.Equal(0f, m2.alpha);
			Assert.True(processor.isEnd);
			Assert.Empty(processor.GetInstances<MonologMessageObject>());
		}
	}
}
