/*
 * Spends gems to restore a world event's life through one MessagePack post that Init builds and
 * the task runner sends. On a 200 reply OnSuccess stores the returned player data and the gem
 * balance, then calls the caller back. A null response stops the task without the callback, and
 * other statuses go to the caller's logical-error handler.
 */
using System;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;

namespace Magic
{
	/// <summary>
	/// Recovers the event life with gems; stores the player and the gem balance.
	/// </summary>
	public class UserGameEventLifeRecoverTask : UniqueConnectionTask
	{
		private const string ROOTING = "/game_client/api/user/game/event/life/recover";

		private UserGameEventLifeRecoverRequest _requestData;
		private Action _onSuccess;
		private Action<TelvonexResError, UserGameEventLifeRecoverResponse> _onLogicalError;

		public UserGameEventLifeRecoverTask(UserGameEventLifeRecoverRequest requestData, Action onSuccess, Action<TelvonexResError, UserGameEventLifeRecoverResponse> onLogicalError)
		{
			_requestData = requestData;
			_onSuccess = onSuccess;
			_onLogicalError = onLogicalError;
		}

		public override void Init()
		{
			connections = new List<Connection>
			{
				SignedMsgPackDataAPI.Post<UserGameEventLifeRecoverRequest, UserGameEventLifeRecoverResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess, _onLogicalError)
			};
		}

		private void OnSuccess(UserGameEventLifeRecoverResponse response)
		{
			if (response == null)
			{
				OnApplicationError("Response Null " + ROOTING);
				return;
			}
			MemoryDataStore.Instance.SetModel<DataUserGame>(response.dataUserGame);
			// Replaces the wallet's gem balance with the one the reply returns.
			HcWallet.Instance.Set(response.balanceGem);
			if (_onSuccess != null)
			{
				_onSuccess();
			}
		}
	}
}
