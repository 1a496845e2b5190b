/// <summary>
/// The battle start confirmation: the data of the chosen helper.
/// </summary>
public class UIBattleSelectConfirm
{
	public class HelperData
	{
		public int helperBonusItemId;
		public int helperBonusItemNum;
	}
}
