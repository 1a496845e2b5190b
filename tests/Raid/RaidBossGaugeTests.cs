/*
 * Builds a raid boss gauge from JSON, with five 300-wide circle-gauge bars, each with a sprite
 * border of 5, and an attribute icon. It then drives the gauge through Initialize, a drop in
 * HpGaugeValue, frames of animation, reuse with an attribute, and Hide. The front bar and its
 * shadow are read as UISprite widths.
 */
using MagicUIGroup;
using UnityEngine;
using Xunit;

namespace Tests.Raid
{
	public class RaidBossGaugeTests : EngineTest
	{
		[Fact]
		public void Job5_the_boss_gauge_takes_damage_bar_by_bar_with_its_shadow_trailing()
		{
			// Each bar is 300 wide with a left border of 5. The width of 155 checked below is
			// worked out from these two values.
			string bar(string name) => $$"""{ "name": "{{name}}", "components": [ { "type": "XIUICircleGauge" }, { "type": "UISprite", "fields": { "width": 300, "atlasSprite": { "borderLeft": 5 } } } ] }""";
			GameObject go = Prefab.Load($$"""
				[ { "name": "Gauge", "components": [ { "type": "UIWidget" }, { "type": "MagicUIGroupBattleRaidBossGauge", "fields": { "container": "/Gauge", "gaugeInit": "/Gauge/gaugeInit",
				    "hpBarGauge": "/Gauge/hpBarGauge", "hpBarGaugeShadow": "/Gauge/hpBarGaugeShadow", "hpBarGaugeNext": "/Gauge/hpBarGaugeNext", "hpBarGaugeNextShadow": "/Gauge/hpBarGaugeNextShadow", "imgMdAtt": "/Gauge/att/imgMdAtt",
				    "startColor": { "r": 1, "g": 0, "b": 0, "a": 1 }, "endColor": { "r": 0, "g": 0, "b": 1, "a": 1 } } } ],
				  "children": [ {{bar("gaugeInit")}}, {{bar("hpBarGauge")}}, {{bar("hpBarGaugeShadow")}}, {{bar("hpBarGaugeNext")}}, {{bar("hpBarGaugeNextShadow")}},
				    { "name": "att", "children": [ { "name": "imgMdAtt", "components": [ { "type": "MagicUIImg" } ] } ] } ] } ]
				""")[0];
			Host.Activate(go);
			MagicUIGroupBattleRaidBossGauge gauge = go.GetComponent<MagicUIGroupBattleRaidBossGauge>();
			// BattleAttribute.None hides the attribute icon's parent "att".
			gauge.Initialize("大型ノイズ", 30, 3000, 3000, BattleAttribute.None);
			Assert.Equal("3000/3000", gauge.hpText.Text);
			Assert.Equal("30", gauge.levelText.Text);
			Assert.False(GameObject.Find("att"));

			// Setting the gauge to 0.5 updates the text to 1500 of 3000 at once.
			gauge.HpGaugeValue = 0.5f;
			Assert.Equal("1500/3000", gauge.hpText.Text);
			UISprite front = gauge.hpBarGauge.Target, shadow = gauge.hpBarGaugeShadow.Target;
			// The shadow is still at full width right after the hit. It catches up over the 30
			// frames that follow.
			Assert.Equal(300, shadow.width);
			Host.Run(30);
			// The third bar has run out; the second, now in front, is half full: 5 + 5 + 290 / 2.
			Assert.Equal(155, front.width);
			Assert.Equal(155, shadow.width);

			// Reused for a boss with an attribute: its icon shows again.
			gauge.Initialize("ノイズ", 10, 100, 100, BattleAttribute.Fire);
			Assert.True(GameObject.Find("att"));

			// Hide deactivates the whole gauge object.
			gauge.Hide();
			Assert.False(go.activeSelf);
		}
	}
}
