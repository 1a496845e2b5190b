/// <summary>
/// State of the header and footer menus: shown or hidden, their buttons working or locked.
/// </summary>
public class HeaderFooterManager
{
	public bool isShown = true;
	public bool isActionsEnabled = true;
	public bool isFooterLocked;
	public GameRoot.MenuArborState menuState;

	public void DisableActions()
	{
		isActionsEnabled = false;
	}

	public void EnableActions()
	{
		isActionsEnabled = true;
	}

	public void hideAll()
	{
		isShown = false;
	}

	/// <summary>
	/// Shows the menus as they are for the screen menuState.
	/// </summary>
	public void showAll(GameRoot.MenuArborState menuState)
	{
		isShown = true;
		this.menuState = menuState;
	}

	public void SetFooterLocked(bool isLocked)
	{
		isFooterLocked = isLocked;
	}
}
