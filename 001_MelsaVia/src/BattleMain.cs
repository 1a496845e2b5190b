using System;
using UnityEngine;

/// <summary>
/// The battle scene's root: the player, the HUD, the pop-up layer, the gems for continuing, and
/// the end of the battle.
/// </summary>
public class BattleMain : LANVETIALib.StaticMonoBehaviour<BattleMain>
{
	public enum BattleResultType
	{
		Clear,
	}

	/// <summary>
	/// The HUD; hidden while a visible lock is held.
	/// </summary>
	public class HudInput
	{
		private int visibleLockCount;

		public bool isHudVisible
		{
			get { return visibleLockCount == 0; }
		}

		public LockObject CreateHudVisibleLock()
		{
			visibleLockCount++;
			return new LockObject(() => visibleLockCount--);
		}
	}

	/// <summary>
	/// Where the battle's pop-up views go.
	/// </summary>
	[Serializable]
	public class Popup
	{
		public string layerName;
	}

	public readonly HudInput hudInput = new HudInput();
	public Popup popup;
	public PlayerControl player;
	public int totalGem;
	[SerializeField] private string bgmFinish;

	/// <summary>
	/// Raised when the battle ends, with its result.
	/// </summary>
	public event Action<BattleResultType> endBattle;

	public void PlayBgmFinish()
	{
		CriComponent.SoundManager.Play(CriComponent.SoundType.BGM, bgmFinish, true);
	}

	public void RiseEndBattle(BattleResultType resultType)
	{
		if (endBattle != null)
		{
			endBattle(resultType);
		}
	}
}
