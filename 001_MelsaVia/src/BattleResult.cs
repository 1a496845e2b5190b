using System;

/// <summary>
/// The outcome of a battle as the battle select flow reads it.
/// </summary>
[Serializable]
public class BattleResult
{
	/// <summary>
	/// Battles fought in a row before this one; 0 for a single battle.
	/// </summary>
	public int continueCount;
	public MasterDefine.BattleResultType resultType;
	public MasterDefine.MasterWorld.EventType eventType;
	public int dressAssetId;
	public int battleCharacterAssetId;
	public int battleId;
}
