/*
 * Writes JSON master resources and reads them back through the MasterLoader singleton. The first
 * test checks that rows fill typed fields and that a dictionary keyed by id is built. The second
 * checks that a row missing a column throws SerializationException.
 */
using System.Runtime.Serialization;
using Xunit;

namespace Tests.Foundation
{
	public class MasterLoaderTests : EngineTest
	{
		[Fact]
		public void FillsRowsThroughTheirConstructorAndBuildsTheDictionary()
		{
			WriteResource("master/MasterSchedule.json", @"[
				{ ""masterScheduleId"": 7, ""openAt"": ""100"", ""closeAt"": ""200"", ""period"": 1.5, ""interval"": 24, ""multipleScheduleIds"": """" },
				{ ""masterScheduleId"": 9, ""openAt"": ""300"", ""closeAt"": ""400"", ""period"": 0, ""interval"": 0, ""multipleScheduleIds"": ""7,8"" } ]");

			MasterLoader master = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance;

			Assert.Equal(2, master.Schedule.param.Count);
			Assert.Equal(1.5f, master.Schedule.param[0].period);
			// masterSchedule is keyed by masterScheduleId, so 9 selects the second row.
			Assert.Equal("7,8", master.masterSchedule[9].multipleScheduleIds);
			Assert.Same(master, MasterLoader.Instance);
			// This test writes no World resource, so that table comes back with no rows.
			Assert.Empty(master.World.param);
		}

		[Fact]
		public void RowWithAMissingColumnThrows()
		{
			WriteResource("master/MasterFriendHelperReward.json", @"[ { ""masterFriendHelperRewardId"": 1 } ]");

			// The row has only its id column, so reading the table fails.
			Assert.Throws<SerializationException>(() => MasterLoader.Instance.FriendHelperReward);
		}
	}
}
