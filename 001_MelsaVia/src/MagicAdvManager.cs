/*
 * Loads a novel scenario through a MelsaVia processor and starts it once loading finishes. When a
 * GameRoot instance exists, its adventure id chooses the scenario. If a tip-event entry matches
 * that id, a start request goes to the server first, and the success callback loads the scenario
 * named by the stored adventure state. Otherwise the master adventure entry's path and name are
 * loaded at once. Without GameRoot, the inspector path and name are used, falling back to the
 * embedded text asset. Both Initialize overloads tear down the previous processor first, so the
 * field holds only the newest one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Magic;
using LANVETIALib;

/// <summary>
/// ノベル(ADV)シナリオの読み込みと開始を管理
/// </summary>
public class MagicAdvManager : MonoBehaviour
{
	[SerializeField]
	string startNovelName;
	[SerializeField]
	string startNovelPath;
	[SerializeField]
	TextAsset startNovelAsset;
	MelsaVia.Processor processor;
	Coroutine processorCoroutine;
		
	//クエストスタート
	public void StartAdventure(){
		if (StaticMonoBehaviour<GameRoot>.Instance != null) {
			// Find returns null when no tip-event entry has this adventure id, which selects the
			// direct-load branch below with no server round trip.
			MasterTipEventAdventure.Param tipAdventure = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.TipEventAdventure.param.Find (i => i.masterAdventureId == StaticMonoBehaviour<GameRoot>.Instance.masterAdventureId);
			if(tipAdventure != null){
				ConnectionTaskRunner.Run (new AdventureStartTask (new AdventureStartRequest (StaticMonoBehaviour<GameRoot>.Instance.masterAdventureId),
					() => {
						OnAdventureStartSuccess();

					}));
			}
			else{
				MasterAdventure.Param adv = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterAdventure [StaticMonoBehaviour<GameRoot>.Instance.masterAdventureId];
				StartCoroutine(Initialize(adv.filepath, adv.filename));
			}
		} else {
			// Both name and path must be set; with only one of them set, the embedded asset is
			// tried instead.
			if (! string.IsNullOrEmpty (startNovelName) && ! string.IsNullOrEmpty(startNovelPath)) {
				StartCoroutine (Initialize (startNovelPath, startNovelName));
			} else if (startNovelAsset != null) {//パス指定がなければ、埋め込みアセットを検索
				StartCoroutine (Initialize (startNovelAsset));
			}
		}
	}

	//クエストスタート
	public void StartAdventure(string filepath, string filename){
		StartCoroutine(Initialize (filepath, filename));
	}

	/// <summary>
	/// Runs after the start task succeeds and takes the adventure id from DataAdventureState in the
	/// memory store, not from the GameRoot id that was sent in the request.
	/// </summary>
	private void OnAdventureStartSuccess(){
		var dataAdventureState = SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<Magic.DataAdventureState> ();
		MasterAdventure.Param adv = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterAdventure [dataAdventureState.masterAdventureId];

		StartCoroutine(Initialize (adv.filepath, adv.filename));
	}

	private IEnumerator Initialize(string filepath, string filename)
	{
		// A scenario started before on this manager is stopped and removed first.
		OnDestroy ();
		processor = MelsaVia.Device.CreateInstance(filepath, filename);
		// The load coroutine is kept in a field so that OnDestroy can stop it. The loop below
		// polls isLoadFinished once per frame, so StartScenario runs only after loading completes,
		// and never if loading never completes.
		processorCoroutine = StartCoroutine (processor.LoadAsset());
		while (!processor.isLoadFinished)
		{
			yield return null;
		}
		processor.StartScenario();
	}

	/// <summary>
	/// 埋め込みアセットを読み込んで開始
	/// </summary>
	private IEnumerator Initialize(TextAsset textAsset)
	{
		// A scenario started before on this manager is stopped and removed first.
		OnDestroy ();
		processor = MelsaVia.Device.CreateInstance(textAsset);
		processorCoroutine = StartCoroutine (processor.LoadAsset());
		while (!processor.isLoadFinished)
		{
			yield return null;
		}
		processor.StartScenario();
	}


    /// <summary>
    /// Unity calls this when the component is destroyed, and both Initialize overloads also call it
    /// directly. The load coroutine is stopped before RemoveInstance so it does not keep working on
    /// a removed processor, and clearing both fields makes a repeated call do nothing.
    /// </summary>
    void OnDestroy()
    {
		if (processorCoroutine != null) {
			StopCoroutine (processorCoroutine);
			processorCoroutine = null;
		}
		if (processor != null) {
			MelsaVia.Device.RemoveInstance (processor);
			processor = null;
		}
    }

	/// <summary>
	/// MasterAdventure.Paramからクエストを取得
	/// </summary>
	/// <returns>The current quest identifier.</returns>
	private int GetCurrentQuestId()
	{
		MasterAdventure.Param adv = null;
		if (StaticMonoBehaviour<GameRoot>.Instance != null) {
			adv = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Adventure.param.Find (i => i.masterAdventureId == StaticMonoBehaviour<GameRoot>.Instance.masterAdventureId);
		}
		// Gives 0 when there is no GameRoot or when no Adventure entry has the current id.
		return adv != null ? adv.masterQuestId : 0;
	}

}
