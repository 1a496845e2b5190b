using System.Collections.Generic;
using System.Linq;
using Arbor;
using Magic;
using Tests.Server;
using UnityEngine;
using Xunit;

namespace Tests.Quest
{
	public class FollowOfferTests : ServerTest
	{
		/// <summary>The battle (holding the helper), a state of its flow, the result, and the result's follow offer.</summary>
		const string Scene = """
			[ { "name": "GameUIRoot", "components": [ { "type": "MagicViewManager" } ] },
			  { "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "Game", "behaviours": [ "/Flow/Game" ] } ] } } ],
			    "children": [ { "name": "Game", "components": [ { "type": "BattleGameState" } ], "children": [
			      { "name": "GameFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [ { "name": "End", "behaviours": [ "/Flow/Game/GameFlow/End" ] } ] } } ],
			        "children": [ { "name": "End", "components": [ { "type": "MagicStateBehaviour" } ], "children": [
			          { "name": "EndFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [ { "name": "Result", "behaviours": [ "/Flow/Game/GameFlow/End/EndFlow/Result" ] } ] } } ],
			            "children": [ { "name": "Result", "components": [ { "type": "BattleGameResultState", "fields": { "viewObjectName": "popup", "exp": 120 } } ], "children": [
			              { "name": "ResultFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
			                  { "name": "FriendDialog", "behaviours": [ "/Flow/Game/GameFlow/End/EndFlow/Result/ResultFlow/FriendDialog" ] }, { "name": "Next" } ] } } ],
			                "children": [ { "name": "FriendDialog", "components": [ { "type": "BattleGameResultFriendDialogState", "fields": { "nextState": "Next" } } ] } ] } ] } ] } ] } ] } ] } ] } ]
			""";

		/// <summary>
		/// Gives null while ResultFlow has no current state.
		/// </summary>
		string ResultState { get { return GameObject.Find("ResultFlow").GetComponent<ArborFSM>().currentState?.name; } }

		void Offer(string openUserId, DataFollow follow)
		{
			StartServer("""{"openUserId":"me","friends":[],"dataQuestHelperListRecommend":[{"userId":5,"openUserId":"u5","userName":"ミサキ"}]}""");
			foreach (var go in Prefab.Load(Scene)) Host.Activate(go);
			// Set after activation and before the next frame, so the result flow finds the helper
			// when it reaches the friend dialog.
			GameObject.Find("Game").GetComponent<BattleGameState>().selectedHelperUserData = new UserData
			{
				dataUser = new DataUser { openUserId = openUserId, userName = "ミサキ" },
				dataUserGame = new DataUserGame { tunerRank = 40, lastLoginTime = Magic.Time.GetCurrentTime().AddHours(-2.5) },
				dataFollow = follow,
				partyData = new PartyData { dressData = new DressData { masterDress = new MasterDress.Param(), masterCharacter = new MasterCharacter.Param(), dataDress = new DataDress { dressLevel = 60 } } },
			};
			Host.Step();
		}

		[Theory]
		[InlineData("btnYes", "u5", 1, null)]
		[InlineData("btnYes", "me", 0, "自分自身はフォローできません")]
		[InlineData("btnNo", "u5", 0, null)]
		public void The_offer_shows_the_helper_each_answer_moves_on_and_a_follow_lists_the_helper_as_followed(string button, string openUserId, int follows, string warning)
		{
			Offer(openUserId, null);
			// Waits until the buttons exist and the touch-blocking panel is gone, so the click
			// below is accepted.
			Wait(() => GameObject.Find("btnYes") && !GameObject.Find("touchDisablePanel"));
			List<string> screen = UILabel.ScreenLines();
			Assert.Contains(screen, line => line.EndsWith("/textPlayerName: ミサキ"));
			Assert.Contains(screen, line => line.EndsWith("/textLoginTime: 2時間前"));

			GameObject.Find(button).SendMessage("OnClick");
			if (warning != null)
			{
				// While the warning is open, the flow stays on FriendDialog. It moves on only
				// after btnOk is clicked.
				Wait(() => MagicViewManager.Instance.dialogManager.IsDialogShown());
				Assert.Contains(UILabel.ScreenLines(), line => line.EndsWith("/textMessage: " + warning));
				Assert.Equal("FriendDialog", ResultState);
				GameObject.Find("btnOk").SendMessage("OnClick");
			}
			Wait(() => ResultState == "Next");
			Host.Step();
			// After Next, the friend request view is gone and no loading icon is left.
			Assert.Null(Object.FindObjectOfType<UIFriendRequest>());
			Assert.Empty(MagicViewManager.Instance.loadingManager.icons);
			Run(new QuestPrepareShortTask(new QuestPrepareShortRequest(9), null));
			// The counts always sum to 1: a follow moves the helper from the recommended list to
			// the follow list.
			Assert.Equal((follows, 1 - follows), (Store.GetModel<DataFollow[]>().Length, Store.GetModel<DataUserRecommend[]>().Length));
			Run(new FriendUserListTask(new FriendUserListRequest(0), null));
			Assert.Equal(follows == 1 ? "ミサキ" : null, Store.GetModel<DataUserFollow[]>().SingleOrDefault()?.userName);
			// The result view underneath still shows the exp of 120 set in the scene.
			Wait(() => UILabel.ScreenLines().Contains("Flow/Game/GameFlow/End/EndFlow/Result/labelExp: 120"));
		}

		[Fact]
		public void A_followed_helper_moves_on_at_once()
		{
			// status 1 marks the helper as followed. The flow reaches Next during Offer's single
			// frame, with no dialog.
			Offer("u5", new DataFollow { status = 1 });
			Assert.Equal("Next", ResultState);
			Host.Step();
			Assert.Null(Object.FindObjectOfType<UIFriendRequest>());
		}
	}
}
