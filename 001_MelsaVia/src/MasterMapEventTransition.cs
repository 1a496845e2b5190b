/*
 * Holds transition rows for map events; this is the widest record here. Each row names its event
 * and transition, a step with nextStep and required-transition strings, completion flags, hint
 * text, delay values, start and end time strings, and a set of ids for talks, live2d, tips,
 * battles, presents, items, stages and rewards. MasterMapEventTransition keeps the rows in param.
 * Each row and the holder store their values as named SerializationInfo entries and rebuild from
 * them in a matching constructor, so all 24 key strings must agree between the two methods.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterMapEventTransition
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master map event identifier.
		/// </summary>
		public int masterMapEventId { get; private set; }

		/// <summary>
		/// Transition identifier.
		/// </summary>
		public int transitionId { get; private set; }

		/// <summary>
		/// Step.
		/// </summary>
		public int step { get; private set; }

		/// <summary>
		/// Next step.
		/// </summary>
		public string nextStep { get; private set; }

		/// <summary>
		/// Complete.
		/// </summary>
		public bool complete { get; private set; }

		/// <summary>
		/// Clear only if special transition.
		/// </summary>
		public bool clearOnlyIfSpecialTransition { get; private set; }

		/// <summary>
		/// Required transition identifiers for next step.
		/// </summary>
		public string requiredTransitionIdsForNextStep { get; private set; }

		/// <summary>
		/// Hint text.
		/// </summary>
		public string hintText { get; private set; }

		/// <summary>
		/// Master character talk identifier.
		/// </summary>
		public int masterCharacterTalkId { get; private set; }

		/// <summary>
		/// Master live2d identifier.
		/// </summary>
		public int masterLive2dId { get; private set; }

		/// <summary>
		/// Delay days.
		/// </summary>
		public int delayDays { get; private set; }

		/// <summary>
		/// Delay seconds.
		/// </summary>
		public int delaySeconds { get; private set; }

		/// <summary>
		/// Start time.
		/// </summary>
		public string startTime { get; private set; }

		/// <summary>
		/// End time.
		/// </summary>
		public string endTime { get; private set; }

		/// <summary>
		/// Master tip event identifier.
		/// </summary>
		public int masterTipEventId { get; private set; }

		/// <summary>
		/// Master battle list identifier.
		/// </summary>
		public int masterBattleListId { get; private set; }

		/// <summary>
		/// Master item present identifier.
		/// </summary>
		public int masterItemPresentId { get; private set; }

		/// <summary>
		/// Present master character reaction identifier.
		/// </summary>
		public int presentMasterCharacterReactionId { get; private set; }

		/// <summary>
		/// Present background asset identifier.
		/// </summary>
		public string presentBackgroundAssetId { get; private set; }

		/// <summary>
		/// Master item identifier.
		/// </summary>
		public int masterItemId { get; private set; }

		/// <summary>
		/// Stage identifier.
		/// </summary>
		public int stageId { get; private set; }

		/// <summary>
		/// Stage tip identifier.
		/// </summary>
		public int stageTipId { get; private set; }

		/// <summary>
		/// Location name.
		/// </summary>
		public string locationName { get; private set; }

		/// <summary>
		/// Master reward identifier.
		/// </summary>
		public string masterRewardId { get; private set; }

		public Param() {
		}

		/// <summary>
		/// Reads all 24 keys in turn. A single missing or unconvertible entry throws, and no partly
		/// filled row is returned.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			masterMapEventId = (int)info.GetValue("masterMapEventId", typeof(int));
			transitionId = (int)info.GetValue("transitionId", typeof(int));
			// step is an int while nextStep is stored as a string; this class neither parses
			// nextStep nor compares it with step.
			step = (int)info.GetValue("step", typeof(int));
			nextStep = (string)info.GetValue("nextStep", typeof(string));
			complete = (bool)info.GetValue("complete", typeof(bool));
			clearOnlyIfSpecialTransition = (bool)info.GetValue("clearOnlyIfSpecialTransition", typeof(bool));
			// requiredTransitionIdsForNextStep is one string, not a collection, and nothing here
			// splits it into transitionId values.
			requiredTransitionIdsForNextStep = (string)info.GetValue("requiredTransitionIdsForNextStep", typeof(string));
			hintText = (string)info.GetValue("hintText", typeof(string));
			masterCharacterTalkId = (int)info.GetValue("masterCharacterTalkId", typeof(int));
			// masterLive2dId shares its name with MasterLive2d.Param.masterLive2dId, but no link
			// between the two tables is checked here.
			masterLive2dId = (int)info.GetValue("masterLive2dId", typeof(int));
			// delayDays and delaySeconds are separate ints, and no combining step happens here.
			// For example, 1 and 30 are stored as two entries, not as one total.
			delayDays = (int)info.GetValue("delayDays", typeof(int));
			delaySeconds = (int)info.GetValue("delaySeconds", typeof(int));
			// startTime and endTime stay strings. No date parsing happens in this class, and
			// nothing checks that the start comes before the end.
			startTime = (string)info.GetValue("startTime", typeof(string));
			endTime = (string)info.GetValue("endTime", typeof(string));
			masterTipEventId = (int)info.GetValue("masterTipEventId", typeof(int));
			masterBattleListId = (int)info.GetValue("masterBattleListId", typeof(int));
			masterItemPresentId = (int)info.GetValue("masterItemPresentId", typeof(int));
			presentMasterCharacterReactionId = (int)info.GetValue("presentMasterCharacterReactionId", typeof(int));
			// presentBackgroundAssetId is a string, while MasterLoadingInfo stores
			// backgroundAssetId as an int, so the two cannot be compared without a conversion.
			presentBackgroundAssetId = (string)info.GetValue("presentBackgroundAssetId", typeof(string));
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			stageId = (int)info.GetValue("stageId", typeof(int));
			stageTipId = (int)info.GetValue("stageTipId", typeof(int));
			locationName = (string)info.GetValue("locationName", typeof(string));
			// masterRewardId is also kept as a string rather than an int.
			masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
		}

		/// <summary>
		/// Must write every key that the constructor reads. A key dropped here makes the
		/// constructor throw the next time the data is read.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterMapEventId", masterMapEventId);
			info.AddValue("transitionId", transitionId);
			info.AddValue("step", step);
			info.AddValue("nextStep", nextStep);
			info.AddValue("complete", complete);
			info.AddValue("clearOnlyIfSpecialTransition", clearOnlyIfSpecialTransition);
			info.AddValue("requiredTransitionIdsForNextStep", requiredTransitionIdsForNextStep);
			info.AddValue("hintText", hintText);
			info.AddValue("masterCharacterTalkId", masterCharacterTalkId);
			info.AddValue("masterLive2dId", masterLive2dId);
			info.AddValue("delayDays", delayDays);
			info.AddValue("delaySeconds", delaySeconds);
			info.AddValue("startTime", startTime);
			info.AddValue("endTime", endTime);
			info.AddValue("masterTipEventId", masterTipEventId);
			info.AddValue("masterBattleListId", masterBattleListId);
			info.AddValue("masterItemPresentId", masterItemPresentId);
			info.AddValue("presentMasterCharacterReactionId", presentMasterCharacterReactionId);
			info.AddValue("presentBackgroundAssetId", presentBackgroundAssetId);
			info.AddValue("masterItemId", masterItemId);
			info.AddValue("stageId", stageId);
			info.AddValue("stageTipId", stageTipId);
			info.AddValue("locationName", locationName);
			info.AddValue("masterRewardId", masterRewardId);
		}
	}

	public List<MasterMapEventTransition.Param> param { get; private set; }

	public MasterMapEventTransition() {
		param = new List<MasterMapEventTransition.Param>();
	}

	public MasterMapEventTransition(SerializationInfo info, StreamingContext context) {
		// Every element of the stored array must have been written by Param.GetObjectData above,
		// with all 24 keys present.
		param = new List<MasterMapEventTransition.Param>((MasterMapEventTransition.Param[])info.GetValue("param", typeof(MasterMapEventTransition.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		// The array is a snapshot of param at this moment, in list order.
		info.AddValue("param", param.ToArray());
	}
}
