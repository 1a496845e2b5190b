/*
 * Pairs a UIEv002RaidList.MenuSelect value with a frame button, its normal and pressed labels, and
 * matching normal and pressed badge texts.
 */
using NGUIComponents;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002RaidListMenu : XIUIData
	{
		public UIEv002RaidList.MenuSelect menuSelect;

		public XIUIFrameButton frameButton;

		public XIUIText textMenuNormal;

		public XIUIText textMenuPressed;

		public XIUIText textBadgeNormal;

		public XIUIText textBadgePressed;
	}
}
