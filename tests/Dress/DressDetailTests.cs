/*
 * Checks the read-only dress detail flow: the DressData put in MemoryDataStore under
 * DressDetailCommonState.SaveDressDataInfoKey before Load is the dress shown, with the buttons
 * that change a dress hidden. Its zoom view can swap to the evolved dress's image, closes on the
 * back key, and the return link leaves the whole detail.
 */
using Aries.Common;
using Magic;
using MagicUI;
using UnityEngine;
using Xunit;

namespace Tests.Dress
{
	public class DressDetailTests : DressTest
	{
		[Fact]
		public void TheReadOnlyDetailShowsTheStoredDressZoomsToItsEvolvedLookAndGoesBack()
		{
			MemoryDataStore.Instance.SetModel(DressDetailCommonState.SaveDressDataInfoKey, new DressData(new DataDress { masterDressId = 10, dressLevel = 3 }));
			Load("""
				{ "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "Detail", "behaviours": [ "/Flow/Detail" ] }, { "name": "Back" } ] } } ],
				  "children": [ { "name": "Detail", "components": [ { "type": "DressDetailCommonState", "fields": { "_returnStateLink": "Back", "showDressAfterEvolve": true, "cautionArousal": true } } ], "children": [
				    { "name": "DetailFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [ { "name": "Top", "behaviours": [ "/Flow/Detail/DetailFlow/Top" ] } ] } } ],
				      "children": [ { "name": "Top", "components": [ { "type": "DressDetailCommonTopState" } ] } ] } ] } ] }
				""");

			// HP 120 is dress 10's hp 100 plus the addHp 20 of level 3's row; the level-2 row's 10
			// is not added on top.
			Assert.Equal(("3", "120", "春のドレス", "スターライト", "応援"), (Text("textLv"), Text("textHp"), Text("textDressName"), Text("textSpellName"), Text("textLeaderName")));
			Assert.False(Shown("btnEnhancement") || Shown("btnRetype") || Shown("btnEvolve") || Shown("btnNote"));

			Tap("btnZoom");
			Assert.True(Shown("caution"));
			Tap("btnChange");
			// 110 is the dressAssetId of dress 11, the dress that DressTest's evolve row turns 10
			// into.
			Assert.Equal(110, GameObject.Find("dressImageSecond").transform.Find("baseImage").GetComponent<MagicUIImg>().assetId);
			BackKey();
			Assert.Null(GameObject.Find("UIDressZoom(Clone)"));

			// Left with the zoom open: the back key no longer reaches the removed zoom.
			Tap("btnZoom");
			Tap("btnReturn");
			Assert.Equal("Back", StateOf("Flow"));
			Assert.Null(GameObject.Find("UIDressMenu(Clone)"));
			Assert.Null(GameObject.Find("UIDressZoom(Clone)"));
			BackKey();
		}
	}
}
