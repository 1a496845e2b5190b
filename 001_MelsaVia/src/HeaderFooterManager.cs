/// <summary>
/// State of the header and footer menus: shown or hidden, their buttons working or locked.
/// </summary>
public class HeaderFooterManager
{
	public bool isShown = true;
	public bool isActionsEnabled = true;
	public bool isFooterLocked;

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

	public void SetFooterLocked(bool isLocked)
	{
		isFooterLocked = isLocked;
	}
}
