using UnityEngine;

/// <summary>
/// The player's character in battle.
/// </summary>
public class PlayerControl : MonoBehaviour
{
	/// <summary>
	/// Upward speed of a jump under way.
	/// </summary>
	public float jumpSpeed;

	/// <summary>
	/// Ends a jump at once.
	/// </summary>
	public void StopJust()
	{
		jumpSpeed = 0f;
	}
}
