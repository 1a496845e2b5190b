using LANVETIALib;

/// <summary>
/// Game parameters, read from the common config master table by their names.
/// </summary>
public static class MasterParameterUtility
{
	/// <summary>
	/// Gems a player pays to continue a lost battle.
	/// </summary>
	public static int continueBattleGem
	{
		get { return GetInt("continueBattleGem"); }
	}

	/// <summary>
	/// Gems a player pays to recover the event life in full.
	/// </summary>
	public static int eventLifeRecoverGem
	{
		get { return GetInt("eventLifeRecoverGem"); }
	}

	private static int GetInt(string configKey)
	{
		return int.Parse(InvariablyStaticMonoBehaviour<MasterLoader>.Instance.CommonConfig.param.Find(x => x.configKey == configKey).configValue);
	}
}
