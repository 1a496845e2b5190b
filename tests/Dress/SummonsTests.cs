/*
 * Runs the summons flow, with SummonsFlow starting either at the summoned dress's detail, whose
 * return link leads to the reward state, or at the reward state itself. A reward id set on
 * SummonsState makes the reward state show its dialog and clear the id, then move to Done on OK.
 * Without an id it moves on at once.
 */
using Aries.Common;
using Magic;
using UnityEngine;
using Xunit;

namespace Tests.Dress
{
	public class SummonsTests : DressTest
	{
		/// <summary>
		/// Each test replaces START with the state SummonsFlow begins in.
		/// </summary>
		private const string Scene = """
			{ "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "Summons", "behaviours": [ "/Flow/Summons" ] } ] } } ],
			  "children": [ { "name": "Summons", "components": [ { "type": "SummonsState", "fields": { "_detailMasterDressId": 11 } } ], "children": [
			    { "name": "SummonsFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "startStateName": "START", "states": [
			        { "name": "DressDetail", "behaviours": [ "/Flow/Summons/SummonsFlow/DressDetail" ] },
			        { "name": "Reward", "behaviours": [ "/Flow/Summons/SummonsFlow/Reward" ] }, { "name": "Done" } ] } } ],
			      "children": [ { "name": "DressDetail", "components": [ { "type": "SummonsDressDetailState", "fields": { "_returnLink": "Reward" } } ] },
			        { "name": "Reward", "components": [ { "type": "ShowDialogReward2State", "fields": { "nextStateLink": "Done" } } ] } ] } ] } ] }
			""";

		[Fact]
		public void TheSummonedDressShowsItsDetailThenTheRewardDialogLeadsOn()
		{
			// Reward 500 gives 5 of item 3, named ジュエル, which the dialog lists.
			Table<MasterRewardItem>(new { masterRewardId = "500", masterItemId = 3, num = 5 });
			Table<MasterItem>(new { masterItemId = 3, itemName = "ジュエル", assetId = 30 });
			MemoryDataStore.Instance.SetModel(DressDetailCommonState.SaveDressDataInfoKey, new DressData(11));
			Load(Scene.Replace("START", "DressDetail"));
			var summons = GameObject.Find("Summons").GetComponent<SummonsState>();
			// The id is set on the live component after Load, and the Reward state runs only after
			// the detail's return is tapped.
			summons.masterRewardId = "500";
			Settle();

			// Level 1 adds nothing to dress 11's hp 300. With no note steps for this dress, 0 of
			// note 5's 3 steps are counted.
			Assert.Equal(("夏のドレス", "1", "300", "0", "3"), (Text("textDressName"), Text("textLv"), Text("textHp"), Text("textDress"), Text("textDressMax")));
			Assert.Same(GameObject.Find("UISummonsDressDetail(Clone)").GetComponent<UISummonsDressDetail>(), MagicViewManager.Instance.background);
			Tap("btnZoom");
			Assert.Equal(110, GameObject.Find("dressImage").transform.Find("baseImage").GetComponent<MagicUI.MagicUIImg>().assetId);
			BackKey();
			Assert.Null(GameObject.Find("UIDressZoom(Clone)"));

			Tap("btnReturn");
			Assert.Equal(("報酬をゲットしました！", "ジュエル", "5"), (Text("textTitle"), Text("itemName"), Text("itemNum")));
			Assert.Null(summons.masterRewardId);
			Tap("btnOk");
			Assert.Equal("Done", StateOf("SummonsFlow"));
			Assert.Null(GameObject.Find("UIDialogReward(Clone)"));
		}

		[Fact]
		public void WithoutARewardTheRewardStateGoesStraightOn()
		{
			Load(Scene.Replace("START", "Reward"));
			Assert.Equal("Done", StateOf("SummonsFlow"));
			Assert.Null(GameObject.Find("UIDialogReward(Clone)"));
		}
	}
}
