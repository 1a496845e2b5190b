/*
 * Fills a dress's info block from a DressInfo: each number and text label is copied straight
 * across, and the passive skill rows are rebuilt. Set destroys the grid's current rows and clones
 * passiveTemplate once per passive skill under the grid. It fills each clone's passiveName and
 * passiveInfo labels, then lays the grid out again. DressInfo and PassiveSkill are plain
 * serializable holders of the values to show.
 */
using System;
using System.Collections.Generic;
using NGUIComponents;
using UnityEngine;

namespace MagicUIGroup
{
	/// <summary>
	/// A dress's info block: level, name, stats, retypes, combo, note steps, spell, leader skill and
	/// one row per passive skill (a clone of passiveTemplate, with the labels passiveName and
	/// passiveInfo).
	/// </summary>
	public class MagicUIGroupDressInfoParentCommon : XIUIData
	{
		public XIUIText textLv;

		public XIUIText textLvMax;

		public XIUIText textDressName;

		public XIUIText textHp;

		public XIUIText textMp;

		public XIUIText textAtk;

		public XIUIText textDef;

		public XIUIText textRetype;

		public XIUIText textCombo;

		public XIUIText textDress;

		public XIUIText textDressMax;

		public XIUIText textSpellName;

		public XIUIText textSpellInfo;

		public XIUIText textLeaderName;

		public XIUIText textLeaderInfo;

		public UIGrid passiveGrid;

		public GameObject passiveTemplate;

		public void Set(DressInfo info)
		{
			textLv.Num = info.numLv;
			textLvMax.Num = info.numLvMax;
			textDressName.Text = info.textDressName;
			textHp.Num = info.numHp;
			textMp.Num = info.numMp;
			textAtk.Num = info.numAtk;
			textDef.Num = info.numDef;
			textRetype.Num = info.numRetype;
			textCombo.Num = info.numCombo;
			textDress.Num = info.numDress;
			textDressMax.Num = info.numDressMax;
			textSpellName.Text = info.textSpellName;
			textSpellInfo.Text = info.textSpellInfo;
			textLeaderName.Text = info.textLeaderName;
			textLeaderInfo.Text = info.textLeaderInfo;

			// Empties the grid of rows from an earlier call so they do not pile up; Unity carries
			// out Destroy at the end of the frame.
			foreach (Transform row in passiveGrid.transform)
			{
				Destroy(row.gameObject);
			}
			// A null passiveList leaves the grid with no rows.
			if (info.passiveList != null)
			{
				foreach (var passive in info.passiveList)
				{
					// Each clone is switched on whether or not the template is active, and its
					// labels are found by the child names passiveName and passiveInfo.
					GameObject row = Instantiate(passiveTemplate, passiveGrid.transform);
					row.SetActive(true);
					row.transform.Find("passiveName").GetComponent<XIUIText>().Text = passive.passiveName;
					row.transform.Find("passiveInfo").GetComponent<XIUIText>().Text = passive.passiveInfo;
				}
			}
			// Lays out the rows just added, in the grid's order.
			passiveGrid.Reposition();
		}

		[Serializable]
		public class DressInfo
		{
			public int numLv;
			public int numLvMax;
			public string textDressName;
			public int numHp;
			public int numMp;
			public int numAtk;
			public int numDef;
			public int numRetype;
			public int numCombo;
			public int numDress;
			public int numDressMax;
			public string textSpellName;
			public string textSpellInfo;
			public string textLeaderName;
			public string textLeaderInfo;
			public List<PassiveSkill> passiveList;
		}

		[Serializable]
		public class PassiveSkill
		{
			public string passiveName;
			public string passiveInfo;
		}
	}
}
