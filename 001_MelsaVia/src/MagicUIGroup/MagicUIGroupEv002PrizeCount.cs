/*
 * Holds the menu text, count text and base frame of one prize count entry, with no logic of its
 * own.
 */
using NGUIComponents;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002PrizeCount : XIUIData
	{
		public XIUIText textMenu;

		public XIUIText textCount;

		public XIUIFrame frameBase;
	}
}
