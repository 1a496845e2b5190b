using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// The item shown in the one-item confirmation dialog.
	/// </summary>
	public class MagicUIGroupHcDialogItem : XIUIData
	{
		public MagicUIImg icon;

		public UISprite tagBase;

		public XIUIText textTag;

		public XIUIText textName;

		public XIUIText textNum;

		public XIUIText textPrice;

		public XIUIText textGain;

		public XIUIText textLeft;

		public XIUIText textLimit;

		public XIUIVisible limitBase;
	}
}
