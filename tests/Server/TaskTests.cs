using System.Collections.Generic;
using Aries.Http;
using Magic;
using Xunit;

namespace Tests.Server
{
	public class TaskTests : ServerTest
	{
		/// <summary>
		/// Player state shared by the two quest tests: mission states for battles 9 and 8, one
		/// party, and one list-type-0 friend (user 5) wearing dress 70 at level 3 with note-step
		/// ids "1,2".
		/// </summary>
		const string Helpers = """{"userId":1,"dataBattleMissionStateList":[{"masterBattleId":9},{"masterBattleId":8}],"dataPartyList":[{"partyNo":1}]""" +
			""","friends":[{"listType":0,"userId":5,"dataDressId":70,"dressLevel":3,"masterDressNoteStepIds":"1,2"}]}""";

		/// <summary>
		/// The callback copies the store's DataItemShop array when it runs, so reading limitCount 3
		/// afterwards proves the rows were stored before the callback, not after it.
		/// </summary>
		[Fact]
		public void ShopStart_stores_the_limits_before_the_callback()
		{
			StartServer("""{"dataItemShop":[{"masterItemShopId":1,"limitCount":3}]}""");
			DataItemShop[] seen = null;
			Run(new ItemShopStartTask(new ItemShopStartRequest(), () => seen = Store.GetModel<DataItemShop[]>()));
			Assert.Equal(3, seen[0].limitCount);
		}

		/// <summary>
		/// With the player state "null" the reply body is null. The task is expected to log
		/// "Response Null" with the API path and never call the success callback.
		/// </summary>
		[Fact]
		public void A_null_response_goes_to_the_application_error_without_the_callback()
		{
			StartServer("null");
			bool called = false;
			Run(new ItemShopStartTask(new ItemShopStartRequest(), () => called = true));
			Assert.False(called);
			Assert.Contains("Error: Response Null /game_client/api/item/shop/limit/data", log);
		}

		[Fact]
		public void ShopExchange_moves_the_counts_charges_the_gems_and_a_sold_out_row_is_a_logical_error()
		{
			// Zipping the names with the values gives shop 1 as num 2, currencyItemId 7, price 3
			// and limit 1, with every other column 0.
			Master("MasterItemShop", "masterItemShopId itemGroupId num currencyItemId price limit assetId sort sale itemtext pricetext infotext itemShopGroupId masterScheduleId", "1 0 2 7 3 1 0 0 0 0 0 0 0 0");
			// On the server, shop 1 trades 3 of item 7 for 2 of item 50, and shop 2 charges 30 of
			// currency 4000 for 1 of item 50. Shop 1 has been used once; the player holds 10 of
			// item 7 and 40 gems.
			StartServer("""{"itemShop":[{"masterItemShopId":1,"currencyItemId":7,"price":3,"masterItemId":50,"num":2},{"masterItemShopId":2,"currencyItemId":4000,"price":30,"masterItemId":50,"num":1}],"dataItemShop":[{"masterItemShopId":1,"limitCount":1}]""" +
				""","dataItemList":[{"masterItemId":7,"num":10}],"balanceGem":{"totalGem":40}}""");
			// The client store starts with the same 10 of item 7, so the list read in the callback
			// shows the merged result.
			Store.SetModel("GameRootDataItemList", new[] { new DataItem { masterItemId = 7, num = 10 } });
			DataItem[] seen = null;
			Run(new ItemShopExchangeTask(new ItemShopExchangeRequest { masterItemShopId = 1 }, () => seen = Store.GetModel<DataItem[]>("GameRootDataItemList")));
			// Item 7 drops 10 − 3 = 7 and item 50 arrives with num 2. The gems stay at 40 because
			// item 7 paid, and limitCount falls from 1 to 0. The server dictionary holds JSON
			// numbers as long, hence 7L.
			Assert.Equal(new[] { 7, 2 }, System.Array.ConvertAll(seen, x => x.num));
			Assert.Equal(40, Store.GetModel<PaymentBalanceGem>().totalGem);
			Assert.Equal(0, Store.GetModel<DataItemShop[]>()[0].limitCount);
			Assert.Equal(7L, ((Dictionary<string, object>)((List<object>)server.player["dataItemList"])[0])["num"]);

			// Shop 2 pays with currency 4000, and the balance is expected to fall from 40 to 40 −
			// 30 = 10. A null callback is allowed.
			Run(new ItemShopExchangeTask(new ItemShopExchangeRequest { masterItemShopId = 2 }, null));
			Assert.Equal(10, Store.GetModel<PaymentBalanceGem>().totalGem);

			// Shop 1 now has a limitCount of 0, so a further exchange is refused with the SoldOut
			// code as a logical error and the callback is skipped.
			bool called = false;
			Run(new ItemShopExchangeTask(new ItemShopExchangeRequest { masterItemShopId = 1 }, () => called = true));
			Assert.False(called);
			Assert.Contains("Error: Logical error " + GameServer.SoldOut, log);
		}

		[Fact]
		public void DressListAll_stores_the_three_lists()
		{
			// One reply carries three lists, which are expected as three separate models: one
			// dress, two note steps and one combination ability.
			StartServer("""{"dataDressList":[{"masterDressId":4}],"dataDressNoteStepList":[{},{}],"dataCombinationAbilityList":[{}]}""");
			DataDressAll[] seen = null;
			Run(new DressListAllTask(new DressListAllRequest(), () => seen = Store.GetModel<DataDressAll[]>()));
			Assert.Equal(4, seen[0].masterDressId);
			Assert.Equal(2, Store.GetModel<DataDressNoteStepAll[]>().Length);
			Assert.Single(Store.GetModel<DataCombinationAbilityAll[]>());
		}

		[Fact]
		public void FriendUserList_builds_the_requested_list_only()
		{
			// Only list type 0 is requested, so friend 5 becomes the follow row (user 1 following
			// 5, status taken from followStatus 2). The type-1 friend produces no follower model
			// at all.
			StartServer("""{"friends":[{"listType":0,"userId":5,"userName":"A","followStatus":2},{"listType":1,"userId":6}]}""");
			DataFollow[] seen = null;
			Run(new FriendUserListTask(new FriendUserListRequest(0), () => seen = Store.GetModel<DataFollow[]>()));
			Assert.Equal((1UL, 5UL, 2), (seen[0].userId, seen[0].followUserId, seen[0].status));
			Assert.Equal("A", Assert.Single(Store.GetModel<DataUserFollow[]>()).userName);
			Assert.Null(Store.GetModel<DataUserFollower[]>());
		}

		[Fact]
		public void FriendUser_merges_the_friend_and_stores_the_event_data()
		{
			// Request (2, 6) selects the list-type-2 friend with user 6. Its character, its update
			// flag and its raid counts each land in their own model.
			StartServer("""{"friends":[{"listType":2,"userId":6,"masterCharacterId":4,"dataRaidCount":{"rareSubdueCount":3},"dataUserEvent":{}}]}""");
			DataCharacterRecommend[] seen = null;
			Run(new FriendUserTask(new FriendUserRequest(2, 6), () => seen = Store.GetModel<DataCharacterRecommend[]>()));
			Assert.Equal(4, Assert.Single(seen).masterCharacterId);
			Assert.True(Store.GetModel<DataFriendUserUpdate>().isDataUpdate);
			Assert.Equal(3, Store.GetModel<DataRaidCountFriend>().rareSubdueCount);
		}

		[Fact]
		public void QuestPrepareShort_stores_the_party_missions_and_helpers()
		{
			// QuestPrepareDataStorage.Connection is called directly rather than through Run, so
			// the test waits until the callback has captured the helpers.
			StartServer(Helpers);
			DataUserFollow[] seen = null;
			QuestPrepareDataStorage.Instance.Connection(9, () => seen = Store.GetModel<DataUserFollow[]>());
			Wait(() => seen != null);
			Assert.Equal(5UL, Assert.Single(seen).userId);
			// Of the two mission states, only one is expected to be kept for battle 9. The two
			// note-step ids "1,2" become two DataDressNoteStepFollow rows.
			Assert.Single(Store.GetModel<DataBattleMissionState[]>());
			Assert.Single(Store.GetModel<DataParty[]>());
			Assert.Equal(2, Store.GetModel<DataDressNoteStepFollow[]>().Length);
		}

		[Fact]
		public void QuestHelper_refreshes_the_helpers_dress()
		{
			StartServer(Helpers);
			// The prepare call loads the helper first. Its dressLevel is then raised to 4 on the
			// server only, so reading level 4 afterwards shows that QuestHelper (battle 9, user 5,
			// dress 70) fetched it again.
			Run(new QuestPrepareShortTask(new QuestPrepareShortRequest(9), null));
			((Dictionary<string, object>)((List<object>)server.player["friends"])[0])["dressLevel"] = 4L;
			DataDressFollow[] seen = null;
			Run(new QuestHelperTask(new QuestHelperRequest(9, 5, 70), () => seen = Store.GetModel<DataDressFollow[]>()));
			Assert.Equal(4, seen[0].dressLevel);
			Assert.True(Store.GetModel<DataQuestHelperUpdate>().isDataUpdate);
		}

		[Fact]
		public void PartyEditList_runs_only_after_an_edit()
		{
			// The edit is marked before PartyDataConnection is called; the callback counts as done
			// only once both parties are stored.
			StartServer("""{"dataPartyList":[{"partyNo":1},{"partyNo":2}],"dataPartySubList":[{}]}""");
			bool done = false;
			QuestPrepareDataStorage.Instance.OnPartyDataEdit();
			QuestPrepareDataStorage.Instance.PartyDataConnection(() => done = Store.GetModel<DataParty[]>().Length == 2);
			Wait(() => done);
			Assert.Single(Store.GetModel<DataPartySub[]>());
		}

		[Fact]
		public void Raid_sorts_the_worlds_bosses_into_the_six_lists()
		{
			// World 3 holds three bosses of user 1: one with entryType 2, one plain, and one with
			// resultStatus 2. It also holds two bosses of user 2, one of them asking for help. The
			// world-4 boss must land in no list.
			StartServer("""{"userId":1,"raidBosses":[{"masterWorldId":3,"userId":1,"entryType":2},{"masterWorldId":3,"userId":1},{"masterWorldId":3,"userId":1,"resultStatus":2},""" +
				"""{"masterWorldId":3,"userId":2,"isHelpRequest":1},{"masterWorldId":3,"userId":2},{"masterWorldId":4,"userId":1}]}""");
			bool called = false;
			Run(new RaidTask(new DataRaidRequest { masterWorldId = 3 }, () => called = true));
			Assert.True(called);
			// Each of the first four checked lists gets exactly one world-3 boss. No boss
			// qualifies as an entry help, so that array exists but is empty.
			Assert.Single(Store.GetModel<DataRaidBossEntryEncount[]>());
			Assert.Single(Store.GetModel<DataRaidBossNoEntryEncount[]>());
			Assert.Single(Store.GetModel<DataRaidBossEndEncount[]>());
			Assert.Single(Store.GetModel<DataRaidBossNoEntryHelp[]>());
			Assert.Empty(Store.GetModel<DataRaidBossEntryHelp[]>());
		}

		[Fact]
		public void RaidPrepare_stores_the_event_and_passes_a_logical_error_to_its_handler()
		{
			// The player state has riff 5, an event for world 3, ranking scores for worlds 3 and
			// 4, 2 of item 8000, and a raid boss flag.
			StartServer("""{"dataUserGame":{"riff":5},"dataUserEventList":[{"masterWorldId":3}],"dataEventRankingScoreList":[{"masterWorldId":3},{"masterWorldId":4}]""" +
				""","dataItemList":[{"masterItemId":8000,"num":2}],"dataRaid":{"isRaidBoss":1}}""");
			DataRaid seen = null;
			Run(new RaidPrepareTask(new DataRaidPrepareRequest { masterWorldId = 3 }, () => seen = Store.GetModel<DataRaid>()));
			Assert.Equal(1, seen.isRaidBoss);
			Assert.Equal(5, Store.GetModel<DataUserGame>().riff);
			// Only the world-3 ranking score is kept. The item list is stored under the
			// GameRootDataItemList key rather than the default one.
			Assert.Single(Store.GetModel<DataEventRankingScore[]>());
			Assert.Equal(8000, Store.GetModel<DataItem[]>("GameRootDataItemList")[0].masterItemId);

			// World 9 has no event, so the error code EventNotHeld goes to the error handler. The
			// success callback never runs, which leaves seen holding the earlier DataRaid.
			TelvonexResError error = null;
			Run(new RaidPrepareTask(new DataRaidPrepareRequest { masterWorldId = 9 }, () => seen = null, (e, r) => error = e));
			Assert.Equal(GameServer.EventNotHeld, error.code);
			Assert.NotNull(seen);
		}

		[Fact]
		public void RaidRankingList_stores_a_page_in_score_order()
		{
			// World 3, type 4 holds scores 5 (user 1), 9 (user 2) and 7 (user 3); the type-1 row
			// must be ignored.
			StartServer("""{"userId":1,"ranking":[{"masterWorldId":3,"rankingType":4,"score":5,"dataUser":{"userId":1}},{"masterWorldId":3,"rankingType":4,"score":9,"dataUser":{"userId":2}},""" +
				"""{"masterWorldId":3,"rankingType":4,"score":7,"dataUser":{"userId":3}},{"masterWorldId":3,"rankingType":1,"score":8,"dataUser":{"userId":4}}]}""");
			DataUser[] seen = null;
			// Sorted high to low, the order is users 2, 3, 1. With offset 1 and limit 2 that
			// leaves users 3 and 1, plus a single score model beside the two-row page.
			Run(new RaidRankingListTask(new DataRaidRankingListRequest { masterWorldId = 3, rankingType = 4, offset = 1, limit = 2 }, () => seen = Store.GetModel<DataUser[]>()));
			Assert.Equal(new[] { 3UL, 1UL }, System.Array.ConvertAll(seen, x => x.userId));
			Assert.NotNull(Store.GetModel<DataEventRankingScore>());
			Assert.Equal(2, Store.GetModel<DataEventRankingScore[]>().Length);
		}

		[Fact]
		public void RaidRankingReward_hands_over_the_worlds_rewards_once()
		{
			// The world-3 reward is handed over with the raid counts. A second call for the same
			// world returns an empty array.
			StartServer("""{"dataEventRankingRewardList":[{"masterWorldId":3},{"masterWorldId":4}],"dataRaidCount":{"normalSubdueCount":2}}""");
			DataEventRankingReward[] seen = null;
			Run(new RaidRankingRewardTask(new DataRaidRankingRewardRequest { masterWorldId = 3 }, () => seen = Store.GetModel<DataEventRankingReward[]>()));
			Assert.Single(seen);
			Assert.Equal(2, Store.GetModel<DataRaidCount>().normalSubdueCount);
			Run(new RaidRankingRewardTask(new DataRaidRankingRewardRequest { masterWorldId = 3 }, null));
			Assert.Empty(Store.GetModel<DataEventRankingReward[]>());
		}

		[Fact]
		public void RaidHelpRequest_is_recorded_by_the_server()
		{
			// The test expects one help request to be recorded in the server's player dictionary
			// after the callback runs.
			StartServer("""{"raidBosses":[{"dataRaidBossStatusId":12}]}""");
			bool called = false;
			Run(new RaidHelpRequestTask(new DataRaidHelpRequestRequest { dataRaidBossStatusId = 12, helpRequestType = 1 }, () => called = true));
			Assert.True(called);
			Assert.Single((List<object>)server.player["helpRequests"]);
		}
	}
}
