using System.Collections.Generic;
using Aries.Common;
using Magic;

/// <summary>
/// The dress list screen, as a state: loads the player's dresses (DressListAllTask) into
/// dressDataList and its common views; its nested states show the list (uiDressList) and the dress
/// chosen from it (dressData), which is kept in the store under
/// DressDetailCommonState.SaveDressDataInfoKey for the detail screens.
/// </summary>
public class DressListState : MagicStateBehaviour
{
	private const string viewObjectTag = "popup";

	private DressData _dressData;

	public override string[] uiList
	{
		get { return new string[] { "UIDressList", "UIDressMenu", "UIDressZoom", "UITutorialFocus" }; }
	}

	public List<DressData> dressDataList { get; set; }

	public UIDressList uiDressList { get; set; }

	/// <summary>
	/// The running tutorial; null when none runs.
	/// </summary>
	public TutorialModule tutorialModule { get; set; }

	public TutorialModule.SpecialTutorialMasterId masterTutorialId { get; set; }

	public string masterTutorialTapNextString { get; set; }

	public DressData dressData
	{
		get { return _dressData; }
		set
		{
			_dressData = value;
			SingletonMonoBehaviour<MemoryDataStore>.Instance.SetModel(DressDetailCommonState.SaveDressDataInfoKey, value);
		}
	}

	/// <summary>
	/// The common views are loaded and a dress is chosen.
	/// </summary>
	public bool isUILoaded
	{
		get { return module.isCommonLoaded && dressData != null; }
	}

	public string getViewObjectTag()
	{
		return viewObjectTag;
	}

	public override void OnStateBegin()
	{
		module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);
		ConnectionTaskRunner.Run(new DressListAllTask(new DressListAllRequest(), OnDressListLoaded));
		base.OnStateBegin();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();
		module.UnloadCommon();
	}

	/// <summary>
	/// The tutorial's step ends with the tap; the screen it leads to runs the next tag.
	/// </summary>
	public void nextRequestTutorialTag()
	{
		tutorialModule.isRunTutorial = false;
	}

	private void OnDressListLoaded()
	{
		dressDataList = new List<DressData>();
		foreach (var dataDress in SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataDressAll[]>())
		{
			dressDataList.Add(new DressData(dataDress));
		}
	}
}
