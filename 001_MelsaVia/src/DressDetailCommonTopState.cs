/*
 * Shows the dress menu for one stored dress with only the zoom and back buttons wired, and opens a
 * zoom popup on request. On begin a coroutine waits for the parent's shared UI, reads the
 * DressData saved under the parent's key, builds the menu and then tells the parent to end
 * loading. Opening the zoom pushes a back-key handler, and zoomReturn or OnStateEnd pops it, so
 * pushes and pops must stay paired. Leaving the state removes both views.
 */
using UnityEngine;
using Arbor;
using LANVETIALib;
using MagicUIGroup;
using System.Collections;
using System.Collections.Generic;
using Magic;
using Aries.Common;

[AddBehaviourMenu("Magic/Dress/DressDetailCommonTopState")]
public class DressDetailCommonTopState : GenericMagicStateBehaviour<DressDetailCommonState>
{
	#region メンバ変数

	private UIDressMenu uiDressDetail;
	private UIDressZoom uiDressZoom;

	/// <summary>
	/// Read once in initializeDressDetail and reused when the zoom opens.
	/// </summary>
	private DressData dressData;

	#endregion
	#region ラニーメソッド/ステートメソッド

	public override void OnStateBegin()
	{
		StartCoroutine(Initialize());
		base.OnStateBegin();
	}

	/// <summary>
	/// Polls once per frame until parent.isUILoaded, so no view is added before the shared UI
	/// exists.
	/// </summary>
	private IEnumerator Initialize()
	{
        while(!parent.isUILoaded)
        {
            yield return null;
        }

		initializeDressDetail();

		parent.EndLoading();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();

		if(uiDressDetail != null)
		{
			uiDressDetail.Remove();
			uiDressDetail = null;
		}
		if(uiDressZoom != null)
		{
			uiDressZoom.Remove();
			uiDressZoom = null;
			// Popped only when a zoom view was still open, matching the push made when the zoom
			// was shown.
			BackKeyHandler.PopHandleDelegate(handleOnBackKeyInZoom);
		}
	}
	#endregion


	private void initializeDressDetail()
	{
        dressData = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DressData>(DressDetailCommonState.SaveDressDataInfoKey);
        
        var _thumb = new MagicUIGroupDressThumbParentCommon.DressThumb();
        _thumb.baseImageId = dressData.masterDress.dressAssetId;
        _thumb.rareId = dressData.rarityAssetId;
        _thumb.attId = dressData.masterDress.battleAttribute;
        _thumb.typeId = dressData.masterCharacter.characterType;
        _thumb.flagEventDress = dressData.flagEventDress;


        var _dressInfo = new MagicUIGroupDressInfoParentCommon.DressInfo();
        _dressInfo.numLv = dressData.dataDress.dressLevel;
        _dressInfo.numLvMax = dressData.masterDressLevelMax.level;
        _dressInfo.textDressName = dressData.masterDress.dressName;
        _dressInfo.numHp = dressData.totalDressHp;
        _dressInfo.numMp = dressData.totalDressMp;
        _dressInfo.numAtk = dressData.totalDressAttack;
        _dressInfo.numDef = dressData.totalDressDefense;
        _dressInfo.numRetype = dressData.dataDress.countDressRetype;
        _dressInfo.numCombo = dressData.totalDressCombo;
        _dressInfo.numDress = dressData.totalDressNoteStepGet;
        _dressInfo.numDressMax = dressData.totalDressNoteStepMax;
        _dressInfo.textSpellName = dressData.masterDressSpell.dressSpellName;
        _dressInfo.textSpellInfo = dressData.masterDressSpell.dressSpellText;
        _dressInfo.textLeaderName = dressData.masterDressLeaderSkill.masterDressLeaderSkillName;
        _dressInfo.textLeaderInfo = dressData.masterDressLeaderSkill.description;


		// Reuses an existing menu view instead of adding a second one.
		if(uiDressDetail == null)
		{
			uiDressDetail = MagicViewManager.Instance.AddView<UIDressMenu>(parent.getViewObjectTag());
		}

        // Only the zoom and back buttons receive actions; the four nulls leave the middle buttons
        // without handlers.
        uiDressDetail.Initialize(
				dressData.masterCharacter.fullName
				, dressData.masterDress.battleCharacterAssetId
            	, _thumb
            	, _dressInfo
				, eventList.Add(TransitionDressListDetailState)
                , null
				, null
				, null
				, null
				, eventList.Add(TransitionBack)
				);
	}
	

	private void onTapBtnBack()
	{
		parent.TransitionReturn();
	}

	private void TransitionDressListDetailState()
	{
		if(uiDressZoom == null)
		{
			uiDressZoom = MagicViewManager.Instance.AddView<UIDressZoom>(parent.getViewObjectTag());
		}

        MagicUIGroupDressImageParentCommon.DressImage _dressImageAfter = null;

        // Picks the second image. An aroused dress (arousalFlag > 0) shows its pre-evolution form.
        // Otherwise the evolved form appears only if showDressAfterEvolve is set; if not, no
        // second image is shown.
        if(dressData.dataDress.arousalFlag > 0)
        {
            _dressImageAfter = createDressImage(dressData.getDressDataBoforeEvolve());
        }
        else if(parent.showDressAfterEvolve)
        {
            _dressImageAfter = createDressImage(dressData.getDressDataAfterEvolve());
        }


		// The last argument is true only for a dress that is not yet aroused when the parent asks
		// for the arousal caution; for example, arousalFlag 0 with cautionArousal true gives true.
		uiDressZoom.Initialize(createDressImage(dressData), _dressImageAfter,
			() => zoomReturn()
            , dressData.dataDress.arousalFlag == 0 && parent.cautionArousal);

        // While the zoom is open, the back key is routed to the zoom's return button.
        BackKeyHandler.PushHandleDelegate(handleOnBackKeyInZoom);

	}
	

    /// <summary>
    /// Copies only the image ids. The same builder is used for the current, before and after forms.
    /// </summary>
    private MagicUIGroupDressImageParentCommon.DressImage createDressImage(DressData dressData)
    {
		var _dressImage = new MagicUIGroupDressImageParentCommon.DressImage();
        _dressImage.baseImageId = dressData.masterDress.dressAssetId;
        _dressImage.rareId = dressData.rarityAssetId;
        _dressImage.attId = dressData.masterDress.battleAttribute;
        _dressImage.typeId = dressData.masterCharacter.characterType;
        _dressImage.nameId = dressData.dressNameAssetId;

		return _dressImage;
    }

    private void handleOnBackKeyInZoom(GameObject gameObject)
    {
        uiDressZoom.OnBtnReturn();
    }


	/// <summary>
	/// Called by the zoom's return callback. It removes the view if it is present and always pops
	/// the back-key handler.
	/// </summary>
	private void zoomReturn()
	{
		if(uiDressZoom != null)
		{
			uiDressZoom.Remove();
			uiDressZoom = null;
		}
        BackKeyHandler.PopHandleDelegate(handleOnBackKeyInZoom);
	}

	// 前の画面に戻る
	private void TransitionBack()
	{
		parent.TransitionReturn();
	}
}
