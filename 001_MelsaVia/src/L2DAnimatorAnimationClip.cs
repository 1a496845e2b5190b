/*
 * Read-only view of one clip's name, frame rate and length, backed by a SerializedData record. The
 * controller builds one per serialized clip, and Connect resolves a state's motion index to that
 * already-built clip.
 */
using System;

/// <summary>
/// L2D animation clip.
/// </summary>
public class L2DAnimatorAnimationClip : L2DAnimatorMotion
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
		public float frameRate;
		public float length;

		#endregion
	}
	#endregion

	#region フィールド

	SerializedData serializedData;

	#endregion

	#region プロパティ

	public override string name{ get{ return serializedData.name; } }
	public float frameRate{ get{ return serializedData.frameRate; } }
	public float length{ get{ return serializedData.length; } }

	#endregion

	#region メソッド

	public L2DAnimatorAnimationClip( SerializedData serializedData )
	{
		this.serializedData = serializedData;
	}

	/// <summary>
	/// motionIndex is a position in animationClips; a value outside the list throws, as List
	/// indexing does.
	/// </summary>
	public static L2DAnimatorAnimationClip Connect( L2DAnimatorController.DeserializedData deserializedData, int motionIndex )
	{
		return deserializedData.animationClips[motionIndex];
	}
	#endregion
}
