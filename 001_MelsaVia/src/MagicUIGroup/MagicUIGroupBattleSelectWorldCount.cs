using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// A count row of the ranking event panel: menu label, count, the extra label and the frame.
	/// </summary>
	public class MagicUIGroupBattleSelectWorldCount : XIUIData
	{
		public XIUIText textMenu;

		public XIUIText textCount;

		public XIUIVisible labelAnother;

		public XIUIFrame frameBase;
	}
}
