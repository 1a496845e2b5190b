/*
 * Contract for a stage loader that exposes its BaseStage and root GameObject, with Load, Wait and
 * Activate steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface BaseStageInstanceLoaderInterface : ILoader, ILoaderProgress
{
    BaseStage baseStage { get; }
    GameObject root { get; }
    void Activate();
    IEnumerator Wait();
    void Load();
}
