using LANVETIALib;

/// <summary>
/// The game's state across scenes: the adventure the ADV scene is to play, the battle and raid
/// boss chosen, and the raid list's tab to show again.
/// </summary>
public class GameRoot : StaticMonoBehaviour<GameRoot>
{
	/// <summary>
	/// The screen the header and footer menus are shown for.
	/// </summary>
	public enum MenuArborState
	{
		RaidList,
	}

	public int masterAdventureId;

	public int masterBattleId;

	public int dataRaidListID;

	public ulong dataRaidBossStatusId;

	public int dataRaidBossHelpFirstFlag;
}
