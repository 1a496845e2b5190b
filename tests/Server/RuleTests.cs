using System;
using Aries.Common;
using LANVETIALib;
using Magic;
using Xunit;

namespace Tests.Server
{
	public class RuleTests : ServerTest
	{
		const string ScheduleColumns = "masterScheduleId openAt closeAt period interval multipleScheduleIds";

		/// <summary>
		/// Unix seconds of the game's current time.
		/// </summary>
		static long Now { get { return ScheduleUtility.GetUnixTime(Magic.Time.GetCurrentTime()); } }

		static MasterLoader Masters { get { return InvariablyStaticMonoBehaviour<MasterLoader>.Instance; } }

		/// <summary>Schedule 1 is open now, schedule 2 closed.</summary>
		void OpenAndClosedSchedules()
		{
			// Schedule 1 spans 60 s on each side of now. Schedule 2 opens 60 s from now.
			Master("MasterSchedule", ScheduleColumns, $"1 \"{Now - 60}\" \"{Now + 60}\" 0 0 \"\"", $"2 \"{Now + 60}\" \"{Now + 120}\" 0 0 \"\"");
		}

		[Fact]
		public void Schedule_repeats_windows_of_period_hours_every_interval_hours()
		{
			Master("MasterSchedule", ScheduleColumns, "1 \"1000\" \"100000\" 2 6 \"\"", "2 \"8200\" \"9000\" 0 0 \"\"", "3 \"0\" \"100000\" 0 0 \"1,2\"");
			MasterSchedule.Param schedule = Masters.masterSchedule[1];
			Func<long, bool> open = t => ScheduleUtility.IsTimeInSchedule(ScheduleUtility.FromUnixTime(t), schedule);
			// Period 2 and interval 6 are hours. This gives open windows of 7200 s every 21600 s
			// from 1000: 1000–8199 and 22600–29799. 8200 falls in the gap, and 100001 is past the
			// close.
			Assert.Equal(new[] { false, true, true, false, true, true, false, false }, Array.ConvertAll(new long[] { 999, 1000, 8199, 8200, 22600, 29799, 29800, 100001 }, t => open(t)));
			// The limit is the last second of the window that holds the time. A time in a gap has
			// none.
			Assert.Equal(29799L, ScheduleUtility.getLimitTimeStamp(22700L, schedule));
			Assert.Null(ScheduleUtility.getLimitTimeStamp(9000L, schedule));
			// At 8500 the window of schedule 1 has closed, so schedule 2 is the one active.
			Assert.Equal(2, ScheduleUtility.GetActiveMultipleSchedule(ScheduleUtility.FromUnixTime(8500), Masters.masterSchedule[3].multipleScheduleIds).masterScheduleId);
			// An unknown schedule id counts as closed.
			Assert.False(ScheduleUtility.IsTimeInSchedule(ScheduleUtility.FromUnixTime(1000), 9));
		}

		[Fact]
		public void Helper_reward_is_the_first_open_dated_row_else_the_default()
		{
			OpenAndClosedSchedules();
			string columns = "masterFriendHelperRewardId helperMasterRewardId helperDayMax usedMassterRewardId usedDayMax scheduleId";
			// Row 1 has no schedule and is the default. Of the dated rows, 2 is closed and 3 is
			// open, so reward 30 gives item 500 ×3.
			Master("MasterFriendHelperReward", columns, "1 10 0 0 0 0", "2 20 0 0 0 2", "3 30 0 0 0 1");
			Master("MasterRewardItem", "masterRewardId masterItemId num", "\"30\" 500 3");
			UIBattleSelectHelperList.FriendData friend = new UIBattleSelectHelperList.FriendData();
			HelperUtility.GetHelperRewardHelperList(ref friend);
			Assert.Equal((500, 3), (friend.helperBonusItemId, friend.helperBonusItemNum));

			Master("MasterFriendHelperReward", columns, "1 10 0 0 0 0", "2 20 0 0 0 2");
			// The cache is cleared, so the reloaded table is the one read.
			Masters.Clear();
			Assert.Equal(10, HelperUtility.GetHelperRewardId());
		}

		[Fact]
		public void Bonus_points_follow_the_retype_count()
		{
			Master("MasterEventEspecialDress", "masterEventEspecialDressId masterBattleId masterQuestId masterDressId valueType addValue0 addValue1 addValue2 addValue3 addValue4", "1 0 0 100 1 5 6 7 8 9", "2 3 5 100 1 20 21 22 23 24");
			int irregular = (int)MasterEventEspecialDress.ValueType.InregularBattle;
			// The retype count picks addValue0, 2 or 4. A count past the last column gives
			// addValue0's 5.
			Assert.Equal(new[] { 5, 7, 9, 5 }, Array.ConvertAll(new[] { 0, 2, 4, 7 }, n => BonusPointUtility.CheckBonusPoint(100, n, irregular)));
			Assert.Equal(0, BonusPointUtility.CheckBonusPoint(100, 2, (int)MasterEventEspecialDress.ValueType.StampCampBattle));

			// The open quest's row for battle 3 gives the points, not the dress's first row.
			OpenAndClosedSchedules();
			Master("MasterWorld", "masterWorldId masterScheduleId eventStartMasterScheduleId eventType displayTriggerMasterBattleId displayTriggerMasterAdeventureId", "1 1 1 2 0 0");
			Master("MasterStory", "masterStoryId masterWorldId masterScheduleId storyType challengeCount", "1 1 1 0 0");
			Master("MasterQuest", "masterQuestId masterStoryId questType questName masterScheduleId isKeepBgm newQuestTalkSessionPath newQuestTalkSessionName clearQuestTalkSessionPath clearQuestTalkSessionName tutorialId",
				"5 1 0 \"\" 1 false \"\" \"\" \"\" \"\" 0");
			// Battle 3 of the open quest 5 uses row 2, and retype count 1 gives its addValue1 of
			// 21.
			Assert.Equal(21, BonusPointUtility.CheckTotalBonusPoint(new[] { new DataDress { masterDressId = 100, countDressRetype = 1 } }, irregular, 3)[1]);
		}

		[Fact]
		public void Ranking_is_selectable_once_the_quest_its_battle_needs_is_cleared()
		{
			OpenAndClosedSchedules();
			Master("MasterWorld", "masterWorldId masterScheduleId eventStartMasterScheduleId eventType displayTriggerMasterBattleId displayTriggerMasterAdeventureId", "1 1 1 2 0 0");
			Master("MasterStory", "masterStoryId masterWorldId masterScheduleId storyType challengeCount", "1 1 1 0 0");
			Master("MasterQuest", "masterQuestId masterStoryId questType questName masterScheduleId isKeepBgm newQuestTalkSessionPath newQuestTalkSessionName clearQuestTalkSessionPath clearQuestTalkSessionName tutorialId",
				"5 1 0 \"\" 1 false \"\" \"\" \"\" \"\" 0");
			Master("MasterBattle", "masterBattleId masterQuestId difficultyType masterLoadingInfoId", "9 5 0 0", "8 4 0 0");
			// Battle 9 opens on battle 8, which belongs to quest 4.
			Master("MasterBattleOpenTrigger", "masterBattleOpenTriggerId masterBattleId triggerType triggerIntValue triggerStringValue", "1 9 1 8 \"\"");
			int eventType = 0;
			Assert.False(RankingCheckStatusUtility.CheckRanking(ref eventType));
			// The event type is set even when the ranking is not yet selectable.
			Assert.Equal((int)eRankingEventType.RANKING, eventType);

			// Quest 4 is present but not cleared, so the ranking stays closed.
			new DataQuestStateModel().Save(new[] { new ResultDataQuestState { masterQuestId = 4, state = 0 } });
			Assert.False(RankingCheckStatusUtility.CheckRanking(ref eventType));
			new DataQuestStateModel().Save(new[] { new ResultDataQuestState { masterQuestId = 4, state = (int)eQuestState.CLEAR } });
			Assert.True(RankingCheckStatusUtility.CheckRanking(ref eventType));
		}

		[Fact]
		public void Raid_bonus_time_ends_with_the_window_of_the_open_raid_world_that_holds_now()
		{
			long start = Now - 100;
			// Schedule 10 has one-hour windows every six hours and started 100 s ago, so its first
			// window ends at start + 3599. Schedule 11 lists it after id 0.
			Master("MasterSchedule", ScheduleColumns, $"1 \"{Now - 60}\" \"{Now + 60}\" 0 0 \"\"", $"10 \"{start}\" \"{Now + 100000}\" 1 6 \"\"", "11 \"0\" \"0\" 0 0 \"0,10\"");
			Master("MasterWorld", "masterWorldId masterScheduleId eventStartMasterScheduleId eventType displayTriggerMasterBattleId displayTriggerMasterAdeventureId", "3 1 1 3 0 0");
			string columns = "masterEventRaidId masterWorldId encountMasterWorldId bonusTimeAddPoint bonusTimeScedule pointNormal pointStrong pointRare escapeTimeNormal escapeTimeStrong escapeTimeRare normalMasterBattleId strongMasterBattleId rareMasterBattleId";
			Master("MasterEventRaid", columns, "1 3 0 0 11 0 0 0 0 0 0 0 0 0");
			Assert.Equal(ScheduleUtility.FromUnixTime(start + 3599), RaidCheckStatusUtility.CheckRaidBonusTime());

			Master("MasterWorld", "masterWorldId masterScheduleId eventStartMasterScheduleId eventType displayTriggerMasterBattleId displayTriggerMasterAdeventureId", "3 1 2 3 0 0");
			Masters.Clear();
			// The world's event start now points at schedule 2, which this table does not hold. No
			// raid world is open, and the default DateTime comes back.
			Assert.Equal(new DateTime(), RaidCheckStatusUtility.CheckRaidBonusTime());
		}
	}
}
