/*
 * Exercises the raid list view in a test scene. Start builds all three menus and initializes the
 * view with only the menu and return callbacks, so the raid boss, quest and life-plus taps do
 * nothing. It then sets every inspector raid to escape one minute from now, so the countdown and
 * the escaped state can be watched. Menu taps rebuild the list with the same data and zero
 * encounter counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEv002RaidListTestController : UITestControllerBase
{
    [SerializeField]
    private UIEv002RaidList view;

    [SerializeField]
    private List<UIEv002RaidList.MenuSelect> menuSelectList;

    [SerializeField]
    private UIEv002RaidList.MenuSelect menuSelect;

    [SerializeField]
    private List<UIEv002RaidList.Tab> tabList;

    [SerializeField]
    private int numSelectedTab;

    [SerializeField]
    private bool isUnRank;

    [SerializeField]
    private List<UIEv002RaidList.RaidInfo> raidInfoList;

    [SerializeField]
    private List<UIEv002RaidList.RaidInfo> raidInfoList2;

    [SerializeField]
    private List<UIEv002RaidList.RaidInfo> raidInfoList3;

    [SerializeField]
    private int numUserList = 0;

    [SerializeField]
    bool isRaid = false;

    private void Start()
    {
        menuSelectList = new List<UIEv002RaidList.MenuSelect>();
        menuSelectList.Add(UIEv002RaidList.MenuSelect.Entry);
        menuSelectList.Add(UIEv002RaidList.MenuSelect.NoEntry);
        menuSelectList.Add(UIEv002RaidList.MenuSelect.Finished);

        this.view.Initialize(
            this.menuSelectList,
            TestBtnMenu,
            null,
            null,
            null,
            TestBtnReturn);

        // デバッグ用に1分に設定する
        foreach (UIEv002RaidList.RaidInfo info in this.raidInfoList)
        {
            info.ctime = DateTime.Now;
            info.escapeTime = DateTime.Now.AddMinutes(1);
        }

        // With zero counts, the text type is NoEncount when the event is open and RaidEventClosed
        // otherwise; RaidEventClosed also disables the quest button.
        this.view.SetRaid(this.menuSelect, this.raidInfoList, numUserList, 0, 0);
        this.view.StartAnimation();
    }

    private void TestBtnPrize()
    {
        Debug.Log("「報酬」ボタンが押下されました");
    }

    private void TestBtnMenu(UIEv002RaidList.MenuSelect menuSelect)
    {
        Debug.Log("「MENU」ボタンが押下されました");
        // Keeps the chosen menu so that later rebuilds, including tab taps, use it.
        this.menuSelect = menuSelect;
        this.view.SetRaid(this.menuSelect, this.raidInfoList, numUserList, 0, 0);
    }
    private void TestBtnTab(int numSelected)
    {
        Debug.Log(numSelected + " 番の「tabList」タブが押下されました");

        //未ランクTapが選択中 ⇒ 再読み込みしない
        if (numSelected == 0 && this.isUnRank)
        {
            return;
        }

        this.view.SetRaid(this.menuSelect, raidInfoList, numUserList, 0, 0);
    }
    private void TestBtnRankInfo(int numSelected)
    {
        Debug.Log(numSelected + " 番の「ランク情報」ボタンが押下されました");
    }
    private void TestBtnReturn()
    {
        Debug.Log("「もどる」ボタンが押下されました");
    }
}
