using NGUIComponents;
using System.Collections.Generic;

namespace MagicUIGroup
{
	/// <summary>
	/// The rows of the shop list dialog, in list order.
	/// </summary>
	public class MagicUIGroupIsDialogList : XIUIData
	{
		public List<MagicUIGroupIsDialogItem> itemList;
	}
}
