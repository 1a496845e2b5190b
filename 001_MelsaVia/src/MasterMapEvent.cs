/*
 * Defines map event rows. Each row holds an id, an asset id, a title and description, a priority,
 * two schedule ids, prologue talk and adventure ids, and a rechallengeSkipFlag bool.
 * MasterMapEvent keeps the rows in param and persists them by writing named SerializationInfo
 * entries in GetObjectData and reading the same names back in a constructor. Each Param persists
 * its ten fields the same way. MasterMapEventTransition rows carry a field with the same name,
 * masterMapEventId, but neither class resolves it against the other.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterMapEvent
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master map event identifier.
		/// </summary>
		public int masterMapEventId { get; private set; }

		/// <summary>
		/// Asset identifier.
		/// </summary>
		public int assetId { get; private set; }

		/// <summary>
		/// Title.
		/// </summary>
		public string title { get; private set; }

		/// <summary>
		/// Description.
		/// </summary>
		public string description { get; private set; }

		/// <summary>
		/// Priority.
		/// </summary>
		public int priority { get; private set; }

		/// <summary>
		/// Master schedule identifier.
		/// </summary>
		public int masterScheduleId { get; private set; }

		/// <summary>
		/// Skip master schedule identifier.
		/// </summary>
		public int skipMasterScheduleId { get; private set; }

		/// <summary>
		/// Prologue master character talk identifier.
		/// </summary>
		public int prologueMasterCharacterTalkId { get; private set; }

		/// <summary>
		/// Prologue master adventure identifier.
		/// </summary>
		public int prologueMasterAdventureId { get; private set; }

		/// <summary>
		/// Rechallenge skip flag.
		/// </summary>
		public bool rechallengeSkipFlag { get; private set; }

		public Param() {
		}

		public Param(SerializationInfo info, StreamingContext context) {
			masterMapEventId = (int)info.GetValue("masterMapEventId", typeof(int));
			assetId = (int)info.GetValue("assetId", typeof(int));
			title = (string)info.GetValue("title", typeof(string));
			description = (string)info.GetValue("description", typeof(string));
			// priority is kept as a raw int. No sorting by it happens in this class, so row order
			// is simply the order of the stored array.
			priority = (int)info.GetValue("priority", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			// Both schedule ids are read as independent ints, and nothing here relates one to the
			// other.
			skipMasterScheduleId = (int)info.GetValue("skipMasterScheduleId", typeof(int));
			prologueMasterCharacterTalkId = (int)info.GetValue("prologueMasterCharacterTalkId", typeof(int));
			prologueMasterAdventureId = (int)info.GetValue("prologueMasterAdventureId", typeof(int));
			// This flag is the only bool in the row, so its stored entry must convert to bool or
			// GetValue throws.
			rechallengeSkipFlag = (bool)info.GetValue("rechallengeSkipFlag", typeof(bool));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterMapEventId", masterMapEventId);
			info.AddValue("assetId", assetId);
			info.AddValue("title", title);
			info.AddValue("description", description);
			info.AddValue("priority", priority);
			info.AddValue("masterScheduleId", masterScheduleId);
			info.AddValue("skipMasterScheduleId", skipMasterScheduleId);
			info.AddValue("prologueMasterCharacterTalkId", prologueMasterCharacterTalkId);
			info.AddValue("prologueMasterAdventureId", prologueMasterAdventureId);
			info.AddValue("rechallengeSkipFlag", rechallengeSkipFlag);
		}
	}

	public List<MasterMapEvent.Param> param { get; private set; }
	public MasterMapEvent() {
		param = new List<MasterMapEvent.Param>();
	}

	/// <summary>
	/// Wraps the stored array in a new list. A null array throws in the List constructor instead of
	/// producing an empty list.
	/// </summary>
	public MasterMapEvent(SerializationInfo info, StreamingContext context) {
		param = new List<MasterMapEvent.Param>((MasterMapEvent.Param[])info.GetValue("param", typeof(MasterMapEvent.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
