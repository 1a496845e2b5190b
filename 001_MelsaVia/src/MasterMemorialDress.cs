/*
 * Stores memorial dress rows. Each row ties a mainStory int and a quest id to a dress id and a
 * masterSummonsIds string. The rows sit in the param list. The holder and each row write named
 * SerializationInfo entries in GetObjectData and read the same names back in their constructors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterMemorialDress
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Main story.
		/// </summary>
		public int mainStory { get; private set; }

		/// <summary>
		/// Master quest identifier.
		/// </summary>
		public int masterQuestId { get; private set; }

		/// <summary>
		/// Master dress identifier.
		/// </summary>
		public int masterDressId { get; private set; }

		/// <summary>
		/// Master summons identifiers.
		/// </summary>
		public string masterSummonsIds { get; private set; }

		public Param() {
		}

		public Param(SerializationInfo info, StreamingContext context) {
			// The row has no id field of its own, and nothing here enforces uniqueness of
			// mainStory, masterQuestId or the pair of them.
			mainStory = (int)info.GetValue("mainStory", typeof(int));
			masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
			masterDressId = (int)info.GetValue("masterDressId", typeof(int));
			// masterSummonsIds is a single string, and this class does not split it.
			masterSummonsIds = (string)info.GetValue("masterSummonsIds", typeof(string));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("mainStory", mainStory);
			info.AddValue("masterQuestId", masterQuestId);
			info.AddValue("masterDressId", masterDressId);
			info.AddValue("masterSummonsIds", masterSummonsIds);
		}
	}

	public List<MasterMemorialDress.Param> param { get; private set; }

	public MasterMemorialDress() {
		param = new List<MasterMemorialDress.Param>();
	}

	public MasterMemorialDress(SerializationInfo info, StreamingContext context) {
		param = new List<MasterMemorialDress.Param>((MasterMemorialDress.Param[])info.GetValue("param", typeof(MasterMemorialDress.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
