/*
 * Sends the short quest-prepare request and, for a non-null reply, refreshes the in-memory store
 * with the player's party, character, dress and note-step data, plus two helper groups: follow and
 * recommend. Init builds one SignedMsgPackDataAPI POST to ROOTING and passes the decoded reply to
 * OnSuccess. For each group, OnSuccess first stores null for its six per-helper model arrays and
 * an empty array under its combination-ability key. If the reply holds that group's helper list,
 * it then flattens every DataQuestHelper into user, game, party, party-sub, dress and note-step
 * rows and stores them. Follow helpers also copy their reward flag onto the reply's follow list,
 * which is stored afterwards, and the caller's action runs last.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Magic
{
    /// <summary>
    /// 簡易クエスト準備のタスク.
    /// </summary>
    public class QuestPrepareShortTask : UniqueConnectionTask
    {
        /// <summary>
        /// ルート.
        /// </summary>
        private const string ROOTING = "/game_client/api/quest/prepare/short";

        /// <summary>
        /// リクエスト送信モデル.
        /// </summary>
        private QuestPrepareShortRequest _requestData = null;
        
        /// <summary>
        /// 成功時ハンドラー.
        /// </summary>
        private Action _onSuccess = null;

        /// <summary>
        /// 簡易クエスト準備のタスク.
        /// </summary>
        /// <param name="requestData">リクエスト送信モデル.</param>
        /// <param name="onSuccess">成功時のハンドラー.</param>
        public QuestPrepareShortTask(QuestPrepareShortRequest requestData, Action onSuccess)
        {
            // Both values are held until Init and OnSuccess run; onSuccess may be null, in which
            // case OnSuccess simply skips it.
            _requestData = requestData;
            _onSuccess = onSuccess;
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        public override void Init()
        {
            // A one-entry connection list: the request model is posted to the URL built from
            // ROOTING, and the decoded QuestPrepareShortResponse is handed to OnSuccess.
            connections = new List<Connection>
            {
                SignedMsgPackDataAPI.Post<QuestPrepareShortRequest, QuestPrepareShortResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        /// <summary>
        /// 通信成功ハンドラー
        /// </summary>
        /// <param name="response"></param>
        private void OnSuccess(QuestPrepareShortResponse response)
        {
            // A null reply writes nothing to the store and never runs the caller's action; the
            // else branch reports an application error instead.
            if (response != null)
            {
                // Mission state is saved through DataBattleMissionStateModel.Save rather than by a
                // direct SetModel call like the other models.
                DataBattleMissionStateModel missionStateModel = new DataBattleMissionStateModel();
                missionStateModel.Save(response.dataBattleMissionStateList);

                // パーティデータをユーザー情報
                MemoryDataStore.Instance.SetModel<DataParty[]>(response.dataPartyList);
                // The party-sub, character and dress arrays are stored exactly as received, with
                // no filtering or merging.
                MemoryDataStore.Instance.SetModel<DataPartySub[]>(response.dataPartySubList);
                MemoryDataStore.Instance.SetModel<DataCharacter[]>(response.dataCharacterList);
                MemoryDataStore.Instance.SetModel<DataDress[]>(response.dataDressList);

                MemoryDataStore.Instance.SetModel<DataDressNoteStep[]>(response.dataDressNoteStepList);

                // The six follow-helper arrays are set to null before the reply's helper list is
                // read, and they stay that way unless the branch below replaces them.
                MemoryDataStore.Instance.SetModel<DataUserFollow[]>(null);
                MemoryDataStore.Instance.SetModel<DataUserGameFollow[]>(null);
                MemoryDataStore.Instance.SetModel<DataPartyFollow[]>(null);
                MemoryDataStore.Instance.SetModel<DataPartySubFollow[]>(null);
                MemoryDataStore.Instance.SetModel<DataDressFollow[]>(null);
                MemoryDataStore.Instance.SetModel<DataDressNoteStepFollow[]>(null);
                // クエスト準備で使用状態になってる組わせ果を削除
                MemoryDataStore.Instance.SetModel<DataCombinationAbility[]>("BattleSelectHelperListTopStateFollowCombinationAbilityKey", new DataCombinationAbility[]{});

                // The six arrays are rebuilt only when the follow helper list is present; an empty
                // list runs the loop zero times and still stores six empty arrays rather than
                // null.
                if (response.dataQuestHelperListFollow != null)
                {
                    // Rows are appended in helper order, so index i of the user, game, party,
                    // party-sub and dress lists all describe the i-th helper, while the note-step
                    // list can hold zero or many rows per helper.
                    List<DataUserFollow> listUserFollow = new List<DataUserFollow>();
                    List<DataUserGameFollow> listUserGameFollow = new List<DataUserGameFollow>();
                    List<DataPartyFollow> listPartyFollow = new List<DataPartyFollow>();
                    List<DataPartySubFollow> listPartySubFollow = new List<DataPartySubFollow>();
                    List<DataDressFollow> listDressFollow = new List<DataDressFollow>();
                    List<DataDressNoteStepFollow> listDressNote = new List<DataDressNoteStepFollow>();

                    foreach (DataQuestHelper userData in response.dataQuestHelperListFollow)
                    {
                        // Profile fields are copied one to one; userId is the key that ties this
                        // row to the game, party, dress and note-step rows built below.
                        DataUserFollow data = new DataUserFollow();
                        data.userId = userData.userId;
                        data.openUserId = userData.openUserId;
                        data.userName = userData.userName;
                        data.userText = userData.userText;
                        listUserFollow.Add(data);

                        // Rank and last login time go into a separate game row keyed by the same
                        // userId.
                        DataUserGameFollow dataGame = new DataUserGameFollow();
                        dataGame.userId = userData.userId;
                        dataGame.tunerRank = userData.tunerRank;
                        dataGame.lastLoginTime = userData.lastLoginTime;
                        listUserGameFollow.Add(dataGame);

                        // Each helper gets exactly one party row, with partyNo and partyColumn
                        // fixed at 1, pointing at the helper's character.
                        DataPartyFollow model = new DataPartyFollow();
                        model.userId = userData.userId;
                        model.partyNo = 1;
                        model.partyColumn = 1;
                        model.dataCharacterId = userData.dataCharacterId;
                        listPartyFollow.Add(model);

                        // The matching party-sub row uses the same partyNo of 1, subNo 0 and
                        // dressType fixed at 1, and links the helper's dress to its character.
                        DataPartySubFollow modelSub = new DataPartySubFollow();
                        modelSub.userId = userData.userId;
                        modelSub.partyNo = 1;
                        modelSub.subNo = 0;
                        modelSub.dressType = 1;
                        modelSub.dataDressId = userData.dataDressId;
                        modelSub.dataCharacterId = userData.dataCharacterId;
                        listPartySubFollow.Add(modelSub);

                        // The dress row carries the helper's dress id, master dress id, level,
                        // flag and retype count, so it can be found by userId and dataDressId.
                        DataDressFollow dress = new DataDressFollow();
                        dress.userId = userData.userId;
                        dress.dataDressId = userData.dataDressId;
                        dress.arousalFlag = userData.arousalFlag;
                        dress.countDressRetype = userData.countDressRetype;
                        dress.masterDressId = userData.masterDressId;
                        dress.dressLevel = userData.dressLevel;
                        listDressFollow.Add(dress);

                        // A null id string yields no note-step rows for this helper; an empty
                        // string splits into one empty item that fails to parse, so it also yields
                        // none.
                        if (userData.masterDressNoteStepIds != null)
                        {
                            int numberID;
                            // The step ids arrive as one comma-separated string; for example
                            // "101,102,x" splits into three items, of which 101 and 102 become
                            // rows and "x" is skipped.
                            string[] stepIDList = userData.masterDressNoteStepIds.Split(',');
                            foreach (string stepID in stepIDList)
                            {
                                // int.TryParse drops any item that is not an integer, including
                                // the empty item left by a trailing comma, so a malformed entry
                                // loses only that step and not the whole reply; items with
                                // surrounding spaces such as " 102" still parse.
                                if (int.TryParse(stepID, out numberID))
                                {
                                    // Each parsed id becomes one step row tied to the helper's
                                    // user, dress and master dress.
                                    DataDressNoteStepFollow step = new DataDressNoteStepFollow();
                                    step.masterDressNoteStepId = numberID;
                                    step.userId = userData.userId;
                                    step.dataDressId = userData.dataDressId;
                                    step.masterDressId = userData.masterDressId;
                                    step.stepStatus = 2;// 以下の特記事項に従って2完了にしておく
                                    /* [特記事項]
                                    　コンサルト機能仕様
                                      フレンドヘルパー準備取得APIでは
                                      「いつかお願い」は恩義課題で設定されたステップを含めて取得ができます。
                                     */
                                    listDressNote.Add(step);
                                }
                            }
                        }
                        // 外部フレンドヘルパーリストを探す
                        if (response.dataFollowList != null)
                        {
                            // Linear search of the reply's follow list for the entry whose
                            // followUserId matches this helper; GetLength(0) is simply the array's
                            // length.
                            for (int loop = 0; loop < response.dataFollowList.GetLength(0); loop++)
                            {
                                if (response.dataFollowList[loop].followUserId == userData.userId)
                                {
                                    // The flag is written into the reply's own array, so it
                                    // reaches the store only through the DataFollow write after
                                    // both branches; because of the break, only the first matching
                                    // entry is updated.
                                    response.dataFollowList[loop].isFriendHelperReward = userData.isFriendHelperReward;
                                    break;
                                }
                            }
                        }
                    }
                    // ユーザー情報更新
                    MemoryDataStore.Instance.SetModel<DataUserFollow[]>(listUserFollow.ToArray());
                    // These writes replace the nulls stored above; each ToArray call passes a new
                    // array built from its list.
                    MemoryDataStore.Instance.SetModel<DataUserGameFollow[]>(listUserGameFollow.ToArray());
                    MemoryDataStore.Instance.SetModel<DataPartyFollow[]>(listPartyFollow.ToArray());
                    MemoryDataStore.Instance.SetModel<DataPartySubFollow[]>(listPartySubFollow.ToArray());
                    MemoryDataStore.Instance.SetModel<DataDressFollow[]>(listDressFollow.ToArray());
                    MemoryDataStore.Instance.SetModel<DataDressNoteStepFollow[]>(listDressNote.ToArray());
                }

                // The recommend group repeats the same sequence under its own model types and its
                // own combination-ability key: null first, then a rebuild if its list is present.
                MemoryDataStore.Instance.SetModel<DataUserRecommend[]>(null);
                MemoryDataStore.Instance.SetModel<DataUserGameRecommend[]>(null);
                MemoryDataStore.Instance.SetModel<DataPartyRecommend[]>(null);
                MemoryDataStore.Instance.SetModel<DataPartySubRecommend[]>(null);
                MemoryDataStore.Instance.SetModel<DataDressRecommend[]>(null);
                MemoryDataStore.Instance.SetModel<DataDressNoteStepRecommend[]>(null);
                // クエスト準備で使用状態になってる組わせ果を削除
                MemoryDataStore.Instance.SetModel<DataCombinationAbility[]>("BattleSelectHelperListTopStateRecommendCombinationAbilityKey", new DataCombinationAbility[] { });

                // This rebuild matches the follow branch, except that no dataFollowList entry is
                // touched for recommend helpers.
                if (response.dataQuestHelperListRecommend != null)
                {
                    List<DataUserRecommend> listUserRecommend = new List<DataUserRecommend>();
                    List<DataUserGameRecommend> listUserGameRecommend = new List<DataUserGameRecommend>();
                    List<DataPartyRecommend> listPartyRecommend = new List<DataPartyRecommend>();
                    List<DataPartySubRecommend> listPartySubRecommend = new List<DataPartySubRecommend>();
                    List<DataDressRecommend> listDressRecommend = new List<DataDressRecommend>();
                    List<DataDressNoteStepRecommend> listDressNoteStep = new List<DataDressNoteStepRecommend>();
                    // As with follow helpers, an empty recommend list still stores six empty
                    // arrays.
                    foreach (DataQuestHelper userData in response.dataQuestHelperListRecommend)
                    {
                        DataUserRecommend data = new DataUserRecommend();
                        data.userId = userData.userId;
                        data.openUserId = userData.openUserId;
                        data.userName = userData.userName;
                        data.userText = userData.userText;
                        listUserRecommend.Add(data);

                        DataUserGameRecommend dataGame = new DataUserGameRecommend();
                        dataGame.userId = userData.userId;
                        dataGame.tunerRank = userData.tunerRank;
                        dataGame.lastLoginTime = userData.lastLoginTime;
                        listUserGameRecommend.Add(dataGame);

                        DataPartyRecommend model = new DataPartyRecommend();
                        model.userId = userData.userId;
                        model.partyNo = 1;
                        model.partyColumn = 1;
                        model.dataCharacterId = userData.dataCharacterId;
                        listPartyRecommend.Add(model);

                        DataPartySubRecommend modelSub = new DataPartySubRecommend();
                        modelSub.userId = userData.userId;
                        modelSub.partyNo = 1;
                        modelSub.subNo = 0;
                        modelSub.dressType = 1;
                        modelSub.dataDressId = userData.dataDressId;
                        modelSub.dataCharacterId = userData.dataCharacterId;
                        listPartySubRecommend.Add(modelSub);

                        DataDressRecommend dress = new DataDressRecommend();
                        dress.userId = userData.userId;
                        dress.dataDressId = userData.dataDressId;
                        dress.arousalFlag = userData.arousalFlag;
                        dress.countDressRetype = userData.countDressRetype;
                        dress.masterDressId = userData.masterDressId;
                        dress.dressLevel = userData.dressLevel;
                        listDressRecommend.Add(dress);

                        // The parsing matches the follow branch: null gives no rows, unparsable
                        // items are skipped, and each integer becomes a step with stepStatus 2.
                        if (userData.masterDressNoteStepIds != null)
						{
                            int numberID;
							string[] stepIDList = userData.masterDressNoteStepIds.Split(',');
							foreach (string stepID in stepIDList)
							{
                                if (int.TryParse(stepID, out numberID))
                                {
                                    DataDressNoteStepRecommend step = new DataDressNoteStepRecommend();
                                    step.masterDressNoteStepId = numberID;
                                    step.userId = userData.userId;
                                    step.dataDressId = userData.dataDressId;
                                    step.masterDressId = userData.masterDressId;
                                    step.stepStatus = 2;// 以下の特記事項に従って2完了にしておく
													  /* [特記事項]
													  　コンサルト機能仕様
													    フレンドヘルパー準備取得APIでは
													    「いつかお願い」は恩義課題で設定されたステップを含めて取得ができます。
													   */
                                    listDressNoteStep.Add(step);
                                }
							}
						}                      
                    }
                    // ユーザー情報更新
                    MemoryDataStore.Instance.SetModel<DataUserRecommend[]>(listUserRecommend.ToArray());
                    // The rebuilt recommend arrays replace the nulls stored before the branch.
                    MemoryDataStore.Instance.SetModel<DataUserGameRecommend[]>(listUserGameRecommend.ToArray());
                    MemoryDataStore.Instance.SetModel<DataPartyRecommend[]>(listPartyRecommend.ToArray());
                    MemoryDataStore.Instance.SetModel<DataPartySubRecommend[]>(listPartySubRecommend.ToArray());
                    MemoryDataStore.Instance.SetModel<DataDressRecommend[]>(listDressRecommend.ToArray());
                    MemoryDataStore.Instance.SetModel<DataDressNoteStepRecommend[]>(listDressNoteStep.ToArray());
                }
                // フォロー（フォローワー）情報更新
                MemoryDataStore.Instance.SetModel<DataFollow[]>(response.dataFollowList);
                // The follow list stored just above includes any isFriendHelperReward values
                // copied from follow helpers; otherwise both lists are stored as received, whether
                // or not either helper list was present.
                MemoryDataStore.Instance.SetModel<DataFollower[]>(response.dataFollowerList);

                // The caller's action runs only after every store write, so it sees the refreshed
                // models.
                if (_onSuccess != null)
                {
                    _onSuccess();
                }
            }
            else
            {
                // The message includes the route, so this task's null reply can be told apart from
                // the same error in other tasks.
                OnApplicationError("Response Null " + ROOTING);
            }
        }
    }
}
