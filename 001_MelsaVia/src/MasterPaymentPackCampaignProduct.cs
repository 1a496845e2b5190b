/*
 * Holds a table of rows, each pairing a string productId with an int schedule id, a message and an
 * int information id. The rows are kept as a list of Param records that can be rebuilt from, and
 * written back to, a SerializationInfo under matching key names.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterPaymentPackCampaignProduct 
{
	public MasterPaymentPackCampaignProduct(){
		this.param = new List<Param>();
	}
	/// <summary>
	/// Rebuilds the list from the Param array stored under "param". GetObjectData writes that same
	/// key, so renaming it on one side alone breaks the round trip.
	/// </summary>
	public MasterPaymentPackCampaignProduct(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.productId = (string)info.GetValue("productId", typeof(string));
			this.masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			this.message = (string)info.GetValue("message", typeof(string));
			this.masterInformationId = (int)info.GetValue("masterInformationId", typeof(int));
		}
		public string productId{ get; private set; }
		public int masterScheduleId{ get; private set; }
		public string message{ get; private set; }
		public int masterInformationId{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("productId", this.productId);
			info.AddValue("masterScheduleId", this.masterScheduleId);
			info.AddValue("message", this.message);
			info.AddValue("masterInformationId", this.masterInformationId);
		}

	}


}
