/*
 * Runtime layer that exposes the name, blending mode and default weight from its SerializedData,
 * and after Connect also exposes the state machine chosen by stateMachineIndex.
 */
using System;

/// <summary>
/// L2D animator controller layer.
/// </summary>
public class L2DAnimatorControllerLayer
{
	#region クラス

	public enum BlendingMode
	{
		Override,
		Additive,
	}

	/// <summary>
	/// シリアライズ用
	/// </summary>
	[Serializable]
	public class SerializedData
	{
		#region フィールド
		public string name;
		public BlendingMode blendingMode;
		public float defaultWeight;
		public int stateMachineIndex;
		#endregion
	}

	#endregion

	#region フィールド

	SerializedData serializedData;

	#endregion

	#region プロパティ

	public string name{ get{ return serializedData.name; } }
	public BlendingMode blendingMode{ get{ return serializedData.blendingMode; } }
	public float defaultWeight{ get{ return serializedData.defaultWeight; } }
	public L2DAnimatorStateMachine stateMachine{ get; private set; }

	#endregion

	#region メソッド

	public L2DAnimatorControllerLayer( SerializedData serializedData )
	{
		this.serializedData = serializedData;
	}

	/// <summary>
	/// Must run after every state machine has been constructed. stateMachineIndex is a position in
	/// the controller's stateMachines list, so 0 selects the first one, and an out-of-range value
	/// throws.
	/// </summary>
	public void Connect( L2DAnimatorController.DeserializedData deserializedData )
	{
		stateMachine = deserializedData.stateMachines[serializedData.stateMachineIndex];
	}
	#endregion
}
