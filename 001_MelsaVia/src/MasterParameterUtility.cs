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

	private static int GetInt(string configKey)
	{
		return int.Parse(InvariablyStaticMonoBehaviour<MasterLoader>.Instance.CommonConfig.param.Find(x => x.configKey == configKey).configValue);
	}
}
