/*
 * Shows the result screen for a raid: it counts up the damage, score, clear score and point bonus,
 * then animates the ranking total points from an old value to a new one, and waits for a tap
 * before running the caller's end callback. Initialize fills the labels, stores the numbers and
 * starts one of two Animator states. The image and the character load separately, and the content
 * is revealed only once both have reported loaded. The count handlers and CheckNextMode drive
 * Animator states and sounds in turn. Tapping after OnAnimationEnd has enabled the touch area runs
 * EndResult, which calls onEnd.
 */
using MagicUIGroup;
using NGUIComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEv002RaidResult : UIClassBase
{
    /// <summary>
    /// Multiplier choices 1, 2 and 4; Initialize receives the chosen value as an int, and any value
    /// above 1 turns on doubleLifeBase.
    /// </summary>
    public enum NumBy
    {
        By1 = 1,
        By2 = 2,
        By4 = 4
    }

    /// <summary>
    /// Motion names passed to character.motionName; the win and appear motions fall back to this
    /// default when they finish.
    /// </summary>
    private const string DefaultMotionName = "2000_default";

    private const string WinMotionName = "9000_win";

    private const string Appear0MotionName = "9100_appear0";

    [SerializeField]
    public UISoundPlayer itemget01;

    [SerializeField]
    public UISoundPlayer gauge01;

    [SerializeField]
    public UISoundPlayer gacha05;

    [SerializeField]
    public UISoundPlayer result;

    [SerializeField]
    public XIUITweenAnimator dressShowTween;

    [SerializeField]
    public MagicUI.MagicUIImg imgMd;

    [SerializeField]
    public XIUITweenAnimator startAnimationTween;

    [SerializeField]
    public XIUITweenAnimator endAnimationTween;

    [SerializeField]
    public XIUIText textRankUpTotalPt;

    [SerializeField]
    public XIUIText textRankUpTotalPtAdd;

    [SerializeField]
    public XIUILabelCounter textRankTotalPt;

    [SerializeField]
    public XIUIText textRankTotalPtAdd;

    [SerializeField]
    public XIUILabelCounter textDamage;

    [SerializeField]
    public XIUILabelCounter textScore;

    [SerializeField]
    public XIUILabelCounter textClearScore;

    [SerializeField]
    public XIUILabelCounter textPtBonus;

    [SerializeField]
    public XIUIVisible gainPointGroup;

    [SerializeField]
    public XIUIText textNumBy;

    [SerializeField]
    public XIUIText textGainPoint;

    [SerializeField]
    public XIUITweenAnimator characterShowTween;

    [SerializeField]
    public XIUIVisible loadingCircle;

    [SerializeField]
    public MagicUI.MagicUICharacter character;

    [SerializeField]
    public XIUITweenAnimator textTotalScoreAlphaTween;

    [SerializeField]
    public XIUIText textTotalScore;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private UIWidget contentContainer;

    [SerializeField]
    private GameObject dressContainer;

    [SerializeField]
    private GameObject characterContainer;

    [SerializeField]
    private GameObject doubleLifeBase;

    [SerializeField]
    private GameObject wholeTouchArea;

    [SerializeField]
    private XIUIVisible labelCautionVisible;

    [SerializeField]
    private string textBonusFormat;

    [SerializeField]
    private XIUIText textBonus;

    [SerializeField]
    private XIUIVisible labelDoubleVisible;

    [SerializeField]
    private XIUIVisible labelBonusVisible;

    [SerializeField]
    private XIUIVisible labelItemVisible;

    [SerializeField]
    private XIUIText textItemPoint;

    [SerializeField]
    private XIUIVisible labelItemPointVisible;

    [SerializeField]
    private XIUIVisible ptBonusVisible;

    [SerializeField]
    private string textOutOfRank;

    /// <summary>
    /// Set by the two load callbacks and never reset; the reveal runs when the second of them
    /// becomes true.
    /// </summary>
    private bool isImgMdLoaded;

    private bool isCharacterLoaded;

    private int damage;

    private int score;

    private int clearScore;

    private int ptBonus;

    private int itemPoint;

    private Action onEnd;

    /// <summary>
    /// Rank total points before and after the battle; a value of 0 in either one picks a special
    /// display path in Initialize and OnTotalPtCountTiming.
    /// </summary>
    private int numRankTotalPtFrom;

    private int numRankTotalPtTo;

    private int numRankUpTotalPt;

    private List<MagicUIGroupRankingResultBonus> bonusList = new List<MagicUIGroupRankingResultBonus>();

    /// <summary>
    /// Runs nextAction once after delay seconds on this MonoBehaviour; the coroutine stops if this
    /// object is destroyed first.
    /// </summary>
    private Coroutine Wait(float delay, Action nextAction)
    {
        return StartCoroutine(WaitCoroutine(delay, nextAction));
    }

    private IEnumerator WaitCoroutine(float delay, Action nextAction)
    {
        yield return new WaitForSeconds(delay);
        nextAction();
    }

    private void Awake()
    {
        // Starts hidden: no tap area, a transparent container, and both containers moved 4000
        // units up until the show tweens run. The counters start at "0".
        wholeTouchArea.SetActive(value: false);
        contentContainer.alpha = 0f;
        dressContainer.transform.localPosition = new Vector3(0f, 4000f, 0f);
        characterContainer.transform.localPosition = new Vector3(0f, 4000f, 0f);
        textScore.Label.text = "0";
        textClearScore.Label.text = "0";
        textPtBonus.Label.text = "0";
    }

    public void Initialize(int imgMdId, int battleCharacterAssetId, int damage, int score, int clearScore, int ptBonus, int gainPoint, int totalPoint, int bonusTimeAddPoint, int itemPoint, bool isOver, Action onEnd, int numRankTotalPtFrom = 0, int numRankTotalPtTo = 0, int numBy = 1)
    {
        imgMd.assetId = imgMdId;
        character.assetId = battleCharacterAssetId;
        textGainPoint.Num = gainPoint;
        textTotalScore.Text = totalPoint.ToString();
        labelCautionVisible.IsVisible = isOver;
        labelDoubleVisible.IsVisible = false;
        labelBonusVisible.IsVisible = false;
        labelItemVisible.IsVisible = false;
        labelItemPointVisible.IsVisible = false;
        // When isOver is set, only the caution label shows. Otherwise a positive bonusTimeAddPoint
        // shows the formatted bonus label (numBy and the added points), and zero or less shows the
        // multiplier label instead.
        if (!isOver)
        {
            bool hasBonusTime = bonusTimeAddPoint > 0;
            labelDoubleVisible.IsVisible = !hasBonusTime;
            labelBonusVisible.IsVisible = hasBonusTime;
            if (hasBonusTime)
            {
                textBonus.Text = string.Format(textBonusFormat, numBy, bonusTimeAddPoint);
            }
            else
            {
                textNumBy.Num = numBy;
                // doubleLifeBase appears only for a multiplier above 1, so By2 or By4.
                doubleLifeBase.SetActive(numBy > 1);
            }
            bool hasItemPoint = itemPoint > 0;
            labelItemPointVisible.IsVisible = hasItemPoint;
            labelItemVisible.IsVisible = hasItemPoint;
            textItemPoint.Num = itemPoint;
        }
        this.damage = damage;
        this.score = score;
        this.clearScore = clearScore;
        this.ptBonus = ptBonus;
        this.itemPoint = itemPoint;
        this.onEnd = onEnd;
        textRankTotalPt.SetCurrent(numRankTotalPtFrom);
        this.numRankTotalPtFrom = numRankTotalPtFrom;
        this.numRankTotalPtTo = numRankTotalPtTo;
        textRankTotalPtAdd.Num = numRankTotalPtTo;
        // The rank gain is old minus new, which treats a lower number as a better position. For
        // example, from 120 to 45 gives 75 for both rank-up labels.
        textRankUpTotalPt.Num = (numRankUpTotalPt = numRankTotalPtFrom - numRankTotalPtTo);
        textRankUpTotalPtAdd.Num = numRankUpTotalPt;
        // With no new rank (0), the out-of-rank text replaces the counter and the rank-up labels
        // are blanked. With no old rank, the new value shows directly and there is no gain.
        // Otherwise the counter starts at the old value.
        if (this.numRankTotalPtTo == 0)
        {
            textRankTotalPt.Label.text = textOutOfRank;
            textRankUpTotalPt.Label.text = string.Empty;
            textRankUpTotalPtAdd.Label.text = string.Empty;
        }
        else if (this.numRankTotalPtFrom == 0)
        {
            textRankTotalPt.Text = numRankTotalPtTo.ToString();
            textRankUpTotalPt.Label.text = string.Empty;
            textRankUpTotalPtAdd.Label.text = string.Empty;
        }
        else
        {
            textRankTotalPt.Text = numRankTotalPtFrom.ToString();
        }
        imgMd.onLoaded = OnImgMdLoaded;
        character.onLoaded = OnCharacterLoaded;
        // After the win or appear motion ends, the character returns to the default motion; other
        // motions are left as they are.
        character.onEndAnimation += delegate (MagicUI.MagicUICharacter chara, string motionName)
        {
            if (motionName == WinMotionName)
            {
                character.motionName = DefaultMotionName;
            }
            else if (motionName == Appear0MotionName)
            {
                character.motionName = DefaultMotionName;
            }
        };
        gainPointGroup.IsVisible = true;
        // A negative ptBonus plays the short animation and hides the bonus row.
        // OnPtBonusCountTiming checks the same sign, so a negative bonus is never counted.
        if (this.ptBonus >= 0)
        {
            ptBonusVisible.IsVisible = true;
            animator.Play("RaidResult_anime");
        }
        else
        {
            ptBonusVisible.IsVisible = false;
            animator.Play("RaidResult_short_anime");
        }
    }

    private void OnImgMdLoaded()
    {
        isImgMdLoaded = true;
        if (isCharacterLoaded)
        {
            OnImgMdCharacterLoaded();
        }
    }

    private void OnCharacterLoaded(MagicUI.MagicUICharacter chara)
    {
        isCharacterLoaded = true;
        if (isImgMdLoaded)
        {
            OnImgMdCharacterLoaded();
        }
    }

    /// <summary>
    /// The Animator stays disabled until this point, so no count handler driven by it runs before
    /// both assets are shown.
    /// </summary>
    private void OnImgMdCharacterLoaded()
    {
        dressShowTween.enabled = true;
        characterShowTween.enabled = true;
        loadingCircle.IsVisible = false;
        animator.enabled = true;
        contentContainer.alpha = 1f;
    }

    private void OnDamageCountTiming()
    {
        // The gauge sound starts here and keeps playing until OnTotalScoreAnimStart, the rank
        // count callback or OnDestroy stops it. The result sound plays once the counter's
        // CountTime has elapsed.
        textDamage.CountTo = damage;
        gauge01.Play();
        Wait(textDamage.CountTime, delegate
        {
            result.Play();
        });
    }

    private void OnScoreCountTiming()
    {
        textScore.CountTo = score;
        Wait(textScore.CountTime, delegate
        {
            result.Play();
        });
    }

    private void OnClearScoreCountTiming()
    {
        textClearScore.CountTo = clearScore;
        Wait(textClearScore.CountTime, delegate
        {
            result.Play();
        });
    }

    private void OnPtBonusCountTiming()
    {
        if (ptBonus >= 0)
        {
            textPtBonus.CountTo = ptBonus;
            Wait(textPtBonus.CountTime, delegate
            {
                result.Play();
            });
        }
    }

    private void OnTotalScoreAnimStart()
    {
        animator.Play("RaidResult_anime2");
        // soundHandle is checked for null because the gauge sound may not have started.
        if (gauge01.soundHandle != null)
        {
            gauge01.soundHandle.Stop();
        }
    }

    private void CheckNextMode()
    {
        animator.Play("TotalPt");
    }

    private void OnWinMotion1Timing()
    {
        gacha05.Play();
    }

    private void OnWinMotion2Timing()
    {
        character.motionName = WinMotionName;
    }

    private void OnModeAnimationFinished()
    {
        OnAnimationEnd();
    }

    /// <summary>
    /// There are four cases. With no new rank, the screen finishes at once. With no old rank, it
    /// jumps to TotalPt2 without counting. When the gain is positive, the counter runs from old to
    /// new, for example 120 down to 45, and then stops the gauge and plays TotalPt2. A zero or
    /// negative gain finishes without counting.
    /// </summary>
    private void OnTotalPtCountTiming()
    {
        if (numRankTotalPtTo == 0)
        {
            OnModeAnimationFinished();
        }
        else if (numRankTotalPtFrom == 0)
        {
            animator.Play("TotalPt2");
        }
        else if (numRankUpTotalPt > 0)
        {
            textRankTotalPt.CountTo = numRankTotalPtTo;
            gauge01.Play();
            Wait(textRankTotalPt.CountTime, delegate
            {
                result.Play();
                if (gauge01.soundHandle != null)
                {
                    gauge01.soundHandle.Stop();
                }
                animator.Play("TotalPt2");
            });
        }
        else
        {
            OnModeAnimationFinished();
        }
    }

    private void OnAnimationEnd()
    {
        // Taps are accepted only from this point, so the screen cannot be dismissed mid-animation.
        wholeTouchArea.SetActive(value: true);
    }

    public void OnTapWholeTouchArea()
    {
        EndResult();
    }

    private void EndResult()
    {
        // The area is hidden before the callback so that a second tap cannot call onEnd again
        // while this screen is still active.
        wholeTouchArea.SetActive(value: false);
        if (onEnd != null)
        {
            onEnd();
        }
    }

    public void OnDestroy()
    {
        // Stops a gauge sound that is still playing, then runs the base class's destroyActions
        // delegate when it is set.
        if (gauge01.soundHandle != null)
        {
            gauge01.soundHandle.Stop();
        }
        if (destroyActions != null)
        {
            destroyActions();
        }
    }
}
