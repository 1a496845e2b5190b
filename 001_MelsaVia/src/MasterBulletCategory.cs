/*
 * Holds rows, each a Param pairing an int masterBulletCategoryId with an int maxNum, kept in the
 * list param. Rows move through the SerializationInfo constructor and GetObjectData under matching
 * keys. Nothing here enforces maxNum or keeps ids unique, so two rows with the same id are both
 * kept.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterBulletCategory
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterBulletCategoryId = (int)info.GetValue("masterBulletCategoryId", typeof(int));
			maxNum = (int)info.GetValue("maxNum", typeof(int));
		}

		public int masterBulletCategoryId { get; private set; }
		public int maxNum { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterBulletCategoryId", masterBulletCategoryId);
			info.AddValue("maxNum", maxNum);
		}
	}

	public MasterBulletCategory()
	{
		param = new List<Param>();
	}
	
	public MasterBulletCategory(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
