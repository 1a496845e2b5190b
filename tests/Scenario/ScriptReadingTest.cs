using System.Collections.Generic;
using MelsaVia;
using Xunit;

namespace Tests.Scenario
{
	public class ScriptReadingTest : EngineTest
	{
		[Fact]
		public void RowValuesComeFromLiteralsArgumentsCombinationsAndConfigFiles()
		{
			WriteResource("scenario/config/chara.json", "{\"Default\":{\"voice\":\"v_def\"},\"x\":{\"voice\":\"v_x\"}}");
			string text = "[{\"command\":\"PopMessageAdd\",\"name\":{\"value\":\"pop\",\"suffix\":2},\"message\":{\"combination\":\"a#1b\"}},"
				+ "{\"command\":\"SoundPlayerVoicePlay\",\"name\":{\"argument\":0},\"soundKey\":{\"argument\":0,\"config\":\"chara\",\"return\":\"voice\"}},"
				+ "{\"command\":\"SoundPlayerVoicePlay\",\"name\":{\"argument\":4,\"default\":\"voice\"},\"soundKey\":{\"argument\":4,\"default\":null}},"
				+ "{\"command\":\"NoSuchCommand\"}]";

			// The suffix adds 2 to the row argument 3, which gives pop_5. "#1" is replaced by
			// argument 1, "y". Argument 4 is out of range, so the defaults apply. The unknown
			// command is dropped, which leaves 3 rows.
			List<AbstractParameter> rows = ADVParser.ExcelScenarioParser.Parse(text, 3, new List<string> { "x", "y" });
			Assert.Equal(3, rows.Count);
			var add = (PopMessageAddParameter)rows[0];
			Assert.Equal("pop_5", add.name);
			Assert.Equal("ayb", add.message);
			var play = (SoundPlayerVoicePlayParameter)rows[1];
			Assert.Equal("x", play.name);
			Assert.Equal("v_x", play.soundKey);
			play = (SoundPlayerVoicePlayParameter)rows[2];
			Assert.Equal("voice", play.name);
			Assert.Null(play.soundKey);

			// "z" has no entry in the chara config, so the Default entry's voice is used.
			play = (SoundPlayerVoicePlayParameter)ADVParser.ExcelScenarioParser.Parse(text, 0, new List<string> { "z" })[1];
			Assert.Equal("v_def", play.soundKey);
		}
	}
}
