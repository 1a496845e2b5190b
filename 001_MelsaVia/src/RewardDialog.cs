using System;
using System.Collections.Generic;
using LANVETIALib;

/// <summary>
/// The reward dialog under a title: a UIDialogReward view, added on first show and taken off by
/// Remove.
/// </summary>
public class RewardDialog
{
	private readonly string title;
	private UIDialogReward view;

	public RewardDialog(string title)
	{
		this.title = title;
	}

	/// <summary>
	/// Shows the rewards; onClose runs when the player closes the dialog.
	/// </summary>
	public void show(List<UIDialogReward.RewardData> rewardList, Action onClose)
	{
		if (view == null)
		{
			view = MagicViewManager.Instance.AddView<UIDialogReward>();
		}
		view.Initialize(title, rewardList, onClose);
	}

	/// <summary>
	/// Shows the items, dresses and Live2Ds of the reward masterRewardId.
	/// </summary>
	public void showByMasterRewardId(string masterRewardId, Action onClose)
	{
		var master = InvariablyStaticMonoBehaviour<MasterLoader>.Instance;
		var rewardList = new List<UIDialogReward.RewardData>();
		foreach (var rewardItem in master.RewardItem.param.FindAll(x => x.masterRewardId == masterRewardId))
		{
			var item = master.masterItem[rewardItem.masterItemId];
			rewardList.Add(new UIDialogReward.RewardData { masterItemId = item.assetId, itemName = item.itemName, itemNum = rewardItem.num });
		}
		foreach (var rewardDress in master.RewardDress.param.FindAll(x => x.masterRewardId == masterRewardId))
		{
			var dress = master.masterDress[rewardDress.masterDressId];
			rewardList.Add(new UIDialogReward.RewardData { masterItemId = dress.dressAssetId, itemName = dress.dressName, itemNum = 1 });
		}
		foreach (var rewardLive2d in master.RewardLive2d.param.FindAll(x => x.masterRewardId == masterRewardId))
		{
			var live2d = master.Live2d.param.Find(x => x.masterLive2dId == rewardLive2d.masterLive2dId);
			rewardList.Add(new UIDialogReward.RewardData { masterItemId = live2d.masterLive2dId, itemName = live2d.label, itemNum = 1 });
		}
		show(rewardList, onClose);
	}

	public void Remove()
	{
		if (view != null)
		{
			view.Remove();
			view = null;
		}
	}
}
