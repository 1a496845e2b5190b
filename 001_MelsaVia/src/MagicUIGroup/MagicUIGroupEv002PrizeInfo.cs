/*
 * Holds the icon, three text widgets, two visibility toggles and an integer objectId for one prize
 * entry; no code here reads or sets them.
 */
using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002PrizeInfo : XIUIData
	{
		public MagicUIImg icon;

		public XIUIText textNum;

		public XIUIText textTitle;

		public XIUIText textInfo;

		public XIUIVisible stamp;

		public XIUIVisible btnInfo;

		public int objectId;
	}
}
