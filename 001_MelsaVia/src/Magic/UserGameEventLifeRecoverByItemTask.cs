/*
 * Spends the recovery item to restore a world event's life through one MessagePack post that Init
 * builds and the task runner sends. A 200 reply reaches OnSuccess, which stores the returned
 * player data, merges the changed items into the stored item list and then calls the caller back.
 * Other statuses go to the caller's logical-error handler, or the default one when it is null.
 */
using System;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;

namespace Magic
{
	/// <summary>
	/// Recovers the event life with the recovery item; stores the player and puts the items changed
	/// into the item list ("GameRootDataItemList").
	/// </summary>
	public class UserGameEventLifeRecoverByItemTask : UniqueConnectionTask
	{
		private const string ROOTING = "/game_client/api/user/game/event/life/recover/item";

		private UserGameEventLifeRecoverByItemRequest _requestData;
		private Action _onSuccess;
		private Action<TelvonexResError, UserGameEventLifeRecoverByItemResponse> _onLogicalError;

		public UserGameEventLifeRecoverByItemTask(UserGameEventLifeRecoverByItemRequest requestData, Action onSuccess, Action<TelvonexResError, UserGameEventLifeRecoverByItemResponse> onLogicalError)
		{
			_requestData = requestData;
			_onSuccess = onSuccess;
			_onLogicalError = onLogicalError;
		}

		public override void Init()
		{
			connections = new List<Connection>
			{
				SignedMsgPackDataAPI.Post<UserGameEventLifeRecoverByItemRequest, UserGameEventLifeRecoverByItemResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess, _onLogicalError)
			};
		}

		private void OnSuccess(UserGameEventLifeRecoverByItemResponse response)
		{
			if (response == null)
			{
				OnApplicationError("Response Null " + ROOTING);
				return;
			}
			MemoryDataStore.Instance.SetModel<DataUserGame>(response.dataUserGame);
			// Works on a copy of the stored array, or on an empty list when none is stored, since
			// returned items may have to be appended.
			List<DataItem> dataItems = new List<DataItem>(MemoryDataStore.Instance.GetModel<DataItem[]>("GameRootDataItemList") ?? new DataItem[0]);
			foreach (DataItem dataItem in response.dataItemList)
			{
				// Items are matched by masterItemId: with stored ids 5 and 7 and returned ids 7
				// and 9, item 7 is replaced in place and 9 is appended, giving 5, 7, 9.
				int index = dataItems.FindIndex(x => x.masterItemId == dataItem.masterItemId);
				if (index >= 0)
				{
					dataItems[index] = dataItem;
				}
				else
				{
					dataItems.Add(dataItem);
				}
			}
			MemoryDataStore.Instance.SetModel("GameRootDataItemList", dataItems.ToArray());
			if (_onSuccess != null)
			{
				_onSuccess();
			}
		}
	}
}
