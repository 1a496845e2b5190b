using System;
using System.Collections.Generic;
using UnityEngine;
using NGUIComponents;
using Magic;

/// <summary>
/// Dress list: one row per dress (a clone of rowTemplate with the labels textName and textLevel);
/// a row tap hands its dress back.
/// </summary>
public class UIDressList : UIClassBase
{
	[SerializeField] private UIGrid grid;
	[SerializeField] private GameObject rowTemplate;

	private List<DressData> dressDataList;
	private Action<DressData> actDress;

	public void Initialize(List<DressData> dressDataList, Action<DressData> actDress)
	{
		this.dressDataList = dressDataList;
		this.actDress = actDress;
		for (int i = 0; i < dressDataList.Count; i++)
		{
			GameObject row = Instantiate(rowTemplate, grid.transform);
			row.SetActive(true);
			row.name = "dress" + i;
			row.transform.Find("textName").GetComponent<XIUIText>().Text = dressDataList[i].masterDress.dressName;
			row.transform.Find("textLevel").GetComponent<XIUIText>().Num = dressDataList[i].dataDress.dressLevel;
		}
		grid.Reposition();
	}

	/// <summary>
	/// The row's place in the grid is its dress's index in the list.
	/// </summary>
	public void OnBtnDress(GameObject row)
	{
		actDress(dressDataList[row.transform.GetSiblingIndex()]);
	}
}
