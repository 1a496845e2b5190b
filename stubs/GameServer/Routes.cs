// Stand-in for the game server: the routes, each answered from the player's state and the request.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	private Dictionary<string, Func<Dictionary<string, object>, object>> Routes()
	{
		const string api = "/game_client/api";
		return new Dictionary<string, Func<Dictionary<string, object>, object>>
		{
			{ api + "/item/shop/limit/data", r => Copy("dataItemShop") },
			{ api + "/item/shop/exchange", Exchange },
			{ api + "/dress/list", r => Copy("dataDressList", "dataDressNoteStepList", "dataCombinationAbilityList") },
			{ api + "/friend/user/list", r => Map("dataFriendUserList", Friends(r)) },
			{ api + "/friend/user", FriendUser },
			{ api + "/friend/follow/add", FollowAdd },
			{ api + "/quest/helper", QuestHelper },
			{ api + "/quest/prepare/short", QuestPrepare },
			{ api + "/quest/list", r => Copy("dataQuestStateList", "dataBattleStateList", "dataAdventureStateList", "dataStoryStateList", "dataItemList") },
			{ api + "/party/edit/list", r => Copy("dataPartyList", "dataPartySubList") },
			{ api + "/quest/raid", Raid },
			{ api + "/quest/raid/prepare", RaidPrepare },
			{ api + "/quest/raid/ranking/list", RankingList },
			{ api + "/quest/raid/ranking/reward", RankingReward },
			{ api + "/quest/raid/help/request", HelpRequest },
			{ api + "/adventure/start", AdventureStart },
			{ api + "/user/game/event/life/recover", EventLifeRecover },
			{ api + "/user/game/event/life/recover/item", EventLifeRecoverByItem },
		};
	}

	/// <summary>
	/// Exchanges a shop row ("itemShop": masterItemShopId, currencyItemId, price, masterItemId,
	/// num): checks the row's remaining limit and the currency (5000 is the riff of dataUserGame,
	/// 4000 the gems of balanceGem, any other an item), pays, grants the item and answers with the
	/// items changed.
	/// </summary>
	private object Exchange(Dictionary<string, object> request)
	{
		object id = request["masterItemShopId"];
		Dictionary<string, object> shop = Find("itemShop", "masterItemShopId", id) ?? throw new LogicalError(NotFound);
		Dictionary<string, object> limit = Find("dataItemShop", "masterItemShopId", id);
		if (limit != null && Get(limit, "limitCount") == 0)
		{
			throw new LogicalError(SoldOut);
		}
		List<object> changed = new List<object>();
		long currency = Get(shop, "currencyItemId");
		Dictionary<string, object> wallet = currency == 5000 ? (Dictionary<string, object>)player["dataUserGame"] : currency == 4000 ? (Dictionary<string, object>)player.GetValueOrDefault("balanceGem") : Find("dataItemList", "masterItemId", currency);
		string field = currency == 5000 ? "riff" : currency == 4000 ? "totalGem" : "num";
		if (wallet == null || Get(wallet, field) < Get(shop, "price"))
		{
			throw new LogicalError(ShortOfCurrency);
		}
		wallet[field] = Get(wallet, field) - Get(shop, "price");
		if (field == "num")
		{
			changed.Add(wallet);
		}
		if (limit != null)
		{
			limit["limitCount"] = Get(limit, "limitCount") - 1;
		}
		Dictionary<string, object> item = Find("dataItemList", "masterItemId", shop["masterItemId"]);
		if (item == null)
		{
			List("dataItemList").Add(item = Map("masterItemId", shop["masterItemId"], "num", 0L));
		}
		item["num"] = Get(item, "num") + Get(shop, "num");
		changed.Add(item);
		return Map("dataItemShop", List("dataItemShop"), "balanceGem", player.GetValueOrDefault("balanceGem"), "dataItemList", changed);
	}

	/// <summary>The "friends" entries of the request's list type.</summary>
	private List<object> Friends(Dictionary<string, object> request)
	{
		return List("friends").Where(x => Get(x, "listType") == Get(request, "listType")).ToList();
	}

	private object FriendUser(Dictionary<string, object> request)
	{
		Dictionary<string, object> friend = (Dictionary<string, object>)Friends(request).FirstOrDefault(x => Get(x, "userId") == Get(request, "fid")) ?? throw new LogicalError(NotFound);
		return Map("dataFriendUser", friend, "dataUserEvent", friend.GetValueOrDefault("dataUserEvent"), "dataEventRankingScoreList", friend.GetValueOrDefault("dataEventRankingScoreList"), "dataRaidCount", friend.GetValueOrDefault("dataRaidCount"));
	}

	/// <summary>Codes of the follow errors.</summary>
	public const int FollowSelf = 10390104, FollowedAlready = 10390105;

	/// <summary>
	/// Follows the helper of openUserId ("dataQuestHelperListRecommend"): adds it to the follow list,
	/// the "friends" entries of type 0; not oneself, not twice.
	/// </summary>
	private object FollowAdd(Dictionary<string, object> request)
	{
		object openUserId = request["openUserId"];
		if (Equals(openUserId, player.GetValueOrDefault("openUserId")))
		{
			throw new LogicalError(FollowSelf);
		}
		Func<object, bool> named = x => Equals(((Dictionary<string, object>)x).GetValueOrDefault("openUserId"), openUserId);
		if (Friends(Map("listType", 0L)).Any(named))
		{
			throw new LogicalError(FollowedAlready);
		}
		Dictionary<string, object> helper = (Dictionary<string, object>)List("dataQuestHelperListRecommend").FirstOrDefault(named) ?? throw new LogicalError(NotFound);
		List("friends").Add(new Dictionary<string, object>(helper) { ["listType"] = 0L });
		return Map();
	}

	private object QuestHelper(Dictionary<string, object> request)
	{
		object helper = Friends(Map("listType", 0L)).Concat(List("dataQuestHelperListRecommend")).FirstOrDefault(x =>
			Get(x, "userId") == Get(request, "fid") && Get(x, "dataDressId") == Get(request, "did"));
		return Map("dataQuestHelper", helper ?? throw new LogicalError(NotFound));
	}

	/// <summary>
	/// The party, the battle's missions and the helpers: the follow list ("friends" of type 0) as the
	/// followed helpers and the follows, the recommended helpers not followed.
	/// </summary>
	private object QuestPrepare(Dictionary<string, object> request)
	{
		List<object> follows = Friends(Map("listType", 0L));
		Dictionary<string, object> reply = Copy("dataPartyList", "dataPartySubList", "dataCharacterList", "dataDressList", "dataDressNoteStepList", "dataFollowerList");
		reply["dataBattleMissionStateList"] = Where("dataBattleMissionStateList", "masterBattleId", request["masterBattleId"]);
		reply["dataFollowList"] = follows.Select(x => Map("userId", Get(player, "userId"), "followUserId", Get(x, "userId"), "status", Get(x, "followStatus"))).ToList();
		reply["dataQuestHelperListFollow"] = follows;
		reply["dataQuestHelperListRecommend"] = List("dataQuestHelperListRecommend").Where(x => !follows.Any(f => Get(f, "userId") == Get(x, "userId"))).ToList();
		return reply;
	}

	/// <summary>
	/// The world's "raidBosses" in six lists: the player's own (Encount) or others' asking for help
	/// (Help); ended (resultStatus set), entered (entryType set) or not.
	/// </summary>
	private object Raid(Dictionary<string, object> request)
	{
		Dictionary<string, object> reply = new[] { "entry", "noEntry", "end" }.SelectMany(s => new[] { s + "EncountList", s + "HelpList" }).ToDictionary(k => k, k => (object)new List<object>());
		foreach (Dictionary<string, object> boss in Where("raidBosses", "masterWorldId", request["masterWorldId"]))
		{
			bool own = Get(boss, "userId") == Get(player, "userId");
			if (own || Get(boss, "isHelpRequest") != 0)
			{
				string list = Get(boss, "resultStatus") != 0 ? "end" : Get(boss, "entryType") != 0 ? "entry" : "noEntry";
				((List<object>)reply[list + (own ? "EncountList" : "HelpList")]).Add(boss);
			}
		}
		return reply;
	}

	/// <summary>The player's event of the world ("dataUserEventList"); an event not held is a logical error.</summary>
	private object RaidPrepare(Dictionary<string, object> request)
	{
		object world = request["masterWorldId"];
		return Map("dataUserGame", player.GetValueOrDefault("dataUserGame"), "dataUserEvent", Find("dataUserEventList", "masterWorldId", world) ?? throw new LogicalError(EventNotHeld),
			"dataEventRankingScoreList", Where("dataEventRankingScoreList", "masterWorldId", world), "dataItemList", List("dataItemList"), "dataRaid", player.GetValueOrDefault("dataRaid"));
	}

	/// <summary>
	/// A page of the world's "ranking" entries of the request's type, best score first: from
	/// offset, or around the player when isAroundMe is set; each score gets its rank.
	/// </summary>
	private object RankingList(Dictionary<string, object> request)
	{
		List<Dictionary<string, object>> ranked = Where("ranking", "masterWorldId", request["masterWorldId"]).Cast<Dictionary<string, object>>()
			.Where(x => Get(x, "rankingType") == Get(request, "rankingType")).OrderByDescending(x => Get(x, "score")).ToList();
		Func<Dictionary<string, object>, object> user = x => ((Dictionary<string, object>)x["dataUser"])["userId"];
		Func<Dictionary<string, object>, int, object> score = (x, i) => Map("userId", user(x), "masterWorldId", x["masterWorldId"], "rankingType", x["rankingType"], "score", x["score"], "rank", i + 1L);
		int own = ranked.FindIndex(x => Number(user(x)) == Get(player, "userId"));
		int limit = (int)Get(request, "limit");
		int offset = Get(request, "isAroundMe") != 0 && own >= 0 ? Math.Max(0, own - limit / 2) : (int)Get(request, "offset");
		List<Dictionary<string, object>> page = ranked.Skip(offset).Take(limit).ToList();
		Func<string, List<object>> part = key => page.Select(x => x.GetValueOrDefault(key)).ToList();
		return Map("dataEventRankingScore", own < 0 ? null : score(ranked[own], own), "dataUserList", part("dataUser"), "dataUserGameList", part("dataUserGame"),
			"dataEventRankingPartyList", part("dataEventRankingParty"), "dataEventRankingScoreList", page.Select((x, i) => score(x, offset + i)).ToList(), "dataUserEventList", part("dataUserEvent"));
	}

	/// <summary>Hands over the world's rewards not yet received ("dataEventRankingRewardList") and drops them.</summary>
	private object RankingReward(Dictionary<string, object> request)
	{
		object world = request["masterWorldId"];
		List<object> rewards = Where("dataEventRankingRewardList", "masterWorldId", world);
		List("dataEventRankingRewardList").RemoveAll(rewards.Contains);
		return Map("dataUserEvent", Find("dataUserEventList", "masterWorldId", world), "dataEventRankingRewardList", rewards,
			"dataEventRankingScoreList", Where("dataEventRankingScoreList", "masterWorldId", world), "dataRaidCount", player.GetValueOrDefault("dataRaidCount"));
	}

	/// <summary>Marks the boss as asking for help and records the request in "helpRequests".</summary>
	private object HelpRequest(Dictionary<string, object> request)
	{
		Dictionary<string, object> boss = Find("raidBosses", "dataRaidBossStatusId", request["dataRaidBossStatusId"]) ?? throw new LogicalError(NotFound);
		boss["isHelpRequest"] = 1L;
		List("helpRequests").Add(Map("dataRaidBossStatusId", boss["dataRaidBossStatusId"], "helpRequestType", Get(request, "helpRequestType")));
		return Map();
	}

	/// <summary>The player's "dataAdventureStateList" row of the adventure, added (state 0) when it is not there yet.</summary>
	private object AdventureStart(Dictionary<string, object> request)
	{
		Dictionary<string, object> state = Find("dataAdventureStateList", "masterAdventureId", request["masterAdventureId"]);
		if (state == null)
		{
			List("dataAdventureStateList").Add(state = Map("masterAdventureId", request["masterAdventureId"], "state", 0L));
		}
		return Map("dataAdventureState", state);
	}

	/// <summary>The event life when full.</summary>
	private const long EventLifeMax = 12;

	/// <summary>
	/// Fills the event life of the world's event ("dataUserEventList") for "eventLifeRecoverGem"
	/// gems of "balanceGem".
	/// </summary>
	private object EventLifeRecover(Dictionary<string, object> request)
	{
		Dictionary<string, object> game = EventLifeGame(request);
		Dictionary<string, object> balance = (Dictionary<string, object>)player.GetValueOrDefault("balanceGem") ?? Map();
		long cost = Get(player, "eventLifeRecoverGem");
		if (Get(balance, "totalGem") < cost)
		{
			throw new LogicalError(ShortOfCurrency);
		}
		balance["totalGem"] = Get(balance, "totalGem") - cost;
		game["eventLife"] = EventLifeMax;
		return Map("dataUserGame", game, "balanceGem", balance);
	}

	/// <summary>Fills the event life of the world's event for one recovery item (8000).</summary>
	private object EventLifeRecoverByItem(Dictionary<string, object> request)
	{
		Dictionary<string, object> game = EventLifeGame(request);
		Dictionary<string, object> item = Find("dataItemList", "masterItemId", 8000L);
		if (item == null || Get(item, "num") < 1)
		{
			throw new LogicalError(ShortOfCurrency);
		}
		item["num"] = Get(item, "num") - 1;
		game["eventLife"] = EventLifeMax;
		return Map("dataUserGame", game, "dataItemList", new List<object> { item });
	}

	/// <summary>The player ("dataUserGame") when the world's event is held, else the logical error.</summary>
	private Dictionary<string, object> EventLifeGame(Dictionary<string, object> request)
	{
		if (Find("dataUserEventList", "masterWorldId", request["masterWorldId"]) == null)
		{
			throw new LogicalError(EventNotHeld);
		}
		return (Dictionary<string, object>)player["dataUserGame"];
	}
}
