/*
 * Base type for motions a state can play, with static helpers that map a Unity motion to and from
 * its serialized form. Only AnimationClip is handled, and a motion is identified by a type-name
 * string plus an index into the matching list.
 */
using UnityEngine;

/// <summary>
/// L2D animator motion.
/// </summary>
public abstract class L2DAnimatorMotion
{
	#region プロパティ

	public abstract string name{ get; }

	#endregion

	#region メソッド

	public static string Translate( UnityEngine.Motion motion )
	{
		if( motion is AnimationClip ){
			return typeof( AnimationClip ).Name;
		}
		return null;
	}

	public static int Build( L2DAnimatorController.SerializedData serializedData, UnityEngine.Motion motion )
	{
		if( motion is AnimationClip ){
			AnimationClip animationClip = (AnimationClip)motion;
			L2DAnimatorAnimationClip.SerializedData clipData = new L2DAnimatorAnimationClip.SerializedData();
			clipData.name = animationClip.name;
			clipData.frameRate = animationClip.frameRate;
			clipData.length = animationClip.length;
			serializedData.animationClips.Add( clipData );
			// Returns the new clip's position, so 2 when the list already held two clips; non-clip
			// motions add nothing and return 0.
			return serializedData.animationClips.Count - 1;
		}

		return 0;
	}

	public static L2DAnimatorMotion Connect( L2DAnimatorController.DeserializedData deserializedData, string motionType, int motionIndex )
	{
		if( motionType == typeof( AnimationClip ).Name ){
			return L2DAnimatorAnimationClip.Connect( deserializedData, motionIndex );
		}

		// Any type string other than AnimationClip's, including the null from Translate, gives no
		// motion.
		return null;
	}

	#endregion
}
