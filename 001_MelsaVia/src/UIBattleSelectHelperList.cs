/// <summary>
/// The helper list of the battle select screen: the data of a row.
/// </summary>
public class UIBattleSelectHelperList
{
	public class FriendData
	{
		public int helperBonusItemId;
		public int helperBonusItemNum;
	}
}
