/*
 * Builds the dress menu for the dress held by the parent DressListState and routes its buttons to
 * enhance, retype, evolve, note, zoom or back. On begin a coroutine waits for the parent's shared
 * UI before filling the menu. The retype and evolve buttons get actions only when master data
 * allows them. While a tutorial runs, the menu is built with tutorial events and a focus overlay,
 * and the portrait is hidden. Each forward transition first tears down the menu, the parent's
 * dress list and any zoom; during a tutorial it then waits for the tutorial to stop before moving
 * on.
 */
using System;
using UnityEngine;
using Arbor;
using LANVETIALib;
using MagicUIGroup;
using System.Collections;
using System.Collections.Generic;

[AddBehaviourMenu("Magic/DressList/DressListMenuState")]
public class DressListMenuState : GenericMagicStateBehaviour<DressListState>
{
	#region 定数

	/// <summary>
	/// Serialized links that the button handlers below pass to Transition.
	/// </summary>
	[SerializeField]
	private StateLink _backStateLink;
	[SerializeField]
	private StateLink _dressEnhanceStateLink;
	[SerializeField]
	private StateLink _dressRetypeStateLink;
	[SerializeField]
	private StateLink _dressEvolveStateLink;
	[SerializeField]
	private StateLink _dressNoteStateLink;


	#endregion
	#region メンバ変数

	private UIDressMenu uiDressMenu;
	/// <summary>
	/// Created only while a tutorial runs; OnStateEnd removes its objects and then the view.
	/// </summary>
	UITutorialFocus uiTutorialFocus;
	private UIDressZoom	uiDressZoom;

	#endregion
	#region ラニーメソッド/ステートメソッド

	public override void OnStateBegin()
	{
		StartCoroutine(Initialize());
		base.OnStateBegin();
	}

	/// <summary>
	/// Waits frame by frame for parent.isUILoaded before building the menu.
	/// </summary>
	private IEnumerator Initialize()
	{
        while(!parent.isUILoaded)
        {
            yield return null;
        }

		InitializeData();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();

		if(uiTutorialFocus != null)
		{
			uiTutorialFocus.RemoveObjects();
			uiTutorialFocus.Remove();
			uiTutorialFocus = null;
		}
		// Closes any open zoom and pops its back-key handler.
		zoomReturn();
	}

	#endregion
	#region 関数
	/// <summary>
	/// 初期化
	/// </summary>
	private void InitializeData()
	{
		SetUIData();
	}

	/// <summary>
	/// 詳細の初期化
	/// </summary>
	private void SetUIData()
	{
		var _thumb = new MagicUIGroupDressThumbParentCommon.DressThumb();
		_thumb.baseImageId = parent.dressData.masterDress.dressAssetId;
		_thumb.rareId = parent.dressData.rarityAssetId;
		_thumb.attId = parent.dressData.masterDress.battleAttribute;
		_thumb.typeId = parent.dressData.masterCharacter.characterType;
		_thumb.flagEventDress = parent.dressData.flagEventDress;

		MagicUIGroupDressInfoParentCommon.DressInfo _dressInfo = new MagicUIGroupDressInfoParentCommon.DressInfo();
		_dressInfo.numLv = parent.dressData.dataDress.dressLevel;
		_dressInfo.numLvMax = parent.dressData.masterDressLevelMax.level;
		_dressInfo.textDressName = parent.dressData.masterDress.dressName;
		_dressInfo.numHp = parent.dressData.totalDressHp;
		_dressInfo.numMp = parent.dressData.totalDressMp;
		_dressInfo.numAtk = parent.dressData.totalDressAttack;
		_dressInfo.numDef = parent.dressData.totalDressDefense;
		_dressInfo.numRetype = parent.dressData.dataDress.countDressRetype;
		_dressInfo.numCombo = parent.dressData.totalDressCombo;
		_dressInfo.numDress = parent.dressData.totalDressNoteStepGet;
		_dressInfo.numDressMax = parent.dressData.totalDressNoteStepMax;
		_dressInfo.textSpellName = parent.dressData.masterDressSpell.dressSpellName;
		_dressInfo.textSpellInfo = parent.dressData.masterDressSpell.dressSpellText;
		_dressInfo.textLeaderName = parent.dressData.masterDressLeaderSkill.masterDressLeaderSkillName;
		_dressInfo.textLeaderInfo = parent.dressData.masterDressLeaderSkill.description;

		//パッシブ
		_dressInfo.passiveList = new List<MagicUIGroupDressInfoParentCommon.PassiveSkill>();
		// Adds one passive entry per master note skill, in array order; an empty array gives an
		// empty list.
		for (int i = 0; i < parent.dressData.masterDressNoteSkillList.Length; i++)
		{	
			var _passiveSkill = new MagicUIGroupDressInfoParentCommon.PassiveSkill();
			_passiveSkill.passiveName = parent.dressData.masterDressNoteSkillList[i].skillName;
			_passiveSkill.passiveInfo = parent.dressData.masterDressNoteSkillList[i].description;
			
			_dressInfo.passiveList.Add(_passiveSkill);
		}

		//フラグ
		var _retypeFlag = false;
		// Retype is offered only while fewer than 4 retypes have been done and the dress appears
		// in the retype master table. For example, a count of 3 with a matching row sets the flag,
		// while a count of 4 never does.
		if(parent.dressData.dataDress.countDressRetype < 4)
		{
			foreach (var _d in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.DressRetype.param)
			{
				if (_d.masterDressId == parent.dressData.masterDress.masterDressId)
				{
					_retypeFlag = true;
					break;
				}
			}
		}
			
		//進化できるか確認
		var _evolveFlag = false;
		// Evolve is offered when any evolve master row starts from this dress, whatever the retype
		// count.
		foreach (var _e in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.DressEvolve.param)
		{
			if(_e.beforeMasterDressId == parent.dressData.masterDress.masterDressId)
			{
				_evolveFlag = true;
				break;
			}
		}
			
		// A null action is passed for a feature that is unavailable, so that button gets no
		// handler.
		Action _onTapBtnRetype = null;
		if(_retypeFlag)
		{
			_onTapBtnRetype = eventList.Add(TransitionDressRetype);
		}
		Action _onTapBtnEvolve = null;
		if(_evolveFlag)
		{
			_onTapBtnEvolve = eventList.Add(TransitionDressEvolve);
		}

		if(uiDressMenu == null)
		{
			uiDressMenu = MagicViewManager.Instance.AddView<UIDressMenu>(parent.getViewObjectTag());
		}


        // The focus overlay is added before the menu is initialized because the focus setup below
        // needs it.
        if(parent.tutorialModule != null && parent.tutorialModule.isRunTutorial)
        {
            uiTutorialFocus = MagicViewManager.Instance.AddView<UITutorialFocus>(parent.getViewObjectTag());
        }

        if(parent.tutorialModule != null && parent.tutorialModule.isRunTutorial)
        {
            // In the tutorial form, enhance and note are tutorial events carrying the tap-next
            // text, back is a tutorial event without it, retype and evolve get no action, and a
            // trailing true is passed.
            uiDressMenu.Initialize(
				parent.dressData.masterCharacter.fullName
                , 0 // チュートリアル中は立ち絵を表示させない
                , _thumb
                , _dressInfo
                , eventList.Add(TransitionDressListDetailState)
                , parent.tutorialModule.AddEvent(TransitionDressEnhance, parent.masterTutorialTapNextString)
                , null 
                , null // チュートリアル中には機能させない
                , parent.tutorialModule.AddEvent(TransitionDressNote, parent.masterTutorialTapNextString)
                , parent.tutorialModule.AddEvent(TransitionBack)
				, true
                );

            uiTutorialFocus.Initalize();
            // Focuses the button that the current special tutorial guides to; any other tutorial
            // id leads to no SetTutorialFocus call.
            if(parent.masterTutorialId == TutorialModule.SpecialTutorialMasterId.GuideToDressEnhance)
            {
                uiDressMenu.SetTutorialFocus(uiTutorialFocus, (int)UIDressMenu.ButtonType.Enhancement);
            }
            else if(parent.masterTutorialId == TutorialModule.SpecialTutorialMasterId.GuideToDressNote)
            {
                uiDressMenu.SetTutorialFocus(uiTutorialFocus, (int)UIDressMenu.ButtonType.Note);
            }
        }
        else
        {
			// In the normal form, enhance, note and back are added with true as a third argument,
			// unlike the zoom event; retype and evolve use the actions chosen above.
			uiDressMenu.Initialize(
				parent.dressData.masterCharacter.fullName
				, parent.dressData.masterDress.battleCharacterAssetId
            	, _thumb
            	, _dressInfo
				, eventList.Add(TransitionDressListDetailState)
				, eventList.Add(TransitionDressEnhance, null, true)
				, _onTapBtnRetype
				, _onTapBtnEvolve
				, eventList.Add(TransitionDressNote, null, true)
				, eventList.Add(TransitionBack, null, true)
				);
        }
	}


	/// <summary>
	/// Opens the zoom. The pre-evolution form is the second image only for aroused dresses
	/// (arousalFlag &gt; 0); otherwise it is null.
	/// </summary>
	private void TransitionDressListDetailState()
	{
		if(uiDressZoom == null)
		{
			uiDressZoom = MagicViewManager.Instance.AddView<UIDressZoom>(parent.getViewObjectTag());
		}
			

		uiDressZoom.Initialize(createDressImage(parent.dressData),

                               parent.dressData.dataDress.arousalFlag <= 0 ? null : createDressImage(parent.dressData.getDressDataBoforeEvolve()),
			() => zoomReturn());

        // Routes the back key to the zoom's return button while the zoom is open.
        BackKeyHandler.PushHandleDelegate(handleOnBackKeyInZoom);
	}
	
    private void handleOnBackKeyInZoom(GameObject gameObject)
    {
        uiDressZoom.OnBtnReturn();
    }

	private MagicUIGroupDressImageParentCommon.DressImage createDressImage(Magic.DressData dressData)
	{
		var _dressImage = new MagicUIGroupDressImageParentCommon.DressImage();
		_dressImage.baseImageId = dressData.masterDress.dressAssetId;
		_dressImage.rareId = dressData.rarityAssetId;
		_dressImage.attId = dressData.masterDress.battleAttribute;
		_dressImage.typeId = dressData.masterCharacter.characterType;
		_dressImage.nameId = dressData.dressNameAssetId;

		return _dressImage;
	}

	private void zoomReturn()
	{
		if(uiDressZoom != null)
		{
			uiDressZoom.Remove();
			uiDressZoom = null;
		}

        BackKeyHandler.PopHandleDelegate(handleOnBackKeyInZoom);
	}

	// ドレスエンハンスに遷移
	private void TransitionDressEnhance()
	{
		{
			// The UI is torn down before either branch runs, so in the tutorial the menu is
			// already gone while the state waits.
			RemoveUIData ();
            if(parent.tutorialModule != null && parent.tutorialModule.isRunTutorial)
            {
                // Requests the next tutorial step; the coroutine then holds the transition until
                // isRunTutorial turns false.
                parent.nextRequestTutorialTag();
                StartCoroutine(TransitionDressEnhanceTutorial());
                return;
            }
			Transition(_dressEnhanceStateLink);
		}
	}
    /// <summary>
    /// Polls each frame, so the transition happens only after the tutorial stops running.
    /// </summary>
    private IEnumerator TransitionDressEnhanceTutorial()
    {
        while(parent.tutorialModule.isRunTutorial)
        {
            yield return null;
        }
        Transition(_dressEnhanceStateLink);
    }
	//リタイプに遷移
	private void TransitionDressRetype()
	{
		RemoveUIData();
		Transition(_dressRetypeStateLink);
	}
	//進化に遷移
	private void TransitionDressEvolve()
	{
		RemoveUIData();
		Transition(_dressEvolveStateLink);
	}
	//ドレスノートに遷移
	private void TransitionDressNote()
	{
		RemoveUIData();
        if(parent.tutorialModule != null && parent.tutorialModule.isRunTutorial)
        {
            // Same tutorial handoff as enhance: request the next step, then wait for the tutorial
            // to stop before moving to the note state.
            parent.nextRequestTutorialTag();
            StartCoroutine(TransitionDressNoteTutorial());
            return;
        }
		Transition(_dressNoteStateLink);
		
	}
    private IEnumerator TransitionDressNoteTutorial()
    {
        while(parent.tutorialModule.isRunTutorial)
        {
            yield return null;
        }
        Transition(_dressNoteStateLink);
    }

	private void TransitionBack()
	{
		// Back removes only the menu; the parent's list, the zoom and the header and footer are
		// left as they are, unlike in RemoveUIData.
		if(uiDressMenu != null)
		{
			uiDressMenu.Remove();
			uiDressMenu = null;
		}
		Transition(_backStateLink);
	}

	/// <summary>
	/// Teardown shared by the forward transitions. It removes the menu after hiding its tutorial
	/// markers, clears the parent's dress list data and view, closes the zoom, resets the
	/// background, and hides the header and footer when a manager exists.
	/// </summary>
	private void RemoveUIData()
	{
		if(uiDressMenu != null)
		{
            uiDressMenu.HideTutorial();
			uiDressMenu.Remove();
			uiDressMenu = null;
		}

		parent.dressDataList = null;
		if(parent.uiDressList != null)
		{
			parent.uiDressList.Remove();
			parent.uiDressList = null;
		}
		zoomReturn();

		module.ChangeToDefaultBackground();
		if (MagicViewManager.Instance.headerFooterManager != null)
			MagicViewManager.Instance.headerFooterManager.hideAll();
	}
	#endregion
}
