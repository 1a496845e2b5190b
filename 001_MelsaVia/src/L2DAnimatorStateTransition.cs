/*
 * Runtime transition that returns its exit time, duration, offset and self-transition settings
 * straight from SerializedData, with destinationState linked by Connect. Values are returned as
 * stored; nothing here interprets or checks them.
 */
using System;

/// <summary>
/// L2D animator state transition.
/// </summary>
public class L2DAnimatorStateTransition
{
	#region クラス

	/// <summary>
	/// シリアライズ用
	/// </summary>
	[Serializable]
	public class SerializedData
	{
		#region フィールド
		public string name;
		public bool hasExitTime;
		public float exitTime;
		public bool hasFixedDuration;
		public float duration;
		public float offset;
		public bool canTransitionToSelf;
		public int destinationStateIndex;
		#endregion
	}
	#endregion

	#region フィールド

	SerializedData serializedData;

	#endregion

	#region プロパティ

	public string name{ get{ return serializedData.name; } }
	public bool hasExitTime{ get{ return serializedData.hasExitTime; } }
	public float exitTime{ get{ return serializedData.exitTime; } }
	public bool hasFixedDuration{ get{ return serializedData.hasFixedDuration; } }
	public float duration{ get{ return serializedData.duration; } }
	public float offset{ get{ return serializedData.offset; } }
	public bool canTransitionToSelf{ get{ return serializedData.canTransitionToSelf; } }
	/// <summary>
	/// Null until Connect runs.
	/// </summary>
	public L2DAnimatorState destinationState{ get; private set; }

	#endregion

	#region メソッド

	public L2DAnimatorStateTransition( SerializedData serializedData )
	{
		this.serializedData = serializedData;
	}

	/// <summary>
	/// The destination may be the state that owns this transition, which makes a reference cycle.
	/// This works because every state is created before any Connect runs.
	/// </summary>
	public void Connect( L2DAnimatorController.DeserializedData deserializedData )
	{
		destinationState = deserializedData.states[serializedData.destinationStateIndex];
	}

	#endregion
}
