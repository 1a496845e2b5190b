/*
 * Keeps object rows, each made of four ints: an objectId, a type id, an asset id and a drop id.
 * MasterObject holds the rows in param. Both it and Param convert to and from SerializationInfo
 * entries keyed by the property names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterObject
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Object identifier.
		/// </summary>
		public int objectId { get; private set; }

		/// <summary>
		/// Object type identifier.
		/// </summary>
		public int objectTypeId { get; private set; }

		/// <summary>
		/// Asset identifier.
		/// </summary>
		public int assetId { get; private set; }

		/// <summary>
		/// Drop identifier.
		/// </summary>
		public int dropId { get; private set; }

		public Param() {
		}

		/// <summary>
		/// Reads four ints. Since every field is a value type, a row read back never holds null,
		/// only the stored numbers.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			objectId = (int)info.GetValue("objectId", typeof(int));
			objectTypeId = (int)info.GetValue("objectTypeId", typeof(int));
			assetId = (int)info.GetValue("assetId", typeof(int));
			dropId = (int)info.GetValue("dropId", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("objectId", objectId);
			info.AddValue("objectTypeId", objectTypeId);
			info.AddValue("assetId", assetId);
			info.AddValue("dropId", dropId);
		}
	}

	public List<MasterObject.Param> param { get; private set; }

	public MasterObject() {
		param = new List<MasterObject.Param>();
	}

	public MasterObject(SerializationInfo info, StreamingContext context) {
		param = new List<MasterObject.Param>((MasterObject.Param[])info.GetValue("param", typeof(MasterObject.Param[])));
	}

	/// <summary>
	/// Writes a copy of the list, so rows added after this call are not included.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
