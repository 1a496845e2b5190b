/*
 * Runtime state machine whose Connect replaces the serialized state indexes and any-state
 * transition indexes with the matching objects from the controller's lists.
 */
using System;

/// <summary>
/// L2D animator state machine.
/// </summary>
public class L2DAnimatorStateMachine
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
		public int[] stateIndexes;
		public int[] anyStateTransitionIndexes;

		#endregion
	}

	#endregion

	#region フィールド

	SerializedData serializedData;

	#endregion

	#region プロパティ

	public string name{ get{ return serializedData.name; } }
	public L2DAnimatorState[] states{ get; private set; }
	public L2DAnimatorStateTransition[] anyStateTransitions{ get; private set; }

	#endregion

	#region メソッド

	public L2DAnimatorStateMachine( SerializedData serializedData )
	{
		this.serializedData = serializedData;
	}

	public void Connect( L2DAnimatorController.DeserializedData deserializedData )
	{
		// Order and duplicates in stateIndexes are kept as given, and an index beyond the states
		// list throws.
		states = System.Array.ConvertAll( serializedData.stateIndexes, iterator => deserializedData.states[iterator] );
		// Any-state transitions come from the same shared transitions list as per-state
		// transitions, so one transition object can be reached both ways.
		anyStateTransitions = System.Array.ConvertAll( serializedData.anyStateTransitionIndexes, iterator => deserializedData.transitions[iterator] );
	}

	#endregion
}
