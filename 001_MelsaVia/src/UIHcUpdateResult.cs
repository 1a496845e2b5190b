using System;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// The result of updating the らら石 balance: a text per result and the balance, with a close button.
/// </summary>
public class UIHcUpdateResult : UIClassBase
{
	/// <summary>
	/// Indexed by the result (0 error, 2 succeeded).
	/// </summary>
	[SerializeField] private string[] resultTexts;
	[SerializeField] public XIUIText textResult;
	[SerializeField] public XIUIText textMyHc;

	private Action actClose;

	public void Initialize(int result, int numMyHc, Action actClose)
	{
		this.actClose = actClose;
		textResult.Text = resultTexts[result];
		textMyHc.Num = numMyHc;
	}

	public void OnBtnClose()
	{
		if (actClose != null)
		{
			actClose();
		}
	}
}
