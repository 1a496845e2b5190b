/*
 * Keeps location rows, each an int id with a name string and a background image string, in a list.
 * The list holder and each row write their values into a SerializationInfo by key. They read those
 * values back in a constructor that takes the same SerializationInfo and StreamingContext.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterLocation
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master location identifier.
		/// </summary>
		public int masterLocationId { get; private set; }

		/// <summary>
		/// Location name.
		/// </summary>
		public string locationName { get; private set; }

		/// <summary>
		/// Back ground image.
		/// </summary>
		public string backGroundImage { get; private set; }

		public Param() {
		}

		public Param(SerializationInfo info, StreamingContext context) {
			masterLocationId = (int)info.GetValue("masterLocationId", typeof(int));
			// Strings come back exactly as stored, including null when GetObjectData wrote a null
			// name or image.
			locationName = (string)info.GetValue("locationName", typeof(string));
			backGroundImage = (string)info.GetValue("backGroundImage", typeof(string));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterLocationId", masterLocationId);
			info.AddValue("locationName", locationName);
			info.AddValue("backGroundImage", backGroundImage);
		}
	}

	public List<MasterLocation.Param> param { get; private set; }

	public MasterLocation() {
		param = new List<MasterLocation.Param>();
	}

	public MasterLocation(SerializationInfo info, StreamingContext context) {
		param = new List<MasterLocation.Param>((MasterLocation.Param[])info.GetValue("param", typeof(MasterLocation.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
