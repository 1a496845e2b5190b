/*
 * Groups a rank label, a grid and a widget with a list of MagicUIGroupEv002PrizeInfo entries,
 * storing fields only.
 */
using NGUIComponents;
using System.Collections.Generic;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002PrizeRank : XIUIData
	{
		public XIUIText textRank;

		public UIGrid grid;

		public UIWidget rankWidget;

		public List<MagicUIGroupEv002PrizeInfo> prizeInfoList;
	}
}
