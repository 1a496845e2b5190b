using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// A world of the battle-select carousel: its image, event period and limited-mission timer.
	/// </summary>
	public class MagicUIGroupBattleSelectWorldImg : XIUIData
	{
		public int index;

		public MagicUIImg img;

		public XIUIText textEventPeriod;

		public UIBattleSelectWorld.BattleType battleType;

		public XIUIVisible limitedMission;

		public XIUIText textLimitTimeNum;

		public XIUIText textLimitTimeUnit;
	}
}
