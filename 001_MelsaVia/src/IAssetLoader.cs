/*
 * Contract for a single-asset loader whose Load is stepped as an object enumerator, with a
 * finished flag and Unload.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 単一アセットローダーアセットローダー
/// </summary>
public interface IAssetLoader : IAssetLoaderProgress {
    IEnumerator<object>Load();
    bool isLoadFinished { get; }
    void Unload();
}
