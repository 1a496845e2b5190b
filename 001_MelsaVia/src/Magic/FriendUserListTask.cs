/*
 * Fetches one of three friend user lists from the server and spreads the result across typed model
 * arrays in MemoryDataStore. Init builds a single signed MessagePack POST whose completion
 * callback is OnSuccess. OnSuccess reads the list type from the same request object that was sent,
 * and picks one setup method. Each setup method clears its arrays, then splits every
 * DataFriendUser record into per-aspect entries keyed by that record's userId. The caller's
 * callback runs only after those arrays are written, so it can read them at once.
 */
using Aries.Common;

namespace Magic
{
	/// <summary>
	/// フレンド用ユーザーリスト.
	/// </summary>
	public class FriendUserListTask : UniqueConnectionTask
	{
		/// <summary>コネクションAPIエンドポイント.</summary>
		private const string ROOTING = "/game_client/api/friend/user/list";

		/// <summary>リクエストデータ.</summary>
		FriendUserListRequest _requestData;

		/// <summary>成功時コールバック.</summary>
		System.Action _onSuccess;

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public FriendUserListTask (FriendUserListRequest requestData, System.Action onSuccess)
		{
			// The request object is kept, not copied, because OnSuccess reads its listType later
			// to decide which set of models to fill. Changing listType between Init and the
			// response changes which branch runs.
			_requestData = requestData;
			_onSuccess = onSuccess;
		}

		/// <summary>
		/// 初期化.
		/// </summary>
		public override void Init ()
		{
			// Init replaces any earlier connection list with a new one holding exactly one
			// connection, so running Init twice does not queue a second request here.
			connections = new System.Collections.Generic.List<Aries.Http.Connection>();
			// The URL comes from the ROOTING path, and OnSuccess is passed as the typed callback,
			// so the response arrives already deserialized as FriendUserListResponse.
			connections.Add(SignedMsgPackDataAPI.Post<FriendUserListRequest, FriendUserListResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess));
		}

		/// <summary>
		/// 成功時コールバック.
		/// </summary>
		private void OnSuccess (FriendUserListResponse response)
		{
			// A null response is routed to OnApplicationError, and _onSuccess is not called in
			// that case.
			if( response != null )
			{
				// A listType outside FOLLOW, FOLLOWER and RECOMMEND matches no case, so no store
				// is cleared or written, yet _onSuccess still runs below.
				switch(_requestData.listType)
				{
					case eFriendUserListType.FOLLOW:
						setupFollow(response);
						break;
					
					case eFriendUserListType.FOLLOWER:
						setupFollower(response);
						break;
						
					case eFriendUserListType.RECOMMEND:
						setupRecommend(response);
						break;
				}
				
				// This runs after the chosen setup method has stored its arrays, and it is skipped
				// when no callback was given.
				if( _onSuccess != null )
				{
					_onSuccess();
				}
			}
			else
			{
				OnApplicationError("Response Null " + ROOTING);
			}
		}
		
		/// <summary>
		/// Fills six follow-side models. All six are set to null first, so a response without a
		/// list leaves no stale data from an earlier call.
		/// </summary>
		private void setupFollow(FriendUserListResponse response)
		{
			// クリア
			MemoryDataStore.Instance.SetModel<DataFollow[]>(null);
			MemoryDataStore.Instance.SetModel<DataUserFollow[]>(null);
			MemoryDataStore.Instance.SetModel<DataUserGameFollow[]>(null);
			MemoryDataStore.Instance.SetModel<DataPartyFollow[]>(null);
			MemoryDataStore.Instance.SetModel<DataPartySubFollow[]>(null);
			MemoryDataStore.Instance.SetModel<DataDressFollow[]>(null);
			
			// A null list leaves all six models null, while an empty list stores six empty arrays.
			// Readers must therefore handle both cases.
			if(response.dataFriendUserList != null)
			{
				System.Collections.Generic.List<DataFollow> followList = new System.Collections.Generic.List<DataFollow>();
				System.Collections.Generic.List<DataUserFollow> userList = new System.Collections.Generic.List<DataUserFollow>();
				System.Collections.Generic.List<DataUserGameFollow> userGameList = new System.Collections.Generic.List<DataUserGameFollow>();
				System.Collections.Generic.List<DataPartyFollow> partyList = new System.Collections.Generic.List<DataPartyFollow>();
				System.Collections.Generic.List<DataPartySubFollow> partySubList = new System.Collections.Generic.List<DataPartySubFollow>();
				System.Collections.Generic.List<DataDressFollow> dressList = new System.Collections.Generic.List<DataDressFollow>();
				
				// Every record adds exactly one entry to each of the six lists, so the stored
				// arrays always share a length and index order. For example, three records give
				// three entries in each array, and index 1 of each array refers to the same user.
				foreach(DataFriendUser data in response.dataFriendUserList)
				{
					{
						DataFollow dataFollow = new DataFollow();
						// The owner id is parsed from Authorizer.savedXuid once per record. If
						// that string is null or not a valid unsigned number, ulong.Parse throws.
						// The clears above have already run by then, so the models stay null and
						// _onSuccess is not reached.
						dataFollow.userId = ulong.Parse(Authorizer.savedXuid);
						dataFollow.followUserId = data.userId;
						dataFollow.status = data.followStatus;
						followList.Add(dataFollow);
					}
					
					{
						DataUserFollow dataUserFollow = new DataUserFollow();
						dataUserFollow.userId = data.userId;
						dataUserFollow.openUserId = data.openUserId;
						dataUserFollow.userName = data.userName;
						dataUserFollow.userText = data.userText;
						userList.Add(dataUserFollow);
					}
					
					{
						DataUserGameFollow dataUserGameFollow = new DataUserGameFollow();
						dataUserGameFollow.userId = data.userId;
						dataUserGameFollow.tunerRank = data.tunerRank;
						dataUserGameFollow.lastLoginTime = data.lastLoginTime;
						userGameList.Add(dataUserGameFollow);
					}
					
					{
						// The response carries no party data, so every user gets the same fixed
						// party entry, with party 1 and column 1.
						DataPartyFollow dataPartyFollow = new DataPartyFollow();
						dataPartyFollow.userId = data.userId;
						dataPartyFollow.partyNo = 1;
						dataPartyFollow.partyColumn = 1;
						partyList.Add(dataPartyFollow);
					}
					
					{
						// subNo 0 and dressType 1 are the same fixed values that the follower and
						// recommend branches use.
						DataPartySubFollow dataPartySubFollow = new DataPartySubFollow();
						dataPartySubFollow.userId = data.userId;
						dataPartySubFollow.partyNo = 1;
						dataPartySubFollow.subNo = 0;
						dataPartySubFollow.dressType = 1;
						partySubList.Add(dataPartySubFollow);
					}
					
					{
						// Only these dress fields come from the record, so the single
						// DataDressFollow entry is the one dress the response describes for that
						// user.
						DataDressFollow dataDressFollow = new DataDressFollow();
						dataDressFollow.userId = data.userId;
						dataDressFollow.arousalFlag = data.arousalFlag;
						dataDressFollow.masterDressId = data.masterDressId;
						dataDressFollow.dressLevel = data.dressLevel;
						dressList.Add(dataDressFollow);
					}
				}
				
				// The arrays are stored only after the loop finishes, so other code never sees a
				// partly built set.
				MemoryDataStore.Instance.SetModel<DataFollow[]>(followList.ToArray());
				MemoryDataStore.Instance.SetModel<DataUserFollow[]>(userList.ToArray());
				MemoryDataStore.Instance.SetModel<DataUserGameFollow[]>(userGameList.ToArray());
				MemoryDataStore.Instance.SetModel<DataPartyFollow[]>(partyList.ToArray());
				MemoryDataStore.Instance.SetModel<DataPartySubFollow[]>(partySubList.ToArray());
				MemoryDataStore.Instance.SetModel<DataDressFollow[]>(dressList.ToArray());
			}			
		}
		
		/// <summary>
		/// This mirrors setupFollow on the follower-side types. The difference is that the record's
		/// userId goes into followerUserId, and the local user is stored as the owner.
		/// </summary>
		private void setupFollower(FriendUserListResponse response)
		{
			// クリア
			MemoryDataStore.Instance.SetModel<DataFollower[]>(null);
			MemoryDataStore.Instance.SetModel<DataUserFollower[]>(null);
			MemoryDataStore.Instance.SetModel<DataUserGameFollower[]>(null);
			MemoryDataStore.Instance.SetModel<DataPartyFollower[]>(null);
			MemoryDataStore.Instance.SetModel<DataPartySubFollower[]>(null);
			MemoryDataStore.Instance.SetModel<DataDressFollower[]>(null);

			// As with follow, a null list leaves the follower models null rather than empty.
			if(response.dataFriendUserList != null)
			{
				// ローカル変数
				System.Collections.Generic.List<DataFollower> followerList = new System.Collections.Generic.List<DataFollower>();
				System.Collections.Generic.List<DataUserFollower> userList = new System.Collections.Generic.List<DataUserFollower>();
				System.Collections.Generic.List<DataUserGameFollower> userGameList = new System.Collections.Generic.List<DataUserGameFollower>();
				System.Collections.Generic.List<DataPartyFollower> partyList = new System.Collections.Generic.List<DataPartyFollower>();
				System.Collections.Generic.List<DataPartySubFollower> partySubList = new System.Collections.Generic.List<DataPartySubFollower>();
				System.Collections.Generic.List<DataDressFollower> dressList = new System.Collections.Generic.List<DataDressFollower>();

				// データ構築
				foreach(DataFriendUser data in response.dataFriendUserList)
				{
					// フォロー
					{
						DataFollower dataFollower = new DataFollower();
						// This parses savedXuid per record in the same way, so the same failure on
						// a bad value applies here.
						dataFollower.userId = ulong.Parse(Authorizer.savedXuid);
						dataFollower.followerUserId = data.userId;
						dataFollower.status = data.followStatus;
						followerList.Add(dataFollower);
					}
					
					// ユーザー情報
					{
						DataUserFollower dataUserFollower = new DataUserFollower();
						dataUserFollower.userId = data.userId;
						dataUserFollower.openUserId = data.openUserId;
						dataUserFollower.userName = data.userName;
						dataUserFollower.userText = data.userText;
						userList.Add(dataUserFollower);
					}

					// ユーザーゲーム情報
					{
						DataUserGameFollower dataUserGameFollower = new DataUserGameFollower();
						dataUserGameFollower.userId = data.userId;
						dataUserGameFollower.tunerRank = data.tunerRank;
						dataUserGameFollower.lastLoginTime = data.lastLoginTime;
						userGameList.Add(dataUserGameFollower);
					}
					
					// パーティー情報
					{
						DataPartyFollower dataPartyFollower = new DataPartyFollower();
						dataPartyFollower.userId = data.userId;
						dataPartyFollower.partyNo = 1;
						dataPartyFollower.partyColumn = 1;
						partyList.Add(dataPartyFollower);						
					}
					
					// パーティーサブ情報
					{
						DataPartySubFollower dataPartySubFollower = new DataPartySubFollower();
						dataPartySubFollower.userId = data.userId;
						dataPartySubFollower.partyNo = 1;
						dataPartySubFollower.subNo = 0;	// リーダー
						dataPartySubFollower.dressType = 1; // 本人
						partySubList.Add(dataPartySubFollower);
					}
					
					// ドレス情報
					{
						DataDressFollower dataDressFollower = new DataDressFollower();
						dataDressFollower.userId = data.userId;
						dataDressFollower.arousalFlag = data.arousalFlag;
						dataDressFollower.masterDressId = data.masterDressId;
						dataDressFollower.dressLevel = data.dressLevel;
						dressList.Add(dataDressFollower);
					}
				}
					
				// データ保存
				MemoryDataStore.Instance.SetModel<DataFollower[]>(followerList.ToArray());
				// The arrays are written in the same order as the lists were built, and each has
				// one entry per record.
				MemoryDataStore.Instance.SetModel<DataUserFollower[]>(userList.ToArray());
				MemoryDataStore.Instance.SetModel<DataUserGameFollower[]>(userGameList.ToArray());
				MemoryDataStore.Instance.SetModel<DataPartyFollower[]>(partyList.ToArray());
				MemoryDataStore.Instance.SetModel<DataPartySubFollower[]>(partySubList.ToArray());
				MemoryDataStore.Instance.SetModel<DataDressFollower[]>(dressList.ToArray());
			}
		}
		
		/// <summary>
		/// The recommend branch stores five models, not six. No relation model with an owner id is
		/// built, so Authorizer.savedXuid is never parsed here.
		/// </summary>
		private void setupRecommend(FriendUserListResponse response)
		{
			// クリア
			MemoryDataStore.Instance.SetModel<DataUserRecommend[]>(null);
			// These are cleared to null first, as in the other branches, so an earlier recommend
			// result does not linger when the new list is absent.
			MemoryDataStore.Instance.SetModel<DataUserGameRecommend[]>(null);
			MemoryDataStore.Instance.SetModel<DataPartyRecommend[]>(null);
			MemoryDataStore.Instance.SetModel<DataPartySubRecommend[]>(null);
			MemoryDataStore.Instance.SetModel<DataDressRecommend[]>(null);
				
			// A null list leaves all five recommend models null, and an empty list stores empty
			// arrays.
			if(response.dataFriendUserList != null)
			{
				// ローカル変数
				System.Collections.Generic.List<DataUserRecommend> userList = new System.Collections.Generic.List<DataUserRecommend>();
				System.Collections.Generic.List<DataUserGameRecommend> userGameList = new System.Collections.Generic.List<DataUserGameRecommend>();
				System.Collections.Generic.List<DataPartyRecommend> partyList = new System.Collections.Generic.List<DataPartyRecommend>();
				System.Collections.Generic.List<DataPartySubRecommend> partySubList = new System.Collections.Generic.List<DataPartySubRecommend>();
				System.Collections.Generic.List<DataDressRecommend> dressList = new System.Collections.Generic.List<DataDressRecommend>();
				
				// データ構築
				foreach(DataFriendUser data in response.dataFriendUserList)
				{
					// ユーザー情報
					{
						DataUserRecommend dataUserRecommend = new DataUserRecommend();
						// The user id from the record is the only key linking the five recommend
						// arrays, apart from their shared index order.
						dataUserRecommend.userId = data.userId;
						dataUserRecommend.openUserId = data.openUserId;
						dataUserRecommend.userName = data.userName;
						dataUserRecommend.userText = data.userText;
						userList.Add(dataUserRecommend);
					}
					
					// ユーザーゲーム情報
					{
						DataUserGameRecommend dataUserGameRecommend = new DataUserGameRecommend();
						dataUserGameRecommend.userId = data.userId;
						dataUserGameRecommend.tunerRank = data.tunerRank;
						dataUserGameRecommend.lastLoginTime = data.lastLoginTime;
						userGameList.Add(dataUserGameRecommend);
					}
					
					// パーティー情報
					{
						DataPartyRecommend dataPartyRecommend = new DataPartyRecommend();
						dataPartyRecommend.userId = data.userId;
						// These are the same fixed party values used for follow and follower,
						// because the response carries no party details.
						dataPartyRecommend.partyNo = 1;
						dataPartyRecommend.partyColumn = 1;
						partyList.Add(dataPartyRecommend);						
					}
					
					// パーティーサブ情報
					{
						DataPartySubRecommend dataPartySubRecommend = new DataPartySubRecommend();
						dataPartySubRecommend.userId = data.userId;
						dataPartySubRecommend.partyNo = 1;
						dataPartySubRecommend.subNo = 0;	// リーダー
						dataPartySubRecommend.dressType = 1; // 本人
						partySubList.Add(dataPartySubRecommend);
					}
					
					// ドレス情報
					{
						DataDressRecommend dataDressRecommend = new DataDressRecommend();
						dataDressRecommend.userId = data.userId;
						// The dress values are copied straight from the record, as in the other
						// two branches.
						dataDressRecommend.arousalFlag = data.arousalFlag;
						dataDressRecommend.masterDressId = data.masterDressId;
						dataDressRecommend.dressLevel = data.dressLevel;
						dressList.Add(dataDressRecommend);
					}
				}
				
				// データ保存
				MemoryDataStore.Instance.SetModel<DataUserRecommend[]>(userList.ToArray());
				// The remaining recommend arrays are stored after the user array. Each holds one
				// entry per record in response order.
				MemoryDataStore.Instance.SetModel<DataUserGameRecommend[]>(userGameList.ToArray());
				MemoryDataStore.Instance.SetModel<DataPartyRecommend[]>(partyList.ToArray());
				MemoryDataStore.Instance.SetModel<DataPartySubRecommend[]>(partySubList.ToArray());
				MemoryDataStore.Instance.SetModel<DataDressRecommend[]>(dressList.ToArray());
			}
		}
	}
}
