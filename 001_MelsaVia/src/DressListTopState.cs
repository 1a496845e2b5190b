using System.Collections;
using UnityEngine;
using Arbor;
using Magic;

/// <summary>
/// The list inside the dress list: shows the player's dresses (parent.dressDataList) as the
/// parent's uiDressList; a row tap chooses the dress (parent.dressData) and opens the menu.
/// </summary>
[AddBehaviourMenu("Magic/DressList/DressListTopState")]
public class DressListTopState : GenericMagicStateBehaviour<DressListState>
{
	[SerializeField]
	private StateLink _menuStateLink;

	public override void OnStateBegin()
	{
		StartCoroutine(Initialize());
		base.OnStateBegin();
	}

	private IEnumerator Initialize()
	{
		while(!parent.module.isCommonLoaded || parent.dressDataList == null)
		{
			yield return null;
		}

		// The list stays under the menu, so coming back from it shows the same view.
		if(parent.uiDressList == null)
		{
			parent.uiDressList = MagicViewManager.Instance.AddView<UIDressList>(parent.getViewObjectTag());
			parent.uiDressList.Initialize(parent.dressDataList, eventList.Add<DressData>(TransitionMenu));
		}
		eventList.isEventEnable = true;
	}

	private void TransitionMenu(DressData dressData)
	{
		eventList.isEventEnable = false;
		parent.dressData = dressData;
		Transition(_menuStateLink);
	}
}
