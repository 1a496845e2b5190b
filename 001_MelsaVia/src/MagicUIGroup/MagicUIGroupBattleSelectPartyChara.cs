using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// A character's thumbnail with its rarity, attribute and type icons and level.
	/// </summary>
	public class MagicUIGroupBattleSelectPartyChara : XIUIData
	{
		public MagicUIImg charaThumb;

		public MagicUIImg imgMdRare;

		public MagicUIImg imgMdAtt;

		public MagicUIImg imgMdType2;

		public XIUIText levelText;
	}
}
