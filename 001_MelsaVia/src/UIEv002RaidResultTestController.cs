/*
 * Test harness that feeds values set in the Inspector into a UIEv002RaidResult view. TestStart
 * passes every field, including the rank points and the multiplier, and OnEnd logs a message when
 * the result screen ends.
 */
using System.Collections;
using UnityEngine;

public class UIEv002RaidResultTestController : UITestControllerBase
{
    [SerializeField]
    private UIEv002RaidResult view;

    [SerializeField]
    private int imgMdId;

    [SerializeField]
    private int battleCharacterAssetId;

    [SerializeField]
    private int damage;

    [SerializeField]
    private int score;

    [SerializeField]
    private int clearScore;

    [SerializeField]
    private int ptBonus;

    [SerializeField]
    private int gainPoint;

    [SerializeField]
    private int totalPoint;

    [SerializeField]
    private int bonusTimeAddPoint;

    [SerializeField]
    private int itemPoint;

    [SerializeField]
    private bool isOver;

    [SerializeField]
    private int numRankTotalPtFrom;

    [SerializeField]
    private int numRankTotalPtTo;

    [SerializeField]
    private UIEv002RaidResult.NumBy numBy;

    private void Start()
    {
    }

    private IEnumerator InitializeCoroutine()
    {
        // After one second this calls Initialize without the rank and multiplier arguments, so
        // their defaults apply: 0, 0 and 1. That means the out-of-rank path is used.
        yield return new WaitForSeconds(1f);
        view.Initialize(imgMdId, battleCharacterAssetId, damage, score, clearScore, ptBonus, gainPoint, totalPoint, bonusTimeAddPoint, itemPoint, isOver, OnEnd);
    }

    private void OnEnd()
    {
        Debug.Log("シーン終了しました。");
    }

    public void TestStart()
    {
        // The NumBy enum value is cast to int, so the view receives 1, 2 or 4.
        view.Initialize(imgMdId, battleCharacterAssetId, damage, score, clearScore, ptBonus, gainPoint, totalPoint, bonusTimeAddPoint, itemPoint, isOver, OnEnd, numRankTotalPtFrom, numRankTotalPtTo, (int)numBy);
    }
}
