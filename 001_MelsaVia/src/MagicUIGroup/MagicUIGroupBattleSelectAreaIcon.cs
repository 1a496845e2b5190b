using MagicUI;
using NGUIComponents;
using UnityEngine;

namespace MagicUIGroup
{
	/// <summary>
	/// An area icon of the battle-select world: image, name, new mark, clear limit and time limit.
	/// </summary>
	public class MagicUIGroupBattleSelectAreaIcon : XIUIData
	{
		public int index;

		public MagicUIImg imgBattleSelectAreaIcon;

		public XIUIText textArea;

		public GameObject iconNew;

		public GameObject limitClearContainer;

		public XIUIText textLimitClearNum;

		public XIUIVisible limitTimeOver;

		public XIUIVisible limitTimeContainer;

		public XIUIVisible iconLimitedMission;

		public XIUIText textLimitTimeNum;

		public XIUIText textLimitTimeUnit;
	}
}
