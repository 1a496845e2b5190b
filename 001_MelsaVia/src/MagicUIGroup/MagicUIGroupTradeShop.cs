using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// One trade shop banner with its remaining time; listId and groupId identify the shop.
	/// </summary>
	public class MagicUIGroupTradeShop : XIUIData
	{
		public MagicUIImg banner;

		public MagicUICentering limit;

		public XIUIText limitTimeNum;

		public XIUIText limitTimeUnit;

		public int listId;

		public int groupId;
	}
}
