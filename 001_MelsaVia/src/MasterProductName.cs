/*
 * Maps each string productId to a revisedProductName. The rows are two-field Param records held in
 * a list, read from and written to a SerializationInfo under the keys "param", "productId" and
 * "revisedProductName".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterProductName 
{
	public MasterProductName(){
		this.param = new List<Param>();
	}
	/// <summary>
	/// Wraps the stored Param array in a new list. The list can still be changed through its getter
	/// even though the property setter is private.
	/// </summary>
	public MasterProductName(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.productId = (string)info.GetValue("productId", typeof(string));
			this.revisedProductName = (string)info.GetValue("revisedProductName", typeof(string));
		}
		public string productId{ get; private set; }
		public string revisedProductName{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("productId", this.productId);
			info.AddValue("revisedProductName", this.revisedProductName);
		}

	}


}
