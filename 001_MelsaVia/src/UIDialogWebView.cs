using System;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// A web page dialog. Here it shows the page's title and address; it loads nothing.
/// </summary>
public class UIDialogWebView : UIClassBase
{
	[SerializeField] public XIUIText textTitle;
	[SerializeField] public XIUIText textUrl;
	/// <summary>
	/// The frame around a page that is not full screen.
	/// </summary>
	[SerializeField] public XIUIVisible frame;
	[SerializeField] public XIUITweenAnimator startAnimation;

	private Action onCloseDialog;

	public void Initialize(string title, bool isFullScreen, Action<string> onPageStarted, Action onCloseDialog, string url, string postData)
	{
		this.onCloseDialog = onCloseDialog;
		textTitle.Text = title;
		textUrl.Text = url;
		frame.IsVisible = !isFullScreen;
	}

	public void StartAnimation()
	{
		startAnimation.enabled = true;
	}

	public void OnBtnClose()
	{
		if (onCloseDialog != null)
		{
			onCloseDialog();
		}
	}
}
