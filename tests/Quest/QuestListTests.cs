/*
 * Writes master tables with Master, which takes a column header string followed by space-separated
 * rows, and reads them through QuestListDataStorage. Schedule times are set relative to Now, so a
 * row can be open, not yet open or already open. The tests cover building quest, story and world
 * states from masters and a fetched list, release and open triggers, and resetting challenge
 * counts per schedule period.
 */
using System;
using System.Collections.Generic;
using Magic;
using Tests.Server;
using UnityEngine;
using Xunit;

namespace Tests.Quest
{
	public class QuestListTests : ServerTest
	{
		/// <summary>
		/// Column order for MasterQuest rows. Each quoted "" is an empty string column.
		/// </summary>
		const string Quest = "masterQuestId masterStoryId questType questName masterScheduleId isKeepBgm newQuestTalkSessionPath newQuestTalkSessionName clearQuestTalkSessionPath clearQuestTalkSessionName tutorialId";
		const string OpenTrigger = "masterBattleOpenTriggerId masterBattleId triggerType triggerIntValue triggerStringValue";

		static QuestListDataStorage Storage { get { return QuestListDataStorage.Instance; } }

		/// <summary>
		/// The current game time in Unix seconds. Schedule rows add offsets to it.
		/// </summary>
		static long Now { get { return ScheduleUtility.GetUnixTime(Magic.Time.GetCurrentTime()); } }

		[Fact]
		public void ConnectionTask_builds_the_states_from_the_masters_and_the_fetched_list()
		{
			// Schedule 2 opens 60 seconds from now and closes at 120, so it has not opened yet.
			Master("MasterSchedule", "masterScheduleId openAt closeAt period interval multipleScheduleIds", $"2 \"{Now + 60}\" \"{Now + 120}\" 0 0 \"\"");
			Master("MasterStoryDifficulty", "masterStoryId difficultyType", "1 1");
			Master("MasterStory", "masterStoryId masterWorldId masterScheduleId storyType challengeCount", "1 3 0 1 5");
			Master("MasterWorld", "masterWorldId masterScheduleId eventStartMasterScheduleId eventType displayTriggerMasterBattleId displayTriggerMasterAdeventureId", "3 0 0 0 0 0");
			// Quests 10 and 11 have no schedule. Quest 12 uses the unopened schedule 2.
			Master("MasterQuest", Quest, "10 1 1 \"\" 0 false \"\" \"\" \"\" \"\" 0", "11 1 1 \"\" 0 false \"\" \"\" \"\" \"\" 0", "12 1 1 \"\" 2 false \"\" \"\" \"\" \"\" 0");
			Master("MasterBattle", "masterBattleId masterQuestId difficultyType masterLoadingInfoId", "100 10 1 0", "110 11 1 0", "120 12 1 0");
			// Battle 110's trigger has type 1 with value 100, which is quest 10's battle. Battles
			// 100 and 120 have type 0 triggers.
			Master("MasterBattleOpenTrigger", OpenTrigger, "1 100 0 0 \"\"", "2 110 1 100 \"\"", "3 120 0 0 \"\"");
			StartServer("""{"dataQuestStateList":[{"masterQuestId":10,"state":1}],"dataBattleStateList":[],"dataAdventureStateList":[],"dataStoryStateList":[],"dataItemList":[{"masterItemId":7,"num":2}]}""");
			new GameObject("GameUIRoot").AddComponent<MagicViewManager>();
			StateModule module = new GameObject("State").AddComponent<MagicStateBehaviour>().module;
			bool done = false;
			Storage.ResetData();
			Storage.ConnectionTask(module, () => done = true);
			// One loading icon shows while the task is running, and it is gone once done is set.
			Assert.Single(MagicViewManager.Instance.loadingManager.icons);
			Wait(() => done);

			Assert.Empty(MagicViewManager.Instance.loadingManager.icons);
			ResultDataQuestState[] quests = Store.GetModel<ResultDataQuestState[]>();
			// Pairs of (state, releaseState) for quests 10, 11 and 12 in that order. Only quest 10
			// is in the server's state list.
			Assert.Equal(new[] { (0, 1), (9, 1), (9, 1) }, Array.ConvertAll(quests, q => (q.state, q.releaseState)));
			Assert.Equal("true false false", string.Join(" ", Storage.talksessionProcesserData.Values));
			Assert.Equal((1, 9, 5), (Store.GetModel<ResultDataStoryState[]>().Length, Store.GetModel<ResultDataStoryState[]>()[0].state, Store.GetModel<ResultDataStoryState[]>()[0].restChallengeCount));
			Assert.Equal(1, Assert.Single(Store.GetModel<ResultDataWorldState[]>()).state);
			Assert.Equal(2, Storage.itemList[7].num);

			// The second call sets done before returning, and the item count stays 2 although the
			// server's list is now empty. This shows that call reused the data it already held.
			server.player["dataItemList"] = new List<object>();
			done = false;
			Storage.ConnectionTask(module, () => done = true);
			Assert.True(done);
			Assert.Equal(2, Storage.itemList[7].num);
		}

		[Fact]
		public void Release_needs_every_trigger_and_open_triggers_follow_their_type()
		{
			// Quest 20 has two triggers: reliance 3 for character 4, and tuner rank 10. With both
			// rows in place, rank 9 fails and rank 10 passes, so every trigger is needed. Quest 21
			// has no trigger and is released.
			Master("MasterQuestReleaseTrigger", "masterQuestReleaseTriggerId masterQuestId triggerType triggerTarget triggerIntValue", "\"1\" 20 1 4 3", "\"2\" 20 2 0 10");
			// Battle 3 has two trigger rows, which counts as a duplicate. Battle 9 has none.
			Master("MasterBattleOpenTrigger", OpenTrigger, "1 1 5 0 \"101,102\"", "2 2 6 0 \"103,104\"", "3 3 0 0 \"\"", "4 3 0 0 \"\"");
			Master("MasterAdventureOpenTrigger", "masterAdventureId triggerType triggerIntValue triggerStringValue", "7 2 102 \"\"");
			Store.SetModel(new[] { new DataCharacter { masterCharacterId = 4, relianceLevel = 3 } });
			Store.SetModel(new DataUserGame { tunerRank = 9 });
			Assert.False(Storage.IsReleaseQuest(20));
			Store.SetModel(new DataUserGame { tunerRank = 10 });
			Assert.True(Storage.IsReleaseQuest(20));
			Assert.True(Storage.IsReleaseQuest(21));

			var battles = new[] { new DataBattleState { masterBattleId = 101, state = 1 }, new DataBattleState { masterBattleId = 103, state = 0 } };
			var adventures = new[] { new DataAdventureState { masterAdventureId = 102, state = 1 } };
			// Battle 1 lists 101 (battle state 1) and 102 (adventure state 1) and opens. Battle
			// 2's 103 has state 0 and stays closed. Battles 3 and 9 stay closed too, and battle 3
			// logs the duplicate error below.
			Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(new[] { 1, 2, 3, 9 }, id => Storage.IsOpenBattle(id, battles, adventures)));
			Assert.Contains("Error: 3のトリガーが複数設定されてます。", log);
			// Adventure 7 needs adventure 102 at state 1. With an empty adventure list it stays
			// closed.
			Assert.True(Storage.IsOpenAdventure(7, battles, adventures));
			Assert.False(Storage.IsOpenAdventure(7, battles, new DataAdventureState[0]));
		}

		[Fact]
		public void Challenge_count_resets_once_per_period_of_the_schedule()
		{
			// The schedule opened 60 seconds ago and closes in 60.
			Master("MasterSchedule", "masterScheduleId openAt closeAt period interval multipleScheduleIds", $"1 \"{Now - 60}\" \"{Now + 60}\" 0 0 \"\"");
			Master("MasterStory", "masterStoryId masterWorldId masterScheduleId storyType challengeCount", "1 3 1 1 5");
			MasterStory.Param story = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Story.param[0];
			// Updated 30 seconds ago, inside the current period, so the remaining count of 2 is
			// kept.
			Store.SetModel(new[] { new DataStoryState { masterStoryId = 1, restChallengeCount = 2, restChallengeCountUpdateTime = ScheduleUtility.FromUnixTime(Now - 30) } });
			Assert.Equal(2, Storage.GetDataStoryState(story).restChallengeCount);
			// Updated 90 seconds ago, before the period opened, so the count resets to the
			// master's challengeCount of 5.
			Store.SetModel(new[] { new DataStoryState { masterStoryId = 1, restChallengeCount = 2, restChallengeCountUpdateTime = ScheduleUtility.FromUnixTime(Now - 90) } });
			Assert.Equal(5, Storage.GetDataStoryState(story).restChallengeCount);
		}
	}
}
