using UnityEngine;

/// <summary>
/// Plays the sound effect set in the prefab; soundHandle is the sound last played.
/// </summary>
public class UISoundPlayer : MonoBehaviour
{
	[SerializeField] private string cueName;

	[SerializeField] private bool loop;

	public CriComponent.SoundHandle soundHandle;

	public void Play()
	{
		soundHandle = CriComponent.SoundManager.Play(CriComponent.SoundType.SE, cueName, loop);
	}
}
