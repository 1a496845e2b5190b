/*
 * Opens the world-select prefab and starts it with two worlds, two area icons and callbacks that
 * record each tap. The world callback also swaps the area icons for a single "山". The test checks
 * that taps and centering during the start tween do nothing. After the tween, a tab tap, a world
 * change and an area tap each reach their callback once. Last, it checks the order and positions
 * of the raid icons.
 */
using System.Collections.Generic;
using Tests.Views;
using UnityEngine;
using Xunit;

namespace Tests.Quest
{
	public class WorldSelectViewTests : ViewTest
	{
		[Fact]
		public void Taps_reach_their_callbacks_after_the_start_tween_and_raid_icons_line_up()
		{
			Open("""[ { "prefab": "UI_UIBattleSelectWorld" } ]""");
			var view = GameObject.Find("UIBattleSelectWorld").GetComponent<UIBattleSelectWorld>();
			var calls = new List<string>();
			var worlds = new List<UIBattleSelectWorld.WorldData> { new UIBattleSelectWorld.WorldData { textTitle = "第一章" },
				new UIBattleSelectWorld.WorldData { textTitle = "レイド", battleType = UIBattleSelectWorld.BattleType.RaidEvent, limitTimeNum = 3, limitTimeUnit = "日", flagFinished = false } };
			var areas = new List<UIBattleSelectWorld.AreaIconData> { new UIBattleSelectWorld.AreaIconData { textArea = "森" }, new UIBattleSelectWorld.AreaIconData { textArea = "湖", iconNewVisible = true } };
			// The world callback replaces the area icons, so the area tap further down hits the
			// new "山" icon.
			view.Initialize(2, 0, worlds, 0, areas, 1, "", t => calls.Add("tab " + t), (t, w) => { calls.Add("world " + t + " " + w); view.UpdateAreaIcons(new List<UIBattleSelectWorld.AreaIconData> { new UIBattleSelectWorld.AreaIconData { textArea = "山" } }); }, (t, w, a) => calls.Add("area " + t + " " + w + " " + a), () => calls.Add("back"));
			// settle: false taps while the start tween runs. Neither this tap nor the next
			// CenterOn is recorded, and the subtitle stays on the first world.
			Tap("tab1", settle: false);
			view.selectWorldContainer.CenterOn(1);
			Assert.True(GameObject.Find("touchDisablePanel"));
			Settle();
			Assert.True(view.GetInitializeCompleted());
			Assert.Null(GameObject.Find("tab2"));
			Assert.Contains("UIBattleSelectWorld/content/selectAreaContainer/selectAreaTweenContainer/areaGrid/areaIconPrefab(Clone)/textArea: 湖", Screen);
			Assert.Contains("UIBattleSelectWorld/textSubTitle: 第一章", Screen);

			Tap("tab1");
			view.selectWorldContainer.CenterOn(1);
			Settle();
			Assert.Contains("UIBattleSelectWorld/content/selectAreaContainer/selectAreaTweenContainer/areaGrid/areaIconPrefab(Clone)/textArea: 山", Screen);
			Tap("areaIconPrefab(Clone)");
			// Only the taps made after Settle reach the callbacks. The area index 0 is the
			// replacement icon.
			Assert.Equal(new[] { "tab 1", "world 1 1", "area 1 1 0" }, calls);
			Assert.Contains("UIBattleSelectWorld/textSubTitle: レイド", Screen);

			view.SetRaidStatus(5, true, false);
			view.SetRaidInfo();
			// Lists the raid icons under raidInfo in child order, after SetRaidStatus and
			// SetRaidInfo.
			Assert.Equal(new[] { "emergency", "rare", "normal" }, System.Array.ConvertAll(GameObject.Find("raidInfo").GetComponentsInChildren<NGUIComponents.XIUIVisible>(), x => x.name));
			// The x positions of rare and normal after SetRaidInfo places them.
			Assert.Equal((40f, 70f), (GameObject.Find("rare").transform.localPosition.x, GameObject.Find("normal").transform.localPosition.x));
		}
	}
}
