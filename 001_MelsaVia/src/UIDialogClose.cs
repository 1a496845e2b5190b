using System;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// System dialog with a title, a message and one OK button (btnOk), which closes it and runs
/// onClose.
/// </summary>
public class UIDialogClose : UIClassBase
{
	/// <summary>
	/// The sound effect played on close.
	/// </summary>
	public enum Se
	{
		Close,
		None,
	}

	[SerializeField] private XIUIText textTitle;
	[SerializeField] private XIUIText textMessage;
	[SerializeField] private XIUIVisible errorMark;

	private Action onClose;
	private Se se;

	public void Initialize(string title, string message, bool isError, Action onClose, Se se)
	{
		textTitle.Text = title;
		textMessage.Text = message;
		errorMark.IsVisible = isError;
		this.onClose = onClose;
		this.se = se;
	}

	public void OnBtnOk()
	{
		if (se != Se.None)
		{
			CriComponent.SoundManager.Play(CriComponent.SoundType.SE, se.ToString());
		}
		gameObject.SetActive(false);
		Remove();
		if (onClose != null)
		{
			onClose();
		}
	}
}
