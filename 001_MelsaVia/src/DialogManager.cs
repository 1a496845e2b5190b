using System;

/// <summary>
/// System dialogs: UIDialogClose views on their own layer above the others.
/// </summary>
public class DialogManager
{
	private const string LayerName = "SystemDialog";
	private const int LayerDepth = 3000;

	/// <summary>
	/// Shows a dialog with one OK button; onClose runs when the player closes it. isError marks it
	/// as an error.
	/// </summary>
	public void ShowWarning(string title, string message, bool isError, Action onClose = null, UIDialogClose.Se se = UIDialogClose.Se.Close)
	{
		MagicViewManager.Instance.CreateLayerInfo(LayerName, LayerDepth);
		UIDialogClose dialog = MagicViewManager.Instance.AddView<UIDialogClose>(LayerName);
		dialog.Initialize(title, message, isError, onClose, se);
	}

	public void ShowError(string title, string message, Action onClose)
	{
		ShowWarning(title, message, true, onClose);
	}

	public void ShowNotification(string title, string message, Action onClose, UIDialogClose.Se se)
	{
		ShowWarning(title, message, false, onClose, se);
	}

	public bool IsDialogShown()
	{
		return MagicViewManager.Instance.GetComponentsInChildren<UIDialogClose>().Length > 0;
	}
}
