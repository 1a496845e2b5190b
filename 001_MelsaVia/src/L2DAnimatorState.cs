/*
 * Runtime state that wraps its SerializedData. Once Connect is called, it resolves its motion
 * through L2DAnimatorMotion.Connect and its outgoing transitions by index into the controller's
 * transition list.
 */
using System;

/// <summary>
/// L2D animator state.
/// </summary>
public class L2DAnimatorState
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
		public string motionType;
		public int motionIndex;
		public int[] transitionIndexes;
		#endregion
	}
	#endregion

	#region フィールド

	SerializedData serializedData;

	#endregion

	#region プロパティ

	public string name{ get{ return serializedData.name; } }
	public L2DAnimatorMotion motion{ get; private set; }
	public L2DAnimatorStateTransition[] transitions{ get; private set; }

	#endregion

	#region メソッド

	public L2DAnimatorState( SerializedData serializedData )
	{
		this.serializedData = serializedData;
	}

	public void Connect( L2DAnimatorController.DeserializedData deserializedData )
	{
		motion = L2DAnimatorMotion.Connect( deserializedData, serializedData.motionType, serializedData.motionIndex );
		// Each entry becomes the transition at that position, so {3, 0} yields transition 3 then
		// transition 0, and an empty array gives no transitions.
		transitions = System.Array.ConvertAll( serializedData.transitionIndexes, iterator => deserializedData.transitions[iterator] );
	}

	#endregion
}
