/*
 * Acts as the parent state for the dress detail screens. On begin it creates the popup view layer
 * and starts loading the shared UI; on end it unloads that UI and restores the default background.
 * Child states use its loaded flag, layer tag, asset-wait hook and return link, and they poll
 * isUILoaded before adding views.
 */
using System;
using UnityEngine;
using Arbor;
using LANVETIALib;
using MagicUIGroup;
using Magic;
using Aries.Common;

[AddBehaviourMenu("Magic/Dress/DressDetailCommonState")]
public class DressDetailCommonState : MagicStateBehaviour
{
    /// <summary>
    /// Key under which the dress to show is stored in MemoryDataStore; the detail and summons
    /// states read their DressData back with it.
    /// </summary>
    public const string SaveDressDataInfoKey = "saveDressDataInfoKey";

    public override string[] uiList
    {
        get
        {
            return new string[] {
				"UIDressMenu",
				"UIDressZoom",
			};
        }
    }

    private const string viewObjectTag = "popup";
    [SerializeField]
    private StateLink _returnStateLink;
    [SerializeField]
    public bool showDressAfterEvolve;
    [SerializeField]
    public bool cautionArousal;

    #region 初期化

    public string getViewObjectTag()
    {
        return viewObjectTag;
    }

	public bool isUILoaded
	{
		get
		{
			return module.isCommonLoaded;
		}
	}

	public override void OnStateBegin()
	{
		{
			// Creates the layer that getViewObjectTag names, so child views added with that tag
			// have a layer to go into.
			MagicViewManager.Instance.CreateLayerInfo(viewObjectTag, 101, 0);
		}

		module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);

		base.OnStateBegin();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();

		module.UnloadCommon();
		module.ChangeToDefaultBackground();
	}

	/// <summary>
	/// endAction runs only after the module's asset wait completes; with no action the wait still
	/// runs and nothing more happens.
	/// </summary>
	public void EndLoading(Action endAction = null)
	{
		module.WaitForAssetLoad(() =>
		{
			if (endAction != null)
				endAction();
		});
	}
	#endregion

	//戻る
	public void TransitionReturn()
	{
		Transition(_returnStateLink);
	}
}
