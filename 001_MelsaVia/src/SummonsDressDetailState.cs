/*
 * Shows the details of a dress from the summons screens, read from the DressData stored under
 * DressDetailCommonState's key, with a zoom popup and a back button. On begin a coroutine waits
 * for the parent SummonsState's UI, adds the detail view, sets it as the background, fills it and
 * then waits for assets. The note maximum is counted from master note steps rather than taken from
 * the dress data. The zoom builds its images from a new DressData made from the parent's detail
 * master dress id, not from the stored model.
 */
using UnityEngine;
using Arbor;
using LANVETIALib;
using MagicUIGroup;
using System.Collections;
using System.Collections.Generic;
using Magic;

[AddBehaviourMenu("Magic/Summons/SummonsDressDetailState")]
public class SummonsDressDetailState : GenericMagicStateBehaviour<SummonsState>
{
    #region 定数

    #endregion
    #region メンバ変数
	/// <summary>
	/// The link the back button transitions to.
	/// </summary>
	public StateLink _returnLink;

    private UISummonsDressDetail _uiSummonsDressDetail;

	private UIDressZoom _uiDressZoom;
    #endregion

    #region ステートメソッド

	public override void OnStateBegin()
	{
		StartCoroutine(Initialize());
		base.OnStateBegin();
	}

	private IEnumerator Initialize()
	{
        while(!parent.isUILoaded)
        {
            yield return null;
        }
        _uiSummonsDressDetail = MagicViewManager.Instance.AddView<UISummonsDressDetail>();
        MagicViewManager.Instance.ChangeBackground(_uiSummonsDressDetail); 
        
        initializeSummonsDressDetail();
        
        module.WaitForAssetLoad();
	}
	
    public override void OnStateEnd()
    {
        base.OnStateEnd();
        
        if(_uiSummonsDressDetail != null)
        {
            _uiSummonsDressDetail.Remove();
            _uiSummonsDressDetail = null;
        }
        // zoomReturn runs only when a zoom is open, so the back-key handler is popped only in that
        // case.
        if(_uiDressZoom != null)
        {
            zoomReturn();
        }
    }
    #endregion
    #region 初期化設定
    /// <summary>
    /// Counts the master note steps that share this dress's note id; for example, 5 matching steps
    /// give 5 and none give 0.
    /// </summary>
    private int getDressNoteMax(DressData dressData)
	{
		int num = 0;
		foreach (var item in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterDressNoteStep)
		{
			if (item.Value.masterDressNoteId == dressData.masterDress.masterDressNoteId)
			{
				num++;
			}
		}
		return num;
	}

	private void initializeSummonsDressDetail()
    {
        var _dressData = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DressData>(DressDetailCommonState.SaveDressDataInfoKey);

		var _thumb = new MagicUIGroupDressThumbParentCommon.DressThumb();
        _thumb.baseImageId = _dressData.masterDress.dressAssetId;
        _thumb.rareId = _dressData.rarityAssetId;
        _thumb.attId = _dressData.masterDress.battleAttribute;
        _thumb.typeId = _dressData.masterCharacter.characterType;
        
		var _dressInfo = new MagicUIGroupDressInfoParentCommon.DressInfo();
        _dressInfo.numLv = _dressData.dataDress.dressLevel;
        _dressInfo.numLvMax = _dressData.masterDressLevelMax.level;
        _dressInfo.numCombo = _dressData.totalDressCombo;
		_dressInfo.textDressName = _dressData.masterDress.dressName;
        _dressInfo.numHp =  _dressData.totalDressHp;
        _dressInfo.numMp =  _dressData.totalDressMp;
        _dressInfo.numAtk =  _dressData.totalDressAttack;
        _dressInfo.numDef =  _dressData.totalDressDefense;
        _dressInfo.numRetype =  _dressData.dataDress.countDressRetype;
        _dressInfo.numDress =  _dressData.totalDressNoteStepGet;
        // Uses the counted step total here instead of the dress data's own maximum.
        _dressInfo.numDressMax = getDressNoteMax(_dressData);
        _dressInfo.textSpellName =  _dressData.masterDressSpell.dressSpellName;
        _dressInfo.textSpellInfo =  _dressData.masterDressSpell.dressSpellText;
        _dressInfo.textLeaderName =  _dressData.masterDressLeaderSkill.masterDressLeaderSkillName;
        _dressInfo.textLeaderInfo = _dressData.masterDressLeaderSkill.description;
		
		// Only the zoom and back buttons receive actions; the four nulls leave the middle buttons
		// without handlers.
		_uiSummonsDressDetail.Initialize(
			             _dressData.masterCharacter.fullName
			             , _dressData.masterDress.battleCharacterAssetId
			             , _thumb
			             , _dressInfo
			             , eventList.Add(TransitionDressListDetailState)
			             , null
			             , null
			             , null
						  , null
			             , eventList.Add(onTapBtnBack)
                         );
    }

	private void TransitionDressListDetailState()
	{
		if(_uiDressZoom == null)
		{
            // Adds the zoom to the layer named "popup" directly by that string.
            _uiDressZoom = MagicViewManager.Instance.AddView<UIDressZoom>("popup");
		}

		// The zoom reads a new DressData built from parent._detailMasterDressId, not the model
		// read in initializeSummonsDressDetail.
		var _dressData = new DressData(parent._detailMasterDressId);


		_uiDressZoom.Initialize(createDressImage(_dressData),

                               _dressData.dataDress.arousalFlag <= 0 ? null : createDressImage(_dressData.getDressDataBoforeEvolve()),
			() => zoomReturn());
        
        // Routes the back key to the zoom's return button until zoomReturn pops it.
        BackKeyHandler.PushHandleDelegate(handleOnBackKeyInZoom);
	}
	
    private void handleOnBackKeyInZoom(GameObject gameObject)
    {
        _uiDressZoom.OnBtnReturn();
    }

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

	/// <summary>
	/// Called by the zoom's return callback and by OnStateEnd; it removes the view if present, then
	/// pops the back-key handler.
	/// </summary>
	private void zoomReturn()
	{
		if(_uiDressZoom != null)
		{
			_uiDressZoom.Remove();
			_uiDressZoom = null;
		}

        BackKeyHandler.PopHandleDelegate(handleOnBackKeyInZoom);
	}

    //戻るボタンに遷移
    private void onTapBtnBack()
    {
        Transition(_returnLink);
    }

    #endregion
}
