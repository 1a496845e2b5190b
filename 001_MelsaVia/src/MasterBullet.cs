/*
 * Holds rows, each a Param of bullet settings, kept in the list param. A row has int ids and
 * codes, float spawn offsets, speed, rotation, gravity, lifetime, drag and homing rate, several
 * hit-behaviour flags and five attack id slots. The SerializationInfo constructor reads the same
 * 22 keys that GetObjectData writes. No code here applies these values or checks their ranges.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterBullet
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		/// <summary>
		/// Every key string here must match, character for character, the one GetObjectData writes.
		/// If a key is absent, GetValue throws SerializationException and the whole row fails to
		/// load.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterBulletId = (int)info.GetValue("masterBulletId", typeof(int));
			category = (int)info.GetValue("category", typeof(int));
			locationType = (int)info.GetValue("locationType", typeof(int));
			spawnOffsetX = (float)info.GetValue("spawnOffsetX", typeof(float));
			spawnOffsetY = (float)info.GetValue("spawnOffsetY", typeof(float));
			speed = (float)info.GetValue("speed", typeof(float));
			rotation = (float)info.GetValue("rotation", typeof(float));
			gravity = (float)info.GetValue("gravity", typeof(float));
			updateRotation = (bool)info.GetValue("updateRotation", typeof(bool));
			destroyTime = (float)info.GetValue("destroyTime", typeof(float));
			linerDrag = (float)info.GetValue("linerDrag", typeof(float));
			isCharacterHitDestroy = (bool)info.GetValue("isCharacterHitDestroy", typeof(bool));
			isCharacterHitLanding = (bool)info.GetValue("isCharacterHitLanding", typeof(bool));
			isOtherHitDestroy = (bool)info.GetValue("isOtherHitDestroy", typeof(bool));
			homingAngleVelocity = (float)info.GetValue("homingAngleVelocity", typeof(float));
			isUpdateTargetPosition = (bool)info.GetValue("isUpdateTargetPosition", typeof(bool));
			isBackTargetting = (bool)info.GetValue("isBackTargetting", typeof(bool));
			// The five attack ids are separate slots, not an array. A row always stores all five
			// ints, and a sixth would need a new property plus a read line and a write line.
			attackId1 = (int)info.GetValue("attackId1", typeof(int));
			attackId2 = (int)info.GetValue("attackId2", typeof(int));
			attackId3 = (int)info.GetValue("attackId3", typeof(int));
			attackId4 = (int)info.GetValue("attackId4", typeof(int));
			attackId5 = (int)info.GetValue("attackId5", typeof(int));
		}

		public int masterBulletId { get; private set; }
		public int category { get; private set; }
		public int locationType { get; private set; }
		public float spawnOffsetX { get; private set; }
		public float spawnOffsetY { get; private set; }
		public float speed { get; private set; }
		public float rotation { get; private set; }
		public float gravity { get; private set; }
		public bool updateRotation { get; private set; }
		public float destroyTime { get; private set; }
		public float linerDrag { get; private set; }
		public bool isCharacterHitDestroy { get; private set; }
		public bool isCharacterHitLanding { get; private set; }
		public bool isOtherHitDestroy { get; private set; }
		public float homingAngleVelocity { get; private set; }
		public bool isUpdateTargetPosition { get; private set; }
		public bool isBackTargetting { get; private set; }
		public int attackId1 { get; private set; }
		public int attackId2 { get; private set; }
		public int attackId3 { get; private set; }
		public int attackId4 { get; private set; }
		public int attackId5 { get; private set; }

		/// <summary>
		/// Writes the 22 values in declaration order. SerializationInfo finds values by name, so
		/// this order need not match the constructor's, but every name must.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterBulletId", masterBulletId);
			info.AddValue("category", category);
			info.AddValue("locationType", locationType);
			info.AddValue("spawnOffsetX", spawnOffsetX);
			info.AddValue("spawnOffsetY", spawnOffsetY);
			info.AddValue("speed", speed);
			info.AddValue("rotation", rotation);
			info.AddValue("gravity", gravity);
			info.AddValue("updateRotation", updateRotation);
			info.AddValue("destroyTime", destroyTime);
			info.AddValue("linerDrag", linerDrag);
			info.AddValue("isCharacterHitDestroy", isCharacterHitDestroy);
			info.AddValue("isCharacterHitLanding", isCharacterHitLanding);
			info.AddValue("isOtherHitDestroy", isOtherHitDestroy);
			info.AddValue("homingAngleVelocity", homingAngleVelocity);
			info.AddValue("isUpdateTargetPosition", isUpdateTargetPosition);
			info.AddValue("isBackTargetting", isBackTargetting);
			info.AddValue("attackId1", attackId1);
			info.AddValue("attackId2", attackId2);
			info.AddValue("attackId3", attackId3);
			info.AddValue("attackId4", attackId4);
			info.AddValue("attackId5", attackId5);
		}
	}

	public MasterBullet()
	{
		param = new List<Param>();
	}
	
	public MasterBullet(SerializationInfo info, StreamingContext context)
	{
		// Rebuilds param from the stored array. A null array makes the List constructor throw
		// ArgumentNullException, and the Param objects in the array become the list's elements.
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// ToArray gives a new array holding the same Param references, so later changes to the
		// list do not change the array already handed to info.
		info.AddValue("param", param.ToArray());
	}
}
