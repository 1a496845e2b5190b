using System;
using System.Collections.Generic;
using UnityEngine;
using NGUIComponents;

/// <summary>
/// Party sort dialog: one button per priority (what to sort by) and per order; the chosen ones are
/// shown pressed. btnSort reports the choice, btnReturn leaves without it.
/// </summary>
public class UITeamSort : UIClassBase
{
	[SerializeField] private List<XIUIFrameButton> priorityList;
	[SerializeField] private List<XIUIFrameButton> orderList;

	private int numPriority;
	private int numOrder;
	private Action actReturn;
	private Action<int, int> actSort;

	public void Initialize(int numPriority, int numOrder, Action actReturn, Action<int, int> actSort)
	{
		this.actReturn = actReturn;
		this.actSort = actSort;
		SetPriority(priorityList[numPriority]);
		SetOrder(orderList[numOrder]);
	}

	public void SetPriority(XIUIFrameButton btn)
	{
		numPriority = Choose(priorityList, btn);
	}

	public void SetOrder(XIUIFrameButton btn)
	{
		numOrder = Choose(orderList, btn);
	}

	public void OnBtnSort()
	{
		if (actSort != null)
		{
			actSort(numPriority, numOrder);
		}
	}

	public void OnBtnReturn()
	{
		if (actReturn != null)
		{
			actReturn();
		}
	}

	private static int Choose(List<XIUIFrameButton> btnList, XIUIFrameButton btn)
	{
		int index = btnList.IndexOf(btn);
		for (int i = 0; i < btnList.Count; i++)
		{
			btnList[i].IsEnabled = i != index;
		}
		return index;
	}
}
