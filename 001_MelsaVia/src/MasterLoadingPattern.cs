/*
 * Pairs ids: each Param row ties a pattern id to a masterLoadingId and a masterQuestId. The outer
 * class holds the rows in a list, which is stored as a Param array under the key "param" and
 * restored from it. The same names are used for writing and reading.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterLoadingPattern
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master loading pattern identifier.
		/// </summary>
		public int masterLoadingPatternId { get; private set; }

		/// <summary>
		/// Master loading identifier.
		/// </summary>
		public int masterLoadingId { get; private set; }

		/// <summary>
		/// Master quest identifier.
		/// </summary>
		public int masterQuestId { get; private set; }

		public Param() {
		}

		/// <summary>
		/// All three values are ints. A missing key, or an entry GetValue cannot convert to int,
		/// throws and the row is not built.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			masterLoadingPatternId = (int)info.GetValue("masterLoadingPatternId", typeof(int));
			masterLoadingId = (int)info.GetValue("masterLoadingId", typeof(int));
			masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterLoadingPatternId", masterLoadingPatternId);
			info.AddValue("masterLoadingId", masterLoadingId);
			info.AddValue("masterQuestId", masterQuestId);
		}
	}

	public List<MasterLoadingPattern.Param> param { get; private set; }

	public MasterLoadingPattern() {
		param = new List<MasterLoadingPattern.Param>();
	}

	public MasterLoadingPattern(SerializationInfo info, StreamingContext context) {
		// Rows come back in the order of the stored array.
		param = new List<MasterLoadingPattern.Param>((MasterLoadingPattern.Param[])info.GetValue("param", typeof(MasterLoadingPattern.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
