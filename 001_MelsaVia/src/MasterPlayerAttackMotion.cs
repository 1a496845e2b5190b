/*
 * Keeps rows of per-attack settings as a list of Param records. Each row holds five ints, six
 * floats, three bools and a string attackName. The outer class stores only the list. The
 * info-based constructor fills a row by reading every field by key, and GetObjectData writes the
 * same fifteen keys back, so each key string must stay identical on both sides.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterPlayerAttackMotion 
{
	public MasterPlayerAttackMotion(){
		this.param = new List<Param>();
	}
	/// <summary>
	/// Copies the Param array found under "param" into a new list. GetValue throws
	/// SerializationException when the key is absent, and a null array makes the List constructor
	/// throw.
	/// </summary>
	public MasterPlayerAttackMotion(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	/// <summary>
	/// ToArray writes a snapshot, so later changes to param do not alter what was already written.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		/// <summary>
		/// Fields are read by name, so the order of these lines need not match GetObjectData; only
		/// the keys and stored types must match.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context){
			this.masterPlayerAttackMotionId = (int)info.GetValue("masterPlayerAttackMotionId", typeof(int));
			this.attackType = (int)info.GetValue("attackType", typeof(int));
			this.comboCount = (int)info.GetValue("comboCount", typeof(int));
			this.playerAttackRange = (float)info.GetValue("playerAttackRange", typeof(float));
			this.autoDirectionHeightBounce = (float)info.GetValue("autoDirectionHeightBounce", typeof(float));
			this.reverseTargetPar = (float)info.GetValue("reverseTargetPar", typeof(float));
			this.targetPositionOffset = (float)info.GetValue("targetPositionOffset", typeof(float));
			this.defaultAttackTranslateX = (float)info.GetValue("defaultAttackTranslateX", typeof(float));
			this.useXScale = (bool)info.GetValue("useXScale", typeof(bool));
			this.useAttackMergine = (bool)info.GetValue("useAttackMergine", typeof(bool));
			this.isOnceDirectionUpdate = (bool)info.GetValue("isOnceDirectionUpdate", typeof(bool));
			this.attackName = (string)info.GetValue("attackName", typeof(string));
			this.showNameDelay = (float)info.GetValue("showNameDelay", typeof(float));
			this.pushdFilter = (int)info.GetValue("pushdFilter", typeof(int));
			this.blownFilter = (int)info.GetValue("blownFilter", typeof(int));
		}
		/// <summary>
		/// The setters are private, so a row's values are set only through the info-based
		/// constructor. The parameterless constructor leaves the ints and floats at 0, the bools
		/// false and attackName null.
		/// </summary>
		public int masterPlayerAttackMotionId{ get; private set; }
		public int attackType{ get; private set; }
		public int comboCount{ get; private set; }
		public float playerAttackRange{ get; private set; }
		public float autoDirectionHeightBounce{ get; private set; }
		public float reverseTargetPar{ get; private set; }
		public float targetPositionOffset{ get; private set; }
		public float defaultAttackTranslateX{ get; private set; }
		public bool useXScale{ get; private set; }
		public bool useAttackMergine{ get; private set; }
		public bool isOnceDirectionUpdate{ get; private set; }
		public string attackName{ get; private set; }
		public float showNameDelay{ get; private set; }
		public int pushdFilter{ get; private set; }
		public int blownFilter{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterPlayerAttackMotionId", this.masterPlayerAttackMotionId);
			info.AddValue("attackType", this.attackType);
			info.AddValue("comboCount", this.comboCount);
			info.AddValue("playerAttackRange", this.playerAttackRange);
			info.AddValue("autoDirectionHeightBounce", this.autoDirectionHeightBounce);
			info.AddValue("reverseTargetPar", this.reverseTargetPar);
			info.AddValue("targetPositionOffset", this.targetPositionOffset);
			info.AddValue("defaultAttackTranslateX", this.defaultAttackTranslateX);
			info.AddValue("useXScale", this.useXScale);
			info.AddValue("useAttackMergine", this.useAttackMergine);
			info.AddValue("isOnceDirectionUpdate", this.isOnceDirectionUpdate);
			info.AddValue("attackName", this.attackName);
			info.AddValue("showNameDelay", this.showNameDelay);
			info.AddValue("pushdFilter", this.pushdFilter);
			info.AddValue("blownFilter", this.blownFilter);
		}

	}


}
