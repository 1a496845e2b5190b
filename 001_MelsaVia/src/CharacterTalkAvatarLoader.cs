/*
 * Loads a character's talk assets. Load starts a coroutine on AssetLoadManager that begins loading
 * the Live2D model for the character in the default dress, adds a sound loader for each talk row
 * that has a voice, waits for the model and then starts the composite wait. Unload stops that
 * coroutine and releases the model.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterTalkAvatarLoader : CompositeLoaderBase {

	private Coroutine loadCoroutine;
	private IL2DAssetLoader l2dLoader;

	/// <summary>
	/// Null until the coroutine has created the model loader, and null again after Unload.
	/// </summary>
	public GameObject live2dAsset
	{
		get
		{
			if (this.l2dLoader == null)
			{
				return null;
			}
			return this.l2dLoader.asset;
		}
	}

	public override bool MayRequireLongDownload ()
	{
		if (base.MayRequireLongDownload ())
		{
			return true;
		}

		if (this.l2dLoader != null && this.l2dLoader.MayRequireLongDownload ())
		{
			return true ;
		}

		return false ;
	}

	public void Load(int masterCharacterId)
	{
		this.loadCoroutine = AssetLoadManager.Instance.StartCoroutine (LoadAsset(masterCharacterId));
	}

	/// <summary>
	/// Load passes no dress id, so every talk avatar loaded through it uses this one.
	/// </summary>
	const int DefaultDressId = 20;

	private IEnumerator LoadAsset(int masterCharacterId,int dressId = CharacterTalkAvatarLoader.DefaultDressId)
	{
		//L2DAsset作る
		this.l2dLoader = L2DBundleAssetLoader.Instantiate (masterCharacterId, dressId);
		//Live2Dモデルのアセットをロード
		this.l2dLoader.Load ();
			
		LoaderClear();
		foreach (MasterCharacterTalk.Param param in MasterLoader.Instance.CharacterTalk.param) {					
			if (param.masterCharacterId == masterCharacterId) {
				// Rows without a voice get no loader.
				if (string.IsNullOrEmpty (param.voice)) {
					continue;
				}
		
				var loader = new SoundAssetsLoader ();
				AddLoader (loader);
				
				loader.Load (param.voice, true);
			}

		}
		
		//アセットロード待ってから
		while (!this.l2dLoader.isLoadFinished)
			yield return null;
		
		this.StartWait();
	}

	public override void Unload()
	{
		// Stopping the coroutine first keeps it from polling l2dLoader after it is set to null
		// below.
		if (LANVETIALib.InvariablyStaticMonoBehaviour<AssetLoadManager>.Instance != null)
		{
			if (this.loadCoroutine != null)
			{
				LANVETIALib.InvariablyStaticMonoBehaviour<AssetLoadManager>.Instance.StopCoroutine (this.loadCoroutine);
			}
		}

		if (this.l2dLoader != null)
		{
			this.l2dLoader.Unload ();
			this.l2dLoader = null;
		}

		base.Unload ();
	}
}
