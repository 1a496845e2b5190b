/*
 * Sends one signed MsgPack POST for a quest helper and, on success, merges the helper's returned
 * dress state into the in-memory store. Init stores a shared update-flag model and builds the
 * single connection. OnSuccess then looks for the helper's user in the follow list, falling back
 * to the recommend list, and updates the matching dress record and note-step records of that
 * list's kind. The same DataQuestHelperUpdate instance is stored in Init and stored again whenever
 * a change is written, so its isDataUpdate flag marks whether anything changed. The caller's
 * callback runs only when no lookup fails.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Magic
{
	public class QuestHelperTask : UniqueConnectionTask {

		/// <summary>
		/// GlobalDefine.CreateConnectionApiUrl turns this route into the request URL. It is also
		/// appended to each error message, so failures name this endpoint.
		/// </summary>
		private const string ROOTING = "/game_client/api/quest/helper";
		
		/// <summary>
		/// Sent as the request body. Its did field also picks which dress record OnSuccess updates.
		/// </summary>
		private QuestHelperRequest _requestData;
		/// <summary>
		/// Called with no arguments after a successful merge. It may be null, in which case it is
		/// skipped.
		/// </summary>
		private System.Action _onSuccess;

        /// <summary>
        /// One flag object per task, shared by Init and OnSuccess. The store is given this same
        /// instance each time, so setting isDataUpdate and storing it again republishes the change.
        /// </summary>
        private DataQuestHelperUpdate dataQuestHelperUpdate = new DataQuestHelperUpdate();

        public QuestHelperTask(QuestHelperRequest requestData, System.Action onSuccess)
		{
            _requestData = requestData;
            _onSuccess = onSuccess;
            // Starts false, so the model stored by Init reports no change until OnSuccess writes
            // one.
            dataQuestHelperUpdate.isDataUpdate = false;
        }

		public override void Init()
		{
			// Stores the cleared flag before the request is built, so the store holds this task's
			// flag even when the response changes nothing.
			Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataQuestHelperUpdate>(dataQuestHelperUpdate);

            // The list holds exactly one POST, and its reply is routed to OnSuccess.
            connections = new List<Aries.Http.Connection>()
			{

				SignedMsgPackDataAPI.Post<QuestHelperRequest, QuestHelperResponse>(
                    GlobalDefine.CreateConnectionApiUrl(ROOTING),
					_requestData,
					OnSuccess)
			};
		}

		/// <summary>
		/// Every path that calls OnApplicationError returns without invoking _onSuccess. A response
		/// whose dataQuestHelper is null skips the merge entirely and still counts as success.
		/// </summary>
		private void OnSuccess(QuestHelperResponse response)
		{
			if (response != null)
			{
                if (response.dataQuestHelper != null)
                {
                    int i;
                    int tempDressNoteStepId;
                    int targetIndex;
                    // A missing follow array is treated as empty, so the lookup falls through to
                    // the recommend branch instead of failing.
                    List<DataUserFollow> listFollow = new List<DataUserFollow>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserFollow[]>() ?? new DataUserFollow[0]);
                    // FindIndex gives -1 when the helper's user is not followed. A user present in
                    // both lists is handled only by the follow branch.
                    targetIndex = listFollow.FindIndex(x => x.userId == response.dataQuestHelper.userId);
                    if (targetIndex >= 0)
                    {
                        DataDressFollow[] dataDressFollowArray = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataDressFollow[]>();
                        // With no stored dress array, the dress update is skipped without error
                        // and processing goes on to the note steps.
                        if (dataDressFollowArray != null)
                        {
                            for (i = 0; i < dataDressFollowArray.GetLength(0); i++)
                            {
                                // A record must match both the helper's user and the dress id from
                                // the request, not the dress id in the response.
                                if (dataDressFollowArray[i].userId == response.dataQuestHelper.userId
                                    && dataDressFollowArray[i].dataDressId == _requestData.did)
                                {
                                    // The writes and store calls happen only when at least one of
                                    // the four fields differs, so an unchanged record leaves the
                                    // flag as it was.
                                    if (dataDressFollowArray[i].masterDressId != response.dataQuestHelper.masterDressId
                                        || dataDressFollowArray[i].arousalFlag != response.dataQuestHelper.arousalFlag
                                        || dataDressFollowArray[i].countDressRetype != response.dataQuestHelper.countDressRetype
                                        || dataDressFollowArray[i].dressLevel != response.dataQuestHelper.dressLevel)
                                    {
                                        dataDressFollowArray[i].masterDressId = response.dataQuestHelper.masterDressId;
                                        dataDressFollowArray[i].arousalFlag = response.dataQuestHelper.arousalFlag;
                                        dataDressFollowArray[i].countDressRetype = response.dataQuestHelper.countDressRetype;
                                        dataDressFollowArray[i].dressLevel = response.dataQuestHelper.dressLevel;
                                        dataQuestHelperUpdate.isDataUpdate = true;
                                        Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataQuestHelperUpdate>(dataQuestHelperUpdate);
                                        Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataDressFollow[]>(dataDressFollowArray);
                                    }
                                    // Stops at the first match, which leaves i below the length;
                                    // the check after the loop relies on that.
                                    break;
                                }
                            }
                            // i reaches the length only when no record matched, including when the
                            // array is empty. For a length of 0 the loop never runs, 0 >= 0 raises
                            // the error, and the callback is not called.
                            if (i >= dataDressFollowArray.GetLength(0))
                            {
                                OnApplicationError("userId not found in DataDressFollow " + ROOTING);
                                return;
                            }
                        }

                        // A null id string skips the note-step merge, and the callback still runs.
                        if (response.dataQuestHelper.masterDressNoteStepIds != null)
                        {
                            List<DataDressNoteStepFollow> listDressNoteStep;
                            // The stored array is copied into a list so new entries can be
                            // appended. The stored array is replaced only at the end, and only if
                            // the flag is set.
                            if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataDressNoteStepFollow[]>() == null)
                            {
                                listDressNoteStep = new List<DataDressNoteStepFollow>();
                            }
                            else
                            {
                                listDressNoteStep = new List<DataDressNoteStepFollow>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataDressNoteStepFollow[]>());
                            }
                            // Ids arrive as one comma-separated string. For example, "12,abc,15"
                            // gives three tokens, of which only 12 and 15 parse. Empty tokens from
                            // "12,,15" or a trailing comma fail TryParse and are skipped the same
                            // way.
                            string[] arrayStepId = response.dataQuestHelper.masterDressNoteStepIds.Split(new char[] { ',' });
                            foreach (string strStepId in arrayStepId)
                            {
                                if (int.TryParse(strStepId, out tempDressNoteStepId))
                                {
                                    // A linear search by user and step id. The list grows as
                                    // entries are added, so for a repeated id such as "7,7" the
                                    // second 7 finds the entry made for the first and no duplicate
                                    // is added.
                                    for (i = 0; i < listDressNoteStep.Count; i++)
                                    {
                                        if (listDressNoteStep[i].userId == response.dataQuestHelper.userId && listDressNoteStep[i].masterDressNoteStepId == tempDressNoteStepId)
                                        {
                                            // For an existing step, only masterDressId is compared
                                            // and refreshed. Its stepStatus and other fields stay
                                            // as stored.
                                            if (listDressNoteStep[i].masterDressId != response.dataQuestHelper.masterDressId)
                                            {
                                                listDressNoteStep[i].masterDressId = response.dataQuestHelper.masterDressId;
                                                dataQuestHelperUpdate.isDataUpdate = true;
                                            }
                                            break;
                                        }
                                    }
                                    // Running off the end means there is no entry for this user
                                    // and step, so a new one is built from the response. Its
                                    // dataDressId comes from the response, whereas the dress match
                                    // above used the request's did.
                                    if (i >= listDressNoteStep.Count)
                                    {
                                        DataDressNoteStepFollow dataTempStep = new DataDressNoteStepFollow();
                                        dataTempStep.masterDressNoteStepId = tempDressNoteStepId;
                                        dataTempStep.userId = response.dataQuestHelper.userId;
                                        dataTempStep.dataDressId = response.dataQuestHelper.dataDressId;
                                        dataTempStep.masterDressId = response.dataQuestHelper.masterDressId;
                                        // Every step created here gets stepStatus 2.
                                        dataTempStep.stepStatus = 2;
                                        listDressNoteStep.Add(dataTempStep);
                                        dataQuestHelperUpdate.isDataUpdate = true;
                                    }
                                }
                            }
                            // The flag may already be true from the dress update above. In that
                            // case the step array is written back even if no step changed. When
                            // the flag stays false, nothing is stored and the copied list is
                            // discarded.
                            if (dataQuestHelperUpdate.isDataUpdate)
                            {
                                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataQuestHelperUpdate>(dataQuestHelperUpdate);
                                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataDressNoteStepFollow[]>(listDressNoteStep.ToArray());
                            }
                        }
                    }
                    else
                    {
                        // The recommend branch mirrors the follow branch field for field, using
                        // the recommend dress and note-step models. A missing recommend array
                        // counts as empty, so that user then reaches the final not-found error.
                        List<DataUserRecommend> listRecommend = new List<DataUserRecommend>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataUserRecommend[]>() ?? new DataUserRecommend[0]);
                        targetIndex = listRecommend.FindIndex(x => x.userId == response.dataQuestHelper.userId);
                        if (targetIndex >= 0)
                        {
                            DataDressRecommend[] dataDressRecommendArray = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataDressRecommend[]>();
                            if (dataDressRecommendArray != null)
                            {
                                for (i = 0; i < dataDressRecommendArray.GetLength(0); i++)
                                {
                                    if (dataDressRecommendArray[i].userId == response.dataQuestHelper.userId
                                        && dataDressRecommendArray[i].dataDressId == _requestData.did)
                                    {
                                        // As in the followed branch, the four fields are kept in
                                        // step.
                                        if (dataDressRecommendArray[i].masterDressId != response.dataQuestHelper.masterDressId
                                            || dataDressRecommendArray[i].arousalFlag != response.dataQuestHelper.arousalFlag
                                            || dataDressRecommendArray[i].countDressRetype != response.dataQuestHelper.countDressRetype
                                            || dataDressRecommendArray[i].dressLevel != response.dataQuestHelper.dressLevel)
                                        {
                                            dataDressRecommendArray[i].masterDressId = response.dataQuestHelper.masterDressId;
                                            dataDressRecommendArray[i].arousalFlag = response.dataQuestHelper.arousalFlag;
                                            dataDressRecommendArray[i].countDressRetype = response.dataQuestHelper.countDressRetype;
                                            dataDressRecommendArray[i].dressLevel = response.dataQuestHelper.dressLevel;
                                            dataQuestHelperUpdate.isDataUpdate = true;
                                            Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataQuestHelperUpdate>(dataQuestHelperUpdate);
                                            Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataDressRecommend[]>(dataDressRecommendArray);
                                        }
                                        break;
                                    }
                                }
                                // The same off-the-end check as in the follow branch: an empty or
                                // non-matching recommend dress array ends with an error and no
                                // callback.
                                if (i >= dataDressRecommendArray.GetLength(0))
                                {
                                    OnApplicationError("userId not found in DataDressRecommend " + ROOTING);
                                    return;
                                }
                            }

                            if (response.dataQuestHelper.masterDressNoteStepIds != null)
                            {
                                List<DataDressNoteStepRecommend> listDressNoteStep;
                                if (Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataDressNoteStepRecommend[]>() == null)
                                {
                                    listDressNoteStep = new List<DataDressNoteStepRecommend>();
                                }
                                else
                                {
                                    listDressNoteStep = new List<DataDressNoteStepRecommend>(Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<DataDressNoteStepRecommend[]>());
                                }
                                string[] arrayStepId = response.dataQuestHelper.masterDressNoteStepIds.Split(new char[] { ',' });
                                foreach (string strStepId in arrayStepId)
                                {
                                    if (int.TryParse(strStepId, out tempDressNoteStepId))
                                    {
                                        for (i = 0; i < listDressNoteStep.Count; i++)
                                        {
                                            if (listDressNoteStep[i].userId == response.dataQuestHelper.userId && listDressNoteStep[i].masterDressNoteStepId == tempDressNoteStepId)
                                            {
                                                if (listDressNoteStep[i].masterDressId != response.dataQuestHelper.masterDressId)
                                                {
                                                    listDressNoteStep[i].masterDressId = response.dataQuestHelper.masterDressId;
                                                    dataQuestHelperUpdate.isDataUpdate = true;
                                                }
                                                break;
                                            }
                                        }
                                        // As in the follow branch, a step id with no entry for
                                        // this user produces a new entry. Its dataDressId is taken
                                        // from the response.
                                        if (i >= listDressNoteStep.Count)
                                        {
                                            DataDressNoteStepRecommend dataTempStep = new DataDressNoteStepRecommend();
                                            dataTempStep.masterDressNoteStepId = tempDressNoteStepId;
                                            dataTempStep.userId = response.dataQuestHelper.userId;
                                            dataTempStep.dataDressId = response.dataQuestHelper.dataDressId;
                                            dataTempStep.masterDressId = response.dataQuestHelper.masterDressId;
                                            dataTempStep.stepStatus = 2;
                                            listDressNoteStep.Add(dataTempStep);
                                            dataQuestHelperUpdate.isDataUpdate = true;
                                        }
                                    }
                                }
                                // As above, a flag already set by the dress update also causes the
                                // recommend step array to be written back.
                                if (dataQuestHelperUpdate.isDataUpdate)
                                {
                                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataQuestHelperUpdate>(dataQuestHelperUpdate);
                                    Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel<DataDressNoteStepRecommend[]>(listDressNoteStep.ToArray());
                                }
                            }
                        }
                        else
                        {
                            // The helper's user is in neither list, so nothing is written and the
                            // callback is skipped.
                            OnApplicationError("userId not found " + ROOTING);
                            return;
                        }
                    }
                }

				// Reached after the merge finishes, or when the response carries no helper data.
				if (_onSuccess != null)
				{
					_onSuccess();
				}
				// Returns here so that the null-response error below runs only when the response
				// itself was null.
				return;
			}

			OnApplicationError("Response Null " + ROOTING);
		}

	}

}
