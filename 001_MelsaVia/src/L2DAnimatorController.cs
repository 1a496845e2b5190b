/*
 * A ScriptableObject that stores an animator graph as flat serialized lists linked by index, and
 * rebuilds it as linked runtime objects after Unity deserializes it. OnAfterDeserialize runs in
 * two passes: it first wraps every serialized record in its runtime class, then calls each
 * object's Connect so that stored indexes become references to objects from the same
 * DeserializedData. Only the layers are kept afterwards, and the other objects are reached through
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// L2D animator controller.
/// </summary>
public class L2DAnimatorController : ScriptableObject, ISerializationCallbackReceiver
{
	#region フィールド

	[SerializeField] L2DAnimatorController.SerializedData serializedData;

	#endregion

	#region クラス

	/// <summary>
	/// Temporary lookup tables used only inside OnAfterDeserialize. List positions match the
	/// serialized list positions, so stored indexes stay valid.
	/// </summary>
	public class DeserializedData
	{
		#region フィールド
		public List<L2DAnimatorControllerLayer> layers;
		public List<L2DAnimatorStateMachine> stateMachines;
		public List<L2DAnimatorState> states;
		public List<L2DAnimatorStateTransition> transitions;
		public List<L2DAnimatorAnimationClip> animationClips;
		#endregion
	}

	[Serializable]
	public class SerializedData
	{
		#region フィールド

		public string name;
		public List<L2DAnimatorControllerLayer.SerializedData> layers;
		public List<L2DAnimatorStateMachine.SerializedData> stateMachines;
		public List<L2DAnimatorState.SerializedData> states;
		public List<L2DAnimatorAnimationClip.SerializedData> animationClips;
		public List<L2DAnimatorStateTransition.SerializedData> transitions;

		#endregion
	}

	#endregion

	#region プロパティ

	public string name{ get{ return serializedData.name; } }
	public L2DAnimatorControllerLayer[] layers{ get; private set; }

	#endregion

	#region メソッド

	public void OnAfterDeserialize()
	{
		DeserializedData deserializedData = new DeserializedData();
		deserializedData.layers = serializedData.layers.ConvertAll( iterator => new L2DAnimatorControllerLayer( iterator ) );
		deserializedData.stateMachines = serializedData.stateMachines.ConvertAll( iterator => new L2DAnimatorStateMachine( iterator ) );
		deserializedData.states = serializedData.states.ConvertAll( iterator => new L2DAnimatorState( iterator ) );
		deserializedData.animationClips = serializedData.animationClips.ConvertAll( iterator => new L2DAnimatorAnimationClip( iterator ) );
		deserializedData.transitions = serializedData.transitions.ConvertAll( iterator => new L2DAnimatorStateTransition( iterator ) );

		// Linking must wait until all five lists are filled, because a state may point to a
		// transition that appears later, and a transition may point to any state.
		deserializedData.layers.ForEach( iterator => iterator.Connect( deserializedData ) );
		deserializedData.stateMachines.ForEach( iterator => iterator.Connect( deserializedData ) );
		deserializedData.states.ForEach( iterator => iterator.Connect( deserializedData ) );
		deserializedData.transitions.ForEach( iterator => iterator.Connect( deserializedData ) );

		// Clips need no Connect because they hold no indexes.
		layers = deserializedData.layers.ToArray();
	}

	public void OnBeforeSerialize()
	{

	}
	#endregion
}
