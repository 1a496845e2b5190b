/*
 * Loads the start and defeat talk scenarios for each battle prison row belonging to one spawner,
 * and serves them in prison order. Load builds one InternalLoader per matching master row, sorted
 * by spawnPrisonNum, and adds each as a child of this composite loader. The getters then index
 * into that child list, returning null or false for an index outside it. Each InternalLoader
 * chooses skip or normal paths from BattleMain when it is constructed.
 */
using MelsaVia;
using UnityEngine;
using LANVETIALib;

/// <summary>
/// シナリオ用パラメータクラス
/// </summary>
public class ParamaterTalkSessionLoader : CompositeLoaderBase
{
	#region プロパティ

	/// <summary>
	/// After Load, this equals the number of matching prison rows.
	/// </summary>
	public int prisonCount { get { return list.Count; } }

	#endregion

	#region メソッド

	/// <summary>
	/// 読み込み。
	/// </summary>
	/// <param name="spawnerId">出典ID。</param>
	public void Load( int spawnerId )
	{
		// Clearing first lets Load run again for another spawner without keeping the previous
		// prisons.
		list.Clear();

		var prisonList = MasterLoader.Instance.BattlePrison.param.FindAll( param => param.spawnerId == spawnerId );
		// Ascending by spawnPrisonNum, so rows numbered 3, 1, 2 end up at positions 0, 1, 2 as 1,
		// 2, 3.
		prisonList.Sort( ( param1, param2 ) => param1.spawnPrisonNum - param2.spawnPrisonNum );

		foreach( var prison in prisonList ){
			AddLoader( new InternalLoader( prison ) );
		}

		StartWait();
	}

	/// <summary>
	/// 初期セリフのシナリオ取得。
	/// </summary>
	/// <param name="prisonIndex">何体目か</param>
	/// <returns>シナリオプロセッサ</returns>
	public Processor GetStartScenario( int prisonIndex )
	{
		var internalLoader = GetInternalLoader( prisonIndex );
		if( internalLoader == null ){
			return null;
		}

		return internalLoader.startSenario;
	}

	/// <summary>
	/// 開始時のセッション重複再生オプションのフラグ返します.
	/// </summary>
	/// <param name="prisonIndex">何体目か</param>
	/// <returns>The start talk session play duplicate.</returns>
	public bool GetStartTalkSessionPlayDuplicate( int prisonIndex )
	{
		var internalLoader = GetInternalLoader( prisonIndex );
		if( internalLoader == null ){
			return false;
		}

		return internalLoader.isStartScenarioPlayDuplicate;
	}

	/// <summary>
	/// 撃破セリフのシナリオ取得。
	/// </summary>
	/// <param name="prisonIndex">何体目か</param>
	/// <returns>シナリオプロセッサ</returns>
	public Processor GetEndScenario( int prisonIndex )
	{
		var internalLoader = GetInternalLoader( prisonIndex );
		if( internalLoader == null ){
			return null;
		}

		return internalLoader.endSenario;
	}

	/// <summary>
	/// 終了時のセリフ再生オプションのフラグを返す
	/// </summary>
	/// <param name="prisonIndex">何体目か</param>
	/// <returns>The end talk session play duplicate.</returns>
	public bool GetEndTalkSessionPlayDuplicate( int prisonIndex )
	{
		var internalLoader = GetInternalLoader( prisonIndex );
		if( internalLoader == null ){
			return false;
		}

		return internalLoader.isEndScenarioPlayDuplicate;
	}

	/// <summary>
	/// 何体目のシナリオ取得リソースローダを返す。
	/// </summary>
	/// <param name="prisonIndex">何体目か。</param>
	/// <returns>リソースローダ。</returns>
	InternalLoader GetInternalLoader( int prisonIndex )
	{
		// prisonIndex is a list position, not a spawnPrisonNum: with prisons numbered 2 and 5,
		// index 1 gives prison 5 and index 2 gives null.
		if( prisonIndex < 0 || prisonIndex >= list.Count ){
			return null;
		}

		return list[prisonIndex] as InternalLoader;
	}

	#endregion

	#region クラス

	/// <summary>
	/// 何体分 用の シナリオ
	/// </summary>
	class InternalLoader : CompositeLoaderBase
	{
		#region フィールド

		ScenarioLoader startSenarioLoader = new ScenarioLoader();	// 初期。
		ScenarioLoader endSenarioLoader = new ScenarioLoader();		// 撃破。

		#endregion

		#region プロパティ

		public Processor startSenario{ get{ return startSenarioLoader.processor; } }
		public Processor endSenario{ get{ return endSenarioLoader.processor; } }

		/// <summary>
		/// 開始時のセッション重複再生オプションのフラグ返す
		/// </summary>
		public bool isStartScenarioPlayDuplicate { get; private set; }

		/// <summary>
		/// 終了時のセッション重複再生オプションのフラグ返す
		/// </summary>
		public bool isEndScenarioPlayDuplicate { get; private set; }

		#endregion

		#region メソッド

		/// <summary>
		/// コンストラクタ。読み込みを開始する。
		/// </summary>
		/// <param name="battlePrison"></param>
		public InternalLoader( MasterBattlePrison.Param battlePrison )
		{
			// Loading starts here, so the skip setting is read when the parent's Load runs, not
			// when a scenario is fetched.
			Load( battlePrison );
		}

		/// <summary>
		/// ロード。
		/// </summary>
		/// <param name="battlePrison"></param>
		public void Load( MasterBattlePrison.Param battlePrison )
		{
			// Allows the same instance to be reloaded; the two ScenarioLoader fields are reused
			// rather than replaced.
			list.Clear();

			var battlePrisonStartSenarioFilePath = string.Empty;
			var battlePrisonStartSenarioName = string.Empty;
			var battlePrisonEndSenarioFilePath = string.Empty;
			var battlePrisonEndSenarioName = string.Empty;
			// スキップかどうかで取り出す値を決める
			if( BattleMain.Instance != null && BattleMain.Instance.isSkipTalksession ){
				battlePrisonStartSenarioFilePath = battlePrison.skipStartTalkSessionPath;
				battlePrisonStartSenarioName = battlePrison.skipStartTalkSessionName;
				battlePrisonEndSenarioFilePath = battlePrison.skipEndTalkSessionPath;
				battlePrisonEndSenarioName = battlePrison.skipEndTalkSessionName;
				isStartScenarioPlayDuplicate = battlePrison.isSkipStartTalkSessionDuplicate;
				isEndScenarioPlayDuplicate = battlePrison.isSkipEndTalkSessionDuplicate;
			}else{
				battlePrisonStartSenarioFilePath = battlePrison.startTalkSessionPath;
				battlePrisonStartSenarioName = battlePrison.startTalkSessionName;
				battlePrisonEndSenarioFilePath = battlePrison.endTalkSessionPath;
				battlePrisonEndSenarioName = battlePrison.endTalkSessionName;
				isStartScenarioPlayDuplicate = battlePrison.isStartTalkSessionDuplicate;
				isEndScenarioPlayDuplicate = battlePrison.isEndTalkSessionDuplicate;
			}

			// 初期セリフのシナリオがある、再読込してセット。
			if( string.IsNullOrEmpty( battlePrisonStartSenarioFilePath ) == false && string.IsNullOrEmpty( battlePrisonStartSenarioName ) == false ) {
				AddLoader( startSenarioLoader );
				startSenarioLoader.Load( battlePrisonStartSenarioFilePath, battlePrisonStartSenarioName );
			}

			// 撃破セリフのシナリオがある、再読込してセット。
			if( string.IsNullOrEmpty( battlePrisonEndSenarioFilePath ) == false && string.IsNullOrEmpty( battlePrisonEndSenarioName ) == false ) {
				AddLoader( endSenarioLoader );
				endSenarioLoader.Load( battlePrisonEndSenarioFilePath, battlePrisonEndSenarioName );
			}

			StartWait();
		}

		#endregion
	}

	#endregion
}
