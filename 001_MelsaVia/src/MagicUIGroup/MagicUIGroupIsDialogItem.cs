/*
 * Holds the view parts of one shop list dialog row: two images, the text labels, the tag's sprite
 * and the limit's visibility toggle.
 */
using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// One row of the shop list dialog.
	/// </summary>
	public class MagicUIGroupIsDialogItem : XIUIData
	{
		public MagicUIImg icon;

		public MagicUIImg useItem;

		public XIUIText textUseItem;

		public XIUIText textBtn;

		public XIUIText textTag;

		public XIUIText textName;

		public XIUIText textPrice;

		public XIUIText textGain;

		public XIUIText textLimit;

		public UISprite tagBase;

		public XIUIVisible limitBase;
	}
}
