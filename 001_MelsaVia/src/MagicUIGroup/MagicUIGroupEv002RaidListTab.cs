/*
 * Holds a tab's visibility toggle, button, label, normal and selected frames, and an integer
 * numTabList, with no logic of its own.
 */
using NGUIComponents;

namespace MagicUIGroup
{
	public class MagicUIGroupEv002RaidListTab : XIUIData
	{
		public XIUIVisible tabVisible;

		public XIUIFrameButton frameButton;

		public XIUIText textTab;

		public XIUIFrame frameNormal;

		public XIUIFrame frameSelected;

		public int numTabList;
	}
}
