/*
 * Contract to load a GameObject chosen by character type and asset id, exposing its load path and
 * a Wait enumerator.
 */
using System.Collections;
using UnityEngine;


public interface IAIAssetsLoader : ILoader, ILoaderProgress
{
    GameObject asset { get; }
    void Load(CharacterLoadType type, int assetId);
    string loadPath { get; }

    IEnumerator Wait();
}
