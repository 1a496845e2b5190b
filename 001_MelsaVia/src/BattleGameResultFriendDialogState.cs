/*
 * Offers to follow the helper partner after a battle result. On begin, the state checks the
 * follow-request model, the parent chain, the selected helper and its follow type. It opens the
 * dialog only when all checks pass; otherwise it transitions straight to nextState. The dialog
 * path loads the common module, then a coroutine waits for it, adds a UIFriendRequest view and
 * fills it from the helper data. Yes sends a follow-add request, No transitions at once, and
 * OnStateEnd removes the view and unloads the common module.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// パートナーがフォローかフォロワーであったらフレンドの可否を問うダイアログ.
/// </summary>
[Arbor.AddBehaviourMenu("Magic/Battle/Game/Result/FriendDialogState")]
public class BattleGameResultFriendDialogState : GenericMagicStateBehaviour<BattleGameResultState>
{
	[SerializeField]
	public Arbor.StateLink nextState;
	private UIFriendRequest view;
	private Magic.UserData helperUserData;
	private int followType;

	public override string[] uiList
	{
		get
		{
			return new string[]
			{
				"UIFriendRequest",
			};
		}
	}

	/// <summary>
	/// ステート開始.
	/// </summary>
	public override void OnStateBegin()
	{
		if (this.parent != null && this.parent.parent != null)
		{
			Magic.DataFollowRequestInfo followRequestInfo = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<Magic.DataFollowRequestInfo>();
			// 自動承認OFF
			if (followRequestInfo == null || followRequestInfo.isFollow != 0)
			{
				// Reaches two parents up, so this state has to sit under a behaviour that
				// implements IBattleGameStateParamater; otherwise it falls through to the
				// transition.
				IBattleGameStateParamater parameter = this.parent.parent.parentBehaviour as IBattleGameStateParamater;
				if (parameter != null)
				{
					helperUserData = parameter.selectedHelperUserData;
					if (helperUserData != null && helperUserData.dataUser.openUserId != string.Empty)
					{
						followType = this.getFollowType();
						// Only types 0 and 2 show the dialog. Types 1 and 3 skip it, and
						// base.OnStateBegin runs only on this path.
						if (followType == 0 || followType == 2)
						{
							module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);
							StartCoroutine(this.Initialize());
							base.OnStateBegin();
							return;
						}
					}
				}
			}
		}
		this.Transition(nextState);
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();
		if (view != null)
		{
			view.Remove();
			view = null;
		}
		module.UnloadCommon();
	}

	/// <summary>
	/// Returns 0 with no follow data, 1 if dataFollow exists, 2 if only dataFollower exists, and 3
	/// if the checked record has status 2. dataFollow wins, so dataFollower is ignored when both
	/// exist.
	/// </summary>
	private int getFollowType()
	{
		int result = 0;
		if (helperUserData != null)
		{
			if (helperUserData.dataFollow != null)
			{
				result = 1;
				if (helperUserData.dataFollow.status == 2)
				{
					result = 3;
				}
			}
			else if (helperUserData.dataFollower != null)
			{
				result = 2;
				if (helperUserData.dataFollower.status == 2)
				{
					result = 3;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Polls once per frame until the common module is loaded. An existing view is reused rather
	/// than added twice.
	/// </summary>
	private IEnumerator Initialize()
	{
		while (module.isCommonLoaded == false)
		{
			yield return null;
		}
		parent.StartLabelExp();
		if (view == null)
		{
			view = MagicViewManager.Instance.AddView<UIFriendRequest>(parent.viewObjectName);
		}
		UIFriendRequest.FriendData friend_data = new UIFriendRequest.FriendData();
		friend_data.name = helperUserData.dataUser.userName;
		friend_data.textLoginTime = getTextLastLoginTime(helperUserData.dataUserGame.lastLoginTime);
		friend_data.charaId = helperUserData.partyData.dressData.masterDress.dressAssetId;
		friend_data.imgMdRareId = helperUserData.partyData.dressData.rarityAssetId;
		friend_data.imgMdAttId = helperUserData.partyData.dressData.masterDress.battleAttribute;
		friend_data.imgMdType2Id = helperUserData.partyData.dressData.masterCharacter.characterType;
		friend_data.numLv = helperUserData.partyData.dressData.dataDress.dressLevel;
		friend_data.numRank = helperUserData.dataUserGame.tunerRank;
		friend_data.textComment = helperUserData.dataUser.userText;
		friend_data.followType = followType;

		// Both choice callbacks end in a transition, except a Yes request whose error code is not
		// in the map.
		view.Initialize(friend_data, this.choiceNo, this.choiceYes);
	}

	private void choiceYes()
	{
		// The loading icon is shown before the request is sent, and each response callback hides
		// it first.
		module.ShowLoading(StateModule.IconLoadingLocation.RightBottom);
		Magic.DataFollowAddRequest sendData = new Magic.DataFollowAddRequest();
		sendData.openUserId = helperUserData.dataUser.openUserId;
		Magic.FollowAddTask task = new Magic.FollowAddTask(sendData, 
		() =>
		{
			module.HideLoading(StateModule.IconLoadingLocation.RightBottom);
			Transition(nextState);
			return;
		}, 
		(Aries.Http.TelvonexResError error, Magic.DataFollowAddResponse res) =>
		{
			module.HideLoading(StateModule.IconLoadingLocation.RightBottom);
			string message = this.getFollowErrorMessage(error.code);
			// An unmapped error code goes to the default handler, and this branch issues no
			// transition itself.
			if (message != string.Empty)
			{
				string title = string.Empty;
				MagicViewManager.Instance.dialogManager.ShowWarning(title, message, false, () =>
				{
					this.Transition(nextState);
					return;
				});
			}
			else
			{
				Magic.MagicMsgPackDataAPI.DefaultOnLogicalErrorHandler(error);
			}
			return;
		});
		Magic.ConnectionTaskRunner.Run(task);
	}

	private void choiceNo()
	{
		this.Transition(nextState);
	}

	private string getFollowErrorMessage(int errorCode)
	{
		// The map is rebuilt on every call. Codes outside these four give string.Empty.
		Dictionary<int, string> errorMessageMap = new Dictionary<int, string>() 
		{
			{ 10390104, "自分自身はフォローできません" },
			{ 10390105, "既にフォローしています" },
			{ 10390106, "フォロー数が上限に達しています" },
			{ 10390107, "相手のフォロワー数が上限に達しています" },
		};
		if (errorMessageMap.ContainsKey(errorCode) == true)
		{
			return errorMessageMap[errorCode];
		}
		return string.Empty;
	}

	private string getTextLastLoginTime(System.DateTime lastLoginTime)
	{
		// The integer casts truncate. For example, 90000 seconds gives "1日前", 7200 gives "2時間前"
		// and 59 gives "0分前".
		double time = (Magic.Time.GetCurrentTime() - lastLoginTime).TotalSeconds;
		string result = string.Empty;
		if (time >= (24 * 60 * 60))
		{
            result = ((int)(time / (24 * 60 * 60))).ToString() + "日前";
        }
		else if (time >= (60 * 60))
		{
			result = ((int)(time / (60 * 60))).ToString() + "時間前";
        }
		else if (time >= 0)
		{
            result = ((int)(time / 60)).ToString() + "分前";
        }
		else
		{
			// Reached when the login time is later than the current time, which makes the
			// difference negative.
			result = "0分前";
        }
		return result;
	}
}
