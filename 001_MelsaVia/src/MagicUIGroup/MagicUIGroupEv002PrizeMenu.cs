/*
 * Pairs a UIEv002Prize.MenuSelect value with a frame button and the labels for its normal and
 * pressed states.
 */
using NGUIComponents;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002PrizeMenu : XIUIData
	{
		public UIEv002Prize.MenuSelect menuSelect;

		public XIUIFrameButton frameButton;

		public XIUIText textMenuNormal;

		public XIUIText textMenuPressed;
	}
}
