/*
 * Requests one user's friend data from the server and merges that user into cached lists in the
 * shared MemoryDataStore. Init builds a single signed POST connection whose success handler is
 * OnSuccess. OnSuccess branches on the list type stored in the request to setupFollow,
 * setupFollower or setupRecommend. Each of these reads the cached character and game-user arrays
 * for its list, updates or appends the entry for the responding user, and writes both arrays back
 * only when something changed. It then stores event data and runs the optional callback last, so
 * the callback sees the updated store.
 */
namespace Magic
{
    /// <summary>
    /// Holds the request and callback from construction until the response arrives, so one instance
    /// serves exactly one request.
    /// </summary>
    public class FriendUserTask : UniqueConnectionTask
    {
        /// <summary>
        /// Relative route, turned into a full URL in Init and also reused in the error message when
        /// the response is null.
        /// </summary>
        private const string ROOTING = "/game_client/api/friend/user";

        /// <summary>
        /// リクエストデータです.
        /// </summary>
        private FriendUserRequest _requestData;

        /// <summary>
        /// 成功後に任意に実行するコールバック
        /// </summary>
        private System.Action _onSuccess;

        /// <summary>
        /// コンストラクタです.
        /// </summary>
        public FriendUserTask(FriendUserRequest requestData, System.Action onSuccess)
        {
            // Kept so OnSuccess can read listType from it after the response arrives; the request
            // does not come back with the response.
            _requestData = requestData;
            // May be null; OnSuccess checks for null before invoking it.
            _onSuccess = onSuccess;
        }

        /// <summary>
        /// Builds the connection list expected by the base task; the list holds one POST that sends
        /// _requestData and routes a decoded FriendUserResponse to OnSuccess.
        /// </summary>
        public override void Init()
        {
            connections = new System.Collections.Generic.List<Aries.Http.Connection>()
            {
                SignedMsgPackDataAPI.Post<FriendUserRequest, FriendUserResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        /// <summary>
        /// 成功した場合に呼ばれます.
        /// </summary>
        private void OnSuccess(FriendUserResponse response)
        {
            // A null response skips every store update and the callback, and reports an
            // application error instead.
            if (response != null)
            {
                // プレイヤーが表示しているリストの種別に応じて処理を実行
                switch(_requestData.listType)
                {
                    // Each case writes into its own pair of cached types, so a FOLLOW response
                    // never touches follower or recommend data. A listType outside these three
                    // cases updates no list and stores no DataFriendUserUpdate, but the event
                    // models below are still stored.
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

                // フレンド用の各種イベント情報を保持する
                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(response.dataUserEvent);
                // These three SetModel calls run for every non-null response, whatever the list
                // type.
                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(response.dataEventRankingScoreList);
                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(response.dataRaidCount);

                // コールバックが登録されている場合はコールバックを実行
                if(_onSuccess != null)
                {
                    // Runs only after all SetModel calls above, so a callback that reads the store
                    // sees this response's data.
                    _onSuccess();
                }
            }
            else
            {
                // The message combines the fixed prefix with ROOTING to show which endpoint
                // returned nothing.
                OnApplicationError("Response Null " + ROOTING);
            }
        }

        /// <summary>
        /// フォローリストの処理です
        /// </summary>
        private void setupFollow(FriendUserResponse response)
        {
            // A fresh result object is made on every call and stored at the end even when
            // dataFriendUser is null, so readers get a new object for each response.
            var friendUserUpdate = new DataFriendUserUpdate();
            // Without a friend user in the response there is nothing to merge, and the cached
            // arrays are left untouched.
            if (response.dataFriendUser != null)
            {
                // Starts empty so that, when no array has been cached yet, the user becomes its
                // first entry.
                var serverCharacterData = new System.Collections.Generic.List<DataCharacterFollow>();

                // フレンドユーザーのキャラクター情報の更新
                {
                    int index = 0;
                    // GetModel is called twice, once for the null check and once for the copy.
                    if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataCharacterFollow[]>() != null)
                    {
                        // Copying the cached array into a new list lets Add work; appended entries
                        // reach the store only through the SetModel call further down.
                        serverCharacterData = new System.Collections.Generic.List<DataCharacterFollow>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataCharacterFollow[]>());
                    }

                    // フレンドユーザーのデータが登録済みか検索
                    index = serverCharacterData.FindIndex(x => x.userId == response.dataFriendUser.userId);
                    // Example: the cache holds user 10 with masterCharacterId 3 and the response
                    // has user 10 with masterCharacterId 5, so the index is found, the fields
                    // differ and are overwritten, and the flag is set. If the response has user 11
                    // and the cache doesn't, FindIndex returns -1 and the else branch appends.
                    if (index >= 0)
                    {
                        // 同じデータの場合は更新したくないので、データの差異がある場合に更新したと判定させる
                        if (serverCharacterData[index].userId != response.dataFriendUser.userId ||
                            serverCharacterData[index].masterCharacterId != response.dataFriendUser.masterCharacterId ||
                            serverCharacterData[index].relianceLevel != response.dataFriendUser.relianceLevel ||
                            serverCharacterData[index].masterRaraRankId != response.dataFriendUser.masterRaraRankId)
                        {
                            // 登録済みの場合（異動がある場合は更新）
                            serverCharacterData[index].userId = response.dataFriendUser.userId;
                            // The elements are assigned through the list indexer, so they are
                            // reference types, and these writes change the same objects that the
                            // cached array holds.
                            serverCharacterData[index].masterCharacterId = response.dataFriendUser.masterCharacterId;
                            serverCharacterData[index].relianceLevel = response.dataFriendUser.relianceLevel;
                            serverCharacterData[index].masterRaraRankId = response.dataFriendUser.masterRaraRankId;

                            // データが更新されたフラグを有効化
                            friendUserUpdate.isDataUpdate = true;
                        }
                    }
                    else
                    {
                        // まだ登録されていないので新規作成
                        var newData = new DataCharacterFollow();
                        // A new entry copies the same four fields that the comparison above
                        // checks.
                        newData.userId = response.dataFriendUser.userId;
                        newData.masterCharacterId = response.dataFriendUser.masterCharacterId;
                        newData.relianceLevel = response.dataFriendUser.relianceLevel;
                        newData.masterRaraRankId = response.dataFriendUser.masterRaraRankId;

                        serverCharacterData.Add(newData);

                        // データが更新されたフラグを有効化
                        friendUserUpdate.isDataUpdate = true;
                    }
                }

                // The game-user list is merged separately from the character list, and a change in
                // either one sets the shared flag.
                var serverUserData = new System.Collections.Generic.List<DataUserGameFollow>();

                // フレンドユーザーのゲームユーザー情報の更新
                {
                    int index = 0;
                    // As with the character array, a missing cache falls back to the empty list
                    // created above.
                    if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserGameFollow[]>() != null)
                    {
                        serverUserData = new System.Collections.Generic.List<DataUserGameFollow>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserGameFollow[]>());
                    }

                    // フレンドユーザーのデータが登録済みか検索
                    index = serverUserData.FindIndex(x => x.userId == response.dataFriendUser.userId);
                    // Only favoriteMasterCharacterId is compared here, and it is taken from the
                    // response's masterCharacterId, so a change of character alone is enough to
                    // set the flag. Example: a stored favorite of 3 and a response of 5 gives an
                    // update.
                    if (index >= 0)
                    {
                        // 変更が無い場合も更新したくないので、データの差異がある場合に更新したと判定にさせる
                        if (serverUserData[index].favoriteMasterCharacterId != response.dataFriendUser.masterCharacterId)
                        {
                            // 登録済みの場合（異動がある場合は更新）
                            serverUserData[index].favoriteMasterCharacterId = response.dataFriendUser.masterCharacterId;

                            // データが更新されたフラグを有効化
                            friendUserUpdate.isDataUpdate = true;
                        }
                    }
                    else
                    {
                        // The game-user entry stores only the user id and the favorite character,
                        // taken from masterCharacterId.
                        var newData = new DataUserGameFollow();
                        newData.userId = response.dataFriendUser.userId;
                        newData.favoriteMasterCharacterId = response.dataFriendUser.masterCharacterId;

                        serverUserData.Add(newData);

                        // データが更新されたフラグを有効化
                        friendUserUpdate.isDataUpdate = true;
                    }
                }

                // 変更があったデータが存在する場合は更新するのでModelを再設定する
                if (friendUserUpdate.isDataUpdate)
                {
                    // Both arrays are written back together whenever either merge set the flag, so
                    // one unchanged array may be rewritten along with a changed one.
                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(serverCharacterData.ToArray());
                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(serverUserData.ToArray());
                }
            }

            // フレンド情報の更新結果を保持
            Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(friendUserUpdate);
        }

        /// <summary>
        /// フォロワ－リストの処理です
        /// </summary>
        private void setupFollower(FriendUserResponse response)
        {
            // Same merge as setupFollow, applied to the follower types; the follow and recommend
            // caches are not touched.
            var friendUserUpdate = new DataFriendUserUpdate();
            // A null friend user leaves the follower cache as it was and still stores a new result
            // object below.
            if (response.dataFriendUser != null)
            {
                var serverCharacterData = new System.Collections.Generic.List<DataCharacterFollower>();

                // フレンドユーザーのキャラクター情報の更新
                {
                    int index = 0;
                    // An empty or missing follower cache means the responding user is appended as
                    // a new entry.
                    if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataCharacterFollower[]>() != null)
                    {
                        serverCharacterData = new System.Collections.Generic.List<DataCharacterFollower>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataCharacterFollower[]>());
                    }

                    // フレンドユーザーのデータが登録済みか検索
                    index = serverCharacterData.FindIndex(x => x.userId == response.dataFriendUser.userId);
                    // A match on userId means the user is already cached, so only the other three
                    // fields can actually differ.
                    if (index >= 0)
                    {
                        // 同じデータの場合は更新したくないので、データの差異がある場合に更新したと判定させる
                        if(serverCharacterData[index].userId != response.dataFriendUser.userId ||
                            serverCharacterData[index].masterCharacterId != response.dataFriendUser.masterCharacterId ||
                            serverCharacterData[index].relianceLevel != response.dataFriendUser.relianceLevel ||
                            serverCharacterData[index].masterRaraRankId != response.dataFriendUser.masterRaraRankId)
                        {
                            // 登録済みの場合（異動がある場合は更新）
                            serverCharacterData[index].userId = response.dataFriendUser.userId;
                            // These writes change the cached follower object in place, and the
                            // flag marks that change so the arrays are written back.
                            serverCharacterData[index].masterCharacterId = response.dataFriendUser.masterCharacterId;
                            serverCharacterData[index].relianceLevel = response.dataFriendUser.relianceLevel;
                            serverCharacterData[index].masterRaraRankId = response.dataFriendUser.masterRaraRankId;

                            // データが更新されたフラグを有効化
                            friendUserUpdate.isDataUpdate = true;
                        }
                    }
                    else
                    {
                        // まだ登録されていないので新規作成
                        var newData = new DataCharacterFollower();
                        // A new follower entry gets the same four fields that are compared when an
                        // entry already exists.
                        newData.userId = response.dataFriendUser.userId;
                        newData.masterCharacterId = response.dataFriendUser.masterCharacterId;
                        newData.relianceLevel = response.dataFriendUser.relianceLevel;
                        newData.masterRaraRankId = response.dataFriendUser.masterRaraRankId;

                        serverCharacterData.Add(newData);

                        // データが更新されたフラグを有効化
                        friendUserUpdate.isDataUpdate = true;
                    }
                }

                var serverUserData = new System.Collections.Generic.List<DataUserGameFollower>();

                // フレンドユーザーのゲームユーザー情報の更新
                {
                    int index = 0;
                    // The follower game-user cache is read separately from the follower character
                    // cache, and either one may be missing.
                    if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserGameFollower[]>() != null)
                    {
                        serverUserData = new System.Collections.Generic.List<DataUserGameFollower>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserGameFollower[]>());
                    }

                    // フレンドユーザーのデータが登録済みか検索
                    index = serverUserData.FindIndex(x => x.userId == response.dataFriendUser.userId);
                    if (index >= 0)
                    {
                        // 変更が無い場合も更新したくないので、データの差異がある場合に更新したと判定にさせる
                        if (serverUserData[index].favoriteMasterCharacterId != response.dataFriendUser.masterCharacterId)
                        {
                            // 登録済みの場合（異動がある場合は更新）
                            serverUserData[index].favoriteMasterCharacterId = response.dataFriendUser.masterCharacterId;

                            // データが更新されたフラグを有効化
                            friendUserUpdate.isDataUpdate = true;
                        }
                    }
                    else
                    {
                        // A missing follower game-user entry is created with only the user id and
                        // favorite character.
                        var newData = new DataUserGameFollower();
                        newData.userId = response.dataFriendUser.userId;
                        newData.favoriteMasterCharacterId = response.dataFriendUser.masterCharacterId;

                        serverUserData.Add(newData);

                        // データが更新されたフラグを有効化
                        friendUserUpdate.isDataUpdate = true;
                    }
                }

                // 変更があったデータが存在する場合は更新するのでModelを再設定する
                if (friendUserUpdate.isDataUpdate)
                {
                    // Write-back happens only when the flag is set, which keeps the stored arrays
                    // unchanged when the response adds nothing new.
                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(serverCharacterData.ToArray());
                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(serverUserData.ToArray());
                }
            }

            // フレンド情報の更新結果を保持
            Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(friendUserUpdate);
        }

        /// <summary>
        /// レコメンドリストの処理です
        /// </summary>
        private void setupRecommend(FriendUserResponse response)
        {
            // Same merge as setupFollow, applied to the recommend types, with its own result
            // object stored at the end.
            var friendUserUpdate = new DataFriendUserUpdate();
            if (response.dataFriendUser != null)
            {
                var serverCharacterData = new System.Collections.Generic.List<DataCharacterRecommend>();

                // フレンドユーザーのキャラクター情報の更新
                {
                    int index = 0;
                    // With no recommend array cached, the list stays empty and the user is added
                    // as its first element.
                    if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataCharacterRecommend[]>() != null)
                    {
                        serverCharacterData = new System.Collections.Generic.List<DataCharacterRecommend>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataCharacterRecommend[]>());
                    }

                    // フレンドユーザーのデータが登録済みか検索
                    index = serverCharacterData.FindIndex(x => x.userId == response.dataFriendUser.userId);
                    // Example: a cached relianceLevel of 2 against a response value of 4 triggers
                    // the overwrite, even when the other fields match.
                    if (index >= 0)
                    {
                        // 同じデータの場合は更新したくないので、データの差異がある場合に更新したと判定させる
                        if (serverCharacterData[index].userId != response.dataFriendUser.userId ||
                            serverCharacterData[index].masterCharacterId != response.dataFriendUser.masterCharacterId ||
                            serverCharacterData[index].relianceLevel != response.dataFriendUser.relianceLevel ||
                            serverCharacterData[index].masterRaraRankId != response.dataFriendUser.masterRaraRankId)
                        {
                            // 登録済みの場合（異動がある場合は更新）
                            serverCharacterData[index].userId = response.dataFriendUser.userId;
                            serverCharacterData[index].masterCharacterId = response.dataFriendUser.masterCharacterId;
                            serverCharacterData[index].relianceLevel = response.dataFriendUser.relianceLevel;
                            serverCharacterData[index].masterRaraRankId = response.dataFriendUser.masterRaraRankId;

                            // データが更新されたフラグを有効化
                            friendUserUpdate.isDataUpdate = true;
                        }
                    }
                    else
                    {
                        // まだ登録されていないので新規作成
                        var newData = new DataCharacterRecommend();
                        // The new recommend entry mirrors the four fields compared in the branch
                        // above.
                        newData.userId = response.dataFriendUser.userId;
                        newData.masterCharacterId = response.dataFriendUser.masterCharacterId;
                        newData.relianceLevel = response.dataFriendUser.relianceLevel;
                        newData.masterRaraRankId = response.dataFriendUser.masterRaraRankId;

                        serverCharacterData.Add(newData);

                        // データが更新されたフラグを有効化
                        friendUserUpdate.isDataUpdate = true;
                    }
                }

                var serverUserData = new System.Collections.Generic.List<DataUserGameRecommend>();

                // フレンドユーザーのゲームユーザー情報の更新
                {
                    int index = 0;
                    // The recommend game-user cache is copied into a list that is independent of
                    // the stored array.
                    if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserGameRecommend[]>() != null)
                    {
                        serverUserData = new System.Collections.Generic.List<DataUserGameRecommend>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserGameRecommend[]>());
                    }

                    // フレンドユーザーのデータが登録済みか検索
                    index = serverUserData.FindIndex(x => x.userId == response.dataFriendUser.userId);
                    if (index >= 0)
                    {
                        // 変更が無い場合も更新したくないので、データの差異がある場合に更新したと判定にさせる
                        if (serverUserData[index].favoriteMasterCharacterId != response.dataFriendUser.masterCharacterId)
                        {
                            // 登録済みの場合（異動がある場合は更新）
                            serverUserData[index].favoriteMasterCharacterId = response.dataFriendUser.masterCharacterId;

                            // データが更新されたフラグを有効化
                            friendUserUpdate.isDataUpdate = true;
                        }
                    }
                    else
                    {
                        // The entry is created with the user id and the favorite character only.
                        var newData = new DataUserGameRecommend();
                        newData.userId = response.dataFriendUser.userId;
                        newData.favoriteMasterCharacterId = response.dataFriendUser.masterCharacterId;

                        serverUserData.Add(newData);

                        // データが更新されたフラグを有効化
                        friendUserUpdate.isDataUpdate = true;
                    }
                }

                // 変更があったデータが存在する場合は更新するのでModelを再設定する
                if (friendUserUpdate.isDataUpdate)
                {
                    // Both recommend arrays are replaced in the store only when either merge
                    // recorded a change.
                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(serverCharacterData.ToArray());
                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(serverUserData.ToArray());
                }
            }

            // フレンド情報の更新結果を保持
            Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(friendUserUpdate);
        }
    }
}
