using System;
using System.Collections.Generic;
using UnityEngine;
using NGUIComponents;
using MagicUI;

/// <summary>
/// Reward dialog: a title and one row per reward (a clone of rewardTemplate, with icon, itemName,
/// itemNum and message); btnOk runs the close action.
/// </summary>
public class UIDialogReward : UIClassBase
{
	[SerializeField] private XIUIText textTitle;
	[SerializeField] private UIGrid rewardGrid;
	[SerializeField] private GameObject rewardTemplate;

	private Action actClose;

	public void Initialize(string title, List<RewardData> rewardList, Action actClose)
	{
		this.actClose = actClose;
		textTitle.Text = title;
		foreach (var reward in rewardList)
		{
			GameObject row = Instantiate(rewardTemplate, rewardGrid.transform);
			row.SetActive(true);
			row.transform.Find("icon").GetComponent<MagicUIImg>().assetId = reward.masterItemId;
			row.transform.Find("itemName").GetComponent<XIUIText>().Text = reward.itemName;
			row.transform.Find("itemNum").GetComponent<XIUIText>().Num = reward.itemNum;
			row.transform.Find("message").GetComponent<XIUIText>().Text = reward.message;
		}
		rewardGrid.Reposition();
	}

	public void OnBtnOk()
	{
		if (actClose != null)
		{
			actClose();
		}
	}

	/// <summary>
	/// A reward: masterItemId is the icon's asset id.
	/// </summary>
	[Serializable]
	public class RewardData
	{
		public string message;
		public int masterItemId;
		public string itemName;
		public int itemNum;
	}
}
