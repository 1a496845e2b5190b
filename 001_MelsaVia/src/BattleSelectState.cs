using System;

/// <summary>
/// The battle select screen, as a state nested in the quest select state of the chosen world; its
/// nested states start battles and show their results.
/// </summary>
public class BattleSelectState : GenericMagicStateBehaviour<BattleSelectQuestTopState>
{
	private Action onLoaded;

	/// <summary>
	/// Loads the common views again; onLoaded runs once they are loaded.
	/// </summary>
	public void LoadCommon(Action onLoaded)
	{
		this.onLoaded = onLoaded;
		module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);
	}

	public override void OnCommonLoaded()
	{
		if (onLoaded != null)
		{
			Action action = onLoaded;
			onLoaded = null;
			action();
		}
	}
}
