using NGUIComponents;
using System.Collections.Generic;

namespace MagicUIGroup
{
	/// <summary>
	/// The trade shop banners on the list screen.
	/// </summary>
	public class MagicUIGroupTradeShopList : XIUIData
	{
		public List<MagicUIGroupTradeShop> tradeShopList;
	}
}
