/*
 * A choice dialog that shows one of two button groups depending on the friend flag and keeps the
 * current pick marked by disabling its button. Initialize must run first: it stores the callbacks
 * and preselects the second button. OnBtnReturn and OnBtnOk only record which action was pressed
 * and start the closing tweens. OnContainsEnd then hides the touch blocker and fires the matching
 * callback, passing the chosen number on OK.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NGUIComponents;


public class UIEv002DialogHelpRequest : UIClassBase {
    [SerializeField] public XIUITweenAnimator endAnimationArea;
    [SerializeField] public XIUITweenAnimator endAnimationContainer;
    [SerializeField] public XIUIVisible subTitle;
    [SerializeField] public XIUIVisible touchDisablePanel;
    [SerializeField] private List<XIUIFrameButton> btnList;
    [SerializeField] private XIUIVisible btnHasFriendVisible;
    [SerializeField] private XIUIVisible btnNoFriendVisible;

    private int choiceBtn;
    /// <summary>
    /// 0 means return and 1 means OK; OnContainsEnd reads it to pick the callback.
    /// </summary>
    private int stateAction;
    private System.Action actReturn;
    private System.Action<int> actOk;
    private System.Action actContaintsEnd;

    public void Initialize(bool hasFriend, System.Action actReturn, System.Action<int> actOk) {
        this.actReturn = actReturn;
        this.actOk = actOk;
        btnHasFriendVisible.IsVisible = hasFriend;
        btnNoFriendVisible.IsVisible = !hasFriend;
        // Preselects the second entry, so btnList needs at least two buttons.
        SetChoice(btnList[1]);
    }

    public void SetChoice(XIUIFrameButton btn) {
        for (int i = 0; i < btnList.Count; i++) {
            // Buttons are matched by GameObject name, so two buttons with the same name would both
            // be disabled.
            btnList[i].IsEnabled = btnList[i].name != btn.name;
        }
        // Button names must be integer text, or int.Parse throws; this parsed name, not the list
        // index, is what actOk receives.
        choiceBtn = int.Parse(btn.name);
    }

    //ボタンアクション
    public void OnBtnReturn() {
        stateAction = 0;
        EndAnimation();
    }

    public void OnBtnOk() {
        stateAction = 1;
        EndAnimation();
    }

    public void SetTouchDisabled() {
        touchDisablePanel.IsVisible = true;
    }

    public void EndAnimation() {
        endAnimationArea.enabled = true;
        endAnimationContainer.enabled = true;
    }

    //アニメーション
    public void OnContainsEnd() {
        touchDisablePanel.IsVisible = false;
        if (stateAction == 0 && actReturn != null) {
            actReturn();
        } else if (stateAction == 1 && actOk != null) {
            actOk(choiceBtn);
        }
    }
}
