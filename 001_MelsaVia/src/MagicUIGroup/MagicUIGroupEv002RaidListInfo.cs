/*
 * Holds the widgets, collider, numList and two timestamps for one raid list entry; the class only
 * stores these references and values, and no code here fills or reads them.
 */
using NGUIComponents;
using UnityEngine;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002RaidListInfo : XIUIData
	{
		public MagicUIGroupBattleSelectPartyChara chara;

		public XIUIText textBossName;

		public XIUIText textBossLevel;

		public XIUIText textBossHP;

		public XIUIText textRemainingTime;

		public XIUIText textEncountersName;

		public XIUIText textNumParticipants;

		public XIUIVisible strongBase;

		public XIUIVisible rareBase;

		public XIUIVisible strongFrame;

		public XIUIVisible rareFrame;

		public UISprite hpGauge;

		public UISprite defeatedStamp;

		public Collider collider;

		public int numList;

		/// <summary>
		/// Both timestamps are DateTime structs, so each instance keeps its own values, which start
		/// at DateTime.MinValue until assigned.
		/// </summary>
		public System.DateTime ctime;

		public System.DateTime escapeTime;
	}
}
