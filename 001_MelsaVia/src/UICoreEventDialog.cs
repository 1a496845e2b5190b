using System;
using System.Collections.Generic;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// Dialog listing a quest's event information, one row (a clone of infoTemplate) per entry;
/// btnClose runs the close action.
/// </summary>
public class UICoreEventDialog : UIClassBase
{
	/// <summary>
	/// One line of the information.
	/// </summary>
	[Serializable]
	public class InfoDataSet
	{
		public string text;
	}

	[SerializeField] private UIGrid infoGrid;
	[SerializeField] private XIUIText infoTemplate;

	private Action actClose;

	public void Initialize(List<InfoDataSet> infoDataSetList, Action actClose)
	{
		this.actClose = actClose;
		foreach (InfoDataSet info in infoDataSetList)
		{
			XIUIText row = Instantiate(infoTemplate, infoGrid.transform);
			row.gameObject.SetActive(true);
			row.Text = info.text;
		}
		infoGrid.Reposition();
	}

	public void OnBtnClose()
	{
		if (actClose != null)
		{
			actClose();
		}
	}
}
