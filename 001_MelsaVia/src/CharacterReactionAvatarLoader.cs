/*
 * Loads what one character needs for reactions: a sound loader for each matching reaction row,
 * then the Live2D model for its character and dress, which is awaited before the composite wait
 * begins.
 */
using System.Collections;
using System.Collections.Generic;


public class CharacterReactionAvatarLoader : CharacterAvatarLoader
{
	//----------------
	
	public CharacterReactionAvatarLoader()
	{

	}
	
	//----------------
	
	public override IEnumerator LoadAsset()
	{
		LoaderClear();

		foreach (MasterCharacterReaction.Param param in MasterLoader.Instance.CharacterReaction.param) {
				
			if (param.masterCharacterId == this.masterCharacterId) {
				var loader = new SoundAssetsLoader ();
				AddLoader (loader);
				loader.Load (param.voice, true);
			}
		}
		//ロードするのに待つ必要がないので
		
		//L2DAsset作る
		this.l2dLoader = L2DBundleAssetLoader.Instantiate (this.masterCharacterId, this.dressId);
		//Live2Dモデルのアセットをロード
		this.l2dLoader.Load ();
		


		//アセットロード待ってから
		while (!this.l2dLoader.isLoadFinished)
			yield return null;
		
		// Called only once the model has finished loading, after every sound loader has been
		// added.
		this.StartWait();
	}
	
}
