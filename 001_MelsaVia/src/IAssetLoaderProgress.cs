using System;

/// <summary>
/// IAssetLoader 進捗進捗インターフェイス
/// </summary>
public interface IAssetLoaderProgress
{
    /// <summary>
    /// Progress counts assets loaded, within the range set by totalProgress.
    /// </summary>
    event Action<int> onProgress;       //アセットの読み込みの進捗(アセット数で)　⇛　進捗　が変化した時コールバック

    /// <summary>
    /// 全体進捗(アセット読み込み一つの最大値に対して掛け算にする為に)
    /// </summary>
    /// <value>The total progress.</value>
    int totalProgress { get; }


    /// <summary>
    /// 容量の大きなDLが必要か
    /// </summary>
    /// <value><c>true</c> if required large download; otherwise, <c>false</c>.</value>
    bool MayRequireLongDownload();
}
