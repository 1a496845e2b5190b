/*
 * Builds the enemy spawners for one spawner id and difficulty from master data, then watches their
 * asset loads. Load filters the master rows, groups them first by spawnPrisonNum and then by
 * (spawnGroup, waveNum), and creates one ParamaterEnemySpawnerGroup GameObject per inner group.
 * Each row in a group gets its own ParamaterEnemySpawner GameObject. Load then starts WaitLoad on
 * the AssetLoadManager, which polls every frame, reports progress as deltas and raises complete
 * once every group reports completion. Wait runs the same polling inside a caller's coroutine but
 * does not raise complete. Unload releases each group and empties the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LANVETIALib;

public class ParamaterSpawnerLoader : ILoader, ILoaderProgress
{
    /// <summary>
    /// Holds all master rows of one prison, split into lists keyed by (spawnGroup, waveNum).
    /// </summary>
    private class PrisonMasterDataSet
    {
        public Dictionary<KeyValuePair<int, int>, List<MasterBattleEnemySpawner.Param>> groupedDataDictionary { get; private set; }

        public PrisonMasterDataSet(MasterBattleEnemySpawner.Param paramater)
        {
            groupedDataDictionary = new Dictionary<KeyValuePair<int, int>, List<MasterBattleEnemySpawner.Param>>();
            Add(paramater);
        }

        /// <summary>
        /// パラメーターの追加.
        /// </summary>
        /// <param name="paramater">Paramater.</param>
        public void Add(MasterBattleEnemySpawner.Param paramater)
        {
            // KeyValuePair compares by value, so rows with the same spawnGroup and waveNum land in
            // the same list.
            KeyValuePair<int, int> key = new KeyValuePair<int, int>(paramater.spawnGroup, paramater.waveNum);
            if (!groupedDataDictionary.ContainsKey(key))
            {
                groupedDataDictionary[key] = new List<MasterBattleEnemySpawner.Param>();
            }
            groupedDataDictionary[key].Add(paramater);
        }

    }

    private Action completeHandler;
    /// <summary>
    /// Starts as an empty delegate so UpdateProgress can call it without a null check, unlike
    /// completeHandler.
    /// </summary>
    private Action<int> progressHandler = delegate { };
    private Action errorHandler;

    /// <summary>
    /// 生成され、初期化したList ParamaterEnemySpawner.クラスフィールド. onProgress調査用なので公開.
    /// </summary>
    /// <value>The enemy spawner list.</value>
    public List<ParamaterEnemySpawnerGroup> enemySpawnerList { get; private set; }

    public int totalProgress
    {
        // Counts groups, not individual spawners, so it matches the steps UpdateProgress reports.
        get { return enemySpawnerList == null ? 0 : enemySpawnerList.Count; }
    }
    public string error { get; private set; }

    public bool isLoaded
    {
        // False before Load. After a Load that matched no rows the list is empty, and TrueForAll
        // returns true, so loading counts as done at once.
        get { return enemySpawnerList == null ? false : enemySpawnerList.TrueForAll(spawner => spawner.isLoadCompleted); }
    }

    /// <summary>
    /// Number of completed groups already reported, used to turn the current count into a delta.
    /// </summary>
    private int currentProgress = 0;

    /// <summary>
    /// イベントが要求するダウンロード完了が１分以上かかるかどうか
    /// </summary>
    /// <returns>かかる場合true</returns>
    public bool MayRequireLongDownload()
    {
        // Always false for this loader.
        return false;
    }

    public event Action complete
    {
        add { completeHandler += value; }
        remove { completeHandler -= value; }
    }

    public event Action<int> onProgress
    {
        add { progressHandler += value; }
        remove { progressHandler -= value; }
    }

    public event Action onError
    {
        add { errorHandler += value; }
        remove { errorHandler -= value; }
    }

    public void Load(int spawnerId, int difficultyType)
    {
        // Outer key is spawnPrisonNum. Each value collects that prison's rows, with the first row
        // passed to the constructor.
        var prisonSpawnerDictionary = new Dictionary<int, PrisonMasterDataSet>();
        foreach (var param in LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleEnemySpawner.param)
        {
            // Only rows matching both spawnerId and difficultyType are used.
            if (param.spawnerId != spawnerId || param.difficultyType != difficultyType)
            {
                continue;
            }
            if (!prisonSpawnerDictionary.ContainsKey(param.spawnPrisonNum))
            {
                prisonSpawnerDictionary.Add(param.spawnPrisonNum, new PrisonMasterDataSet(param));
            }
            else
            {
                prisonSpawnerDictionary[param.spawnPrisonNum].Add(param);
            }

        }

        //生成するGameObjectやそれに伴うComponentsのインスタンス化は重いのでここで全て行う
        enemySpawnerList = new List<ParamaterEnemySpawnerGroup>();
        // Groups are created in the dictionaries' enumeration order, one per (prison, spawnGroup,
        // waveNum) combination.
        foreach (var prisonDataSetKeyValuePair in prisonSpawnerDictionary)
        {
            var prisonDataSet = prisonDataSetKeyValuePair.Value;
            foreach (var groupedDataList in prisonDataSet.groupedDataDictionary.Values)
            {
                enemySpawnerList.Add(CreateSpawnerGroup(groupedDataList));
            }
        }

        // The coroutine runs on the AssetLoadManager instance because this class is not a
        // MonoBehaviour.
        LANVETIALib.InvariablyStaticMonoBehaviour<AssetLoadManager>.Instance.StartCoroutine(WaitLoad());
    }

    private ParamaterEnemySpawnerGroup CreateSpawnerGroup(List<MasterBattleEnemySpawner.Param> paramaterList)
    {
        // Each group becomes its own GameObject. Every row in the list is added together with the
        // spawner built for it.
        ParamaterEnemySpawnerGroup result = new GameObject("ParamaterEnemySpawnerGroup").AddComponent<ParamaterEnemySpawnerGroup>();
        foreach (var paramater in paramaterList)
        {
            result.Add(CreateEnemySpawner(paramater), paramater);
        }
        return result;
    }

    /// <summary>
    /// 指定したプリズム番号のスポナーを返す
    /// </summary>
    /// <returns></returns>
    public List<ParamaterEnemySpawnerGroup> GetPrisonParamaterEnemySpawner(int prisonIndex)
    {
        // Group prison numbers start at 1 and the index starts at 0: prisonIndex 0 returns groups
        // with spawnPrisonNum 1. Call Load first, or enemySpawnerList is null.
        return enemySpawnerList.FindAll(spawner => spawner.spawnPrisonNum-1 == prisonIndex);

    }

    /// <summary>
    /// 抽選を行ないグループ化されたパラメーターから1件を返します.
    /// </summary>
    /// <returns>The lottery result.</returns>
    private MasterBattleEnemySpawner.Param LotteryParamater(List<MasterBattleEnemySpawner.Param> groupedParamaterList)
    {
        // Passes the grouped rows with a selector returning each row's spawnWeghit to the shared
        // lottery utility.
        return LANVETIALib.LotteryParamaterUtility.LotteryParamater<MasterBattleEnemySpawner.Param>(groupedParamaterList, enemySpawnerParamater => enemySpawnerParamater.spawnWeghit);
    }

    private ParamaterEnemySpawner CreateEnemySpawner(MasterBattleEnemySpawner.Param battleEnemySpawner)
    {
        // A row with masterEnemyId 0 gets no GameObject. Null is added to the group in its place.
        if (battleEnemySpawner.masterEnemyId == 0)
        {
            return null;
        }
        //次に、敵キャラクターの外見などを読み込み、生成
        GameObject result = new GameObject("BattleEnemySpawner");
        ParamaterEnemySpawner enemySpawner = result.AddComponent<ParamaterEnemySpawner>();
        enemySpawner.Initialize(battleEnemySpawner);
        //デバッグ設定でauto loadが有効ならばデバッグモードのみ
        if (LANVETIALib.InvariablyStaticMonoBehaviour<BattleDebugConfig>.Instance.spawnerAutoLoad)
        {
            // Loading starts here only when the debug config's spawnerAutoLoad is set.
            enemySpawner.StartLoading();
        }
        return enemySpawner;
    }

    /// <summary>
    /// 自身の持つEnemySpawner群のロードの進捗を行なう
    /// </summary>
    private void UpdateProgress()
    {
        // Recounts the completed groups from scratch each call.
        int stepProgress = 0;
        foreach (var loader in enemySpawnerList)
        {
            if (loader.isLoadCompleted)
            {
                stepProgress++;
            }
        }
        // Example: 2 groups were already reported and 5 are now complete, so the handler receives
        // 3. Nothing is sent when the count is unchanged.
        var delta = stepProgress - currentProgress;
        if (0 != delta)
        {
            progressHandler(delta);
        }
        currentProgress = stepProgress;
    }


    /// <summary>
    /// The final UpdateProgress after the loop reports the last groups, which finish on the frame
    /// that ends the loop.
    /// </summary>
    public IEnumerator Wait()
    {
        while (!isLoaded)
        {
            UpdateProgress();
            yield return null;
        }
        UpdateProgress();
    }

    /// <summary>
    /// Same loop as Wait, followed by the complete callback if any handler is attached.
    /// </summary>
    private IEnumerator WaitLoad()
    {
        while (!isLoaded)
        {
            UpdateProgress();
            yield return null;
        }
        UpdateProgress();

        if (completeHandler != null)
        {
            completeHandler();
        }
    }

    public void Unload()
    {
        if (null == enemySpawnerList)
        {
            return;
        }
        foreach (var enemySpawner in enemySpawnerList)
        {
            // ここで確保したインスタンスをリソース破棄の処理を呼び出す
            enemySpawner.Unload();
        }
        // The list is emptied but not set to null, so isLoaded becomes true and totalProgress 0
        // afterwards.
        enemySpawnerList.Clear();

    }
}
