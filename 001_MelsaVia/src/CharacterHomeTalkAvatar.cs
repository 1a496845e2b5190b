/*
 * Loads a character's talk avatar for the home screen, builds it once loading is done, and decides
 * when touches on it may trigger a reaction. LoadCharacterTalkAvatar starts a
 * CharacterTalkAvatarLoader and forwards its progress to onProgress. SetupCharacterTalkAvatar then
 * builds the avatar from the loader's live2dAsset, so the load must have been started first. It
 * also hooks avatar body areas and home, background and header/footer UI events to private
 * press/release flags. A release on a body area reaches the avatar only when IsReactionAble finds
 * no overlay, no pending UI press and a press that began on the character. LateUpdate clears each
 * flag pair once its release is seen, and Unload tears everything down.
 */
using System;
using NGUIComponents;

public class CharacterHomeTalkAvatar : ILoaderProgress
{

    /// <summary>
    /// Compared against UnityEngine.Random.Range(0, 100), which yields 0 to 99 for ints, so the
    /// values 0 to 19 pass: 20 of 100 outcomes.
    /// </summary>
    private const int GiftActionPercentage = 20; //!< ギフトを受け取っている場合のアクション発生率(%)
    /// <summary>
    /// Both this and WaitTimeByFrame are handed together to uiHomeFront.SetBalloon whenever the
    /// avatar sends a message.
    /// </summary>
    private const int NumWordByFrame = 2; //!< 1フレームごとに出る文字数
    private const float WaitTimeByFrame = 0.01f; //!< 1フレームごとの待機時間(s)

    /// <summary>
    /// ホームUI
    /// </summary>
    public HomeState home = null;

    /// <summary>
    /// キャラクター
    /// </summary>
    private int masterCharacterId = 0;
    /// <summary>
    /// Null until LoadCharacterTalkAvatar runs, replaced for each new character id and set back to
    /// null by Unload; isLoaded, totalProgress and MayRequireLongDownload report false or 0 while
    /// it is null.
    /// </summary>
    private CharacterTalkAvatarLoader characterTalkAvatarLoader = null;

    /// <summary>
    /// アバター
    /// </summary>
    private CharacterTalkAvatar characterTalkAvatar = null;
    /// <summary>
    /// Set on mouseDown over any avatar body area and cleared by LateUpdate on a left-button
    /// release, so a body release only counts when the press also started on the character.
    /// </summary>
    private bool isPressCharacter;
    /// <summary>
    /// Each press flag is raised by a UI callback, and its release partner is cleared together with
    /// it in LateUpdate. A pressed UI element therefore keeps blocking avatar reactions until
    /// LateUpdate runs after its release.
    /// </summary>
    private bool isPressCharaGift;
    private bool isReleaseCharaGift;
    private bool isPressGift;
    private bool isReleaseGift;
    private bool isPressMission;
    private bool isReleaseMission;
    private bool isPressMember;
    private bool isReleaseMember;
    private bool isPressBanner;
    private bool isReleaseBanner;
    private bool isPressChip;
    private bool isReleaseChip;
    private bool isPressBackground;
    private bool isReleaseBackground;
    /// <summary>
    /// Blocks reactions only together with isPressBackground, and is cleared with it when the
    /// background is released.
    /// </summary>
    private bool isChangeBackground;
    private bool isPressHeaderFooter;
    private bool isReleaseHeaderFooter;

    /// <summary>
    /// True only when the avatar was built from the special character data; ReportFirstIn then
    /// plays a stored talk instead of a location line.
    /// </summary>
    private bool isSpecialCharacter = false;

    /// <summary>
    /// Together with AvatarPosition, passed to each CharacterTalkAvatar built in
    /// SetupCharacterTalkAvatar, with Vector3.zero between them.
    /// </summary>
    private readonly UnityEngine.Vector3 AvatarScale = new UnityEngine.Vector3(0.65f, 0.65f, 1.0f);
    private readonly UnityEngine.Vector2 AvatarPosition = new UnityEngine.Vector2(-150f, -119f);

    /// <summary>
    /// キャラのマスターデータ
    /// </summary>
    private Magic.DataCharacter dataCharacter = null;

    /// <summary>
    /// Starts as an empty delegate, so the loader's progress can be forwarded even when no one has
    /// subscribed to onProgress.
    /// </summary>
    private System.Action<int> progressHandler = delegate { };
    public event System.Action<int> onProgress
    {
        add { progressHandler += value; }
        remove { progressHandler -= value; }
    }

    public bool isLoaded
    {
        get
        {
            return characterTalkAvatarLoader != null && characterTalkAvatarLoader.isLoaded;
        }
    }

    public CharacterHomeTalkAvatar(HomeState home)
    {
        this.home = home;
    }

    private DateTime currentTime
    {
        get { return Magic.Time.GetCurrentTime(); }
    }

    /// <summary>
    /// Read through home on every access, so the null checks below see the current front UI; home
    /// itself is never checked for null.
    /// </summary>
    private UIHomeFront uiHomeFront
    {
        get { return home.uiHomeFront; }
    }

    private UIHomeBack uiHomeBack
    {
        get { return home.uiHomeBack; }
    }

    public int totalProgress
    {
        get
        {
            return characterTalkAvatarLoader != null ? characterTalkAvatarLoader.totalProgress : 0;
        }
    }

    public bool MayRequireLongDownload()
    {
        if (characterTalkAvatarLoader != null && characterTalkAvatarLoader.MayRequireLongDownload())
            return true;
        return false;
    }

    /// <summary>
    /// Because masterCharacterId starts at 0 and Unload resets it to 0, passing 0 with nothing
    /// loaded is also rejected as already loaded.
    /// </summary>
    public void LoadCharacterTalkAvatar(int masterCharacterId)
    {
        if (this.masterCharacterId == masterCharacterId)
        {            
            UnityEngine.Debug.LogWarning("Already Loaded");
            return;
        }

        this.masterCharacterId = masterCharacterId;

        // The previous loader is unloaded before a new one is created, so only one loader is
        // active at a time.
        if (characterTalkAvatarLoader != null)
        {
            characterTalkAvatarLoader.Unload();
            characterTalkAvatarLoader = null;
        }



        characterTalkAvatarLoader = new CharacterTalkAvatarLoader();
        // The lambda calls the progressHandler field on each update, so handlers added to
        // onProgress after loading starts still receive progress.
        characterTalkAvatarLoader.onProgress += (advancement) =>
        {
            progressHandler(advancement);
        };

        characterTalkAvatarLoader.Load(masterCharacterId);

        // Dropping the old avatar makes the next SetupCharacterTalkAvatar build a new one from the
        // new loader instead of reactivating the old character.
        if (characterTalkAvatar != null)
        {
            characterTalkAvatar.Dispose();
            characterTalkAvatar = null;
        }
    }


    /// <summary>
    /// アバターのセットアップ
    /// </summary>
    public void SetupCharacterTalkAvatar()
    {
        // Note: avatar already setup but disabled due to special talk
        if (characterTalkAvatar != null)
        {
            // The reactivation path keeps the existing character and data; only the UI callbacks
            // are registered again below.
            characterTalkAvatar.active = true;
        }
        else
        {
            // Reset before choosing, so an earlier special selection does not carry over when only
            // the favorite is available.
            isSpecialCharacter = false;

            Magic.DataCharacter favoriteDataCharacter = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<Magic.DataCharacter>("GameRootFavoriteCharacter");
            Magic.DataCharacter specialDataCharacter = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<Magic.DataCharacter>("HomeSpecialDataCharacter");

            // When required, special character talk avatar is displayed
            if (specialDataCharacter != null)
            {
                isSpecialCharacter = true;
                dataCharacter = specialDataCharacter;
            }
            else
            {
                dataCharacter = favoriteDataCharacter;
            }

            // A null selection is only logged; the avatar is still constructed with null data.
            if (dataCharacter == null)
            {
                UnityEngine.Debug.Log("dataCharacter is null");
            }

            characterTalkAvatar = new CharacterTalkAvatar(characterTalkAvatarLoader.live2dAsset,
                                                          dataCharacter,
                                                          AvatarPosition,
                                                          UnityEngine.Vector3.zero,
                                                          AvatarScale,
                                                          () => { return currentTime; },
                                                          (firstName, message) => SymbolCharacterMessageCallback(firstName, message),
                                                          () => { SymbolCharacterMessageOffCallback(); },
                                                          (voice) => { SymbolCharacterVoiceCallback(voice); });

            // All three areas raise the same press flag, but their releases map to different
            // reactions, with a HEAD release sent as a body touch.
            characterTalkAvatar.SetEventCallBack("HEAD", L2DEvent.Type.mouseDown, SymbolCharacterPressCharacterCallBack);
            characterTalkAvatar.SetEventCallBack("BUST", L2DEvent.Type.mouseDown, SymbolCharacterPressCharacterCallBack);
            characterTalkAvatar.SetEventCallBack("BOTTOM", L2DEvent.Type.mouseDown, SymbolCharacterPressCharacterCallBack);

            characterTalkAvatar.SetEventCallBack("HEAD", L2DEvent.Type.mouseUp, SymbolCharacterReleaseBodyCallBack);
            characterTalkAvatar.SetEventCallBack("BUST", L2DEvent.Type.mouseUp, SymbolCharacterReleaseBustCallBack);
            characterTalkAvatar.SetEventCallBack("BOTTOM", L2DEvent.Type.mouseUp, SymbolCharacterReleaseBottomCallBack);
        }

        // Runs in both branches, so a reactivated avatar gets its UI hooks back.
        SetupUiCallback();
    }

    /// <summary>
    /// Handlers are assigned with =, so each call sets them rather than adding to them. The
    /// header/footer hooks are skipped when that manager is absent, and its plus and footer buttons
    /// share one press handler and one release handler.
    /// </summary>
    private void SetupUiCallback()
    {
        uiHomeFront.actPressCharaGift = OnPressCharaGift;
        uiHomeFront.actReleaseCharaGift = OnReleaseCharaGift;
        uiHomeFront.actPressGift = OnPressGift;
        uiHomeFront.actReleaseGift = OnReleaseGift;
        uiHomeFront.actPressMission = OnPressMission;
        uiHomeFront.actReleaseMission = OnReleaseMission;
        uiHomeFront.actPressMember = OnPressMember;
        uiHomeFront.actReleaseMember = OnReleaseMember;
        uiHomeFront.actPressBanner = OnPressBanner;
        uiHomeFront.actReleaseBanner = OnReleaseBanner;

        uiHomeBack.actPressChip = OnPressChipEvent;
        uiHomeBack.actReleaseChip = OnReleaseChipEvent;
        uiHomeBack.actPressBg = OnPressBackground;
        uiHomeBack.actReleaseBg = OnReleaseBackground;
        uiHomeBack.actChangeBackground = OnChangeBackground;

        if (MagicViewManager.Instance.headerFooterManager != null)
        {
            MagicViewManager.Instance.headerFooterManager.actPressBtnPlus = OnPressHeaderFooter;
            MagicViewManager.Instance.headerFooterManager.actPressBtnFooter = OnPressHeaderFooter;
            MagicViewManager.Instance.headerFooterManager.actReleaseBtnPlus = OnReleaseHeaderFooter;
            MagicViewManager.Instance.headerFooterManager.actReleaseBtnFooter = OnReleaseHeaderFooter;
        }
    }

    private void SymbolCharacterMessageCallback(string firstName, string message)
    {
        if (uiHomeFront != null)
        {
            uiHomeFront.SetBalloon(firstName, message, WaitTimeByFrame, NumWordByFrame);
        }
    }

    private void SymbolCharacterMessageOffCallback()
    {
        if (uiHomeFront != null)
        {
            uiHomeFront.RemoveBalloon();
        }
    }

    /// <summary>
    /// The current voice is stopped even when no new voice is played, so an empty voice string just
    /// silences the character.
    /// </summary>
    private void SymbolCharacterVoiceCallback(string voice)
    {
        // Stop current voice
        CriComponent.SoundManager.Stop(CriComponent.SoundType.VOICE);

        if (uiHomeFront != null && voice.Length > 0)
        {
            // Set associated voice
            CriComponent.SoundManager.Play(CriComponent.SoundType.VOICE, voice);
        }
    }

    /// <summary>
    /// HEAD releases land here; each release callback forwards to the avatar only after
    /// IsReactionAble approves.
    /// </summary>
    private void SymbolCharacterReleaseBodyCallBack()
    {
        if (IsReactionAble())
        {
            characterTalkAvatar.TouchBodyEventCallback();
        }
    }

    private void SymbolCharacterReleaseBustCallBack()
    {
        if (IsReactionAble())
        {
            characterTalkAvatar.TouchBustEventCallback();
        }
    }

    private void SymbolCharacterReleaseBottomCallBack()
    {
        if (IsReactionAble())
        {
            characterTalkAvatar.TouchBottomEventCallback();
        }
    }

    private void SymbolCharacterPressCharacterCallBack()
    {
        isPressCharacter = true;
    }

    /// <summary>
    /// The checks run in order and the first blocking one returns false. These are an open popup
    /// container, a web view, a dialog, a non-idle home or any pending UI press. A background press
    /// alone does not block, but it does once the background changes during it. A release with no
    /// press on the character is also rejected.
    /// </summary>
    private bool IsReactionAble()
    {
        // ポップアップ出力中
        if (ViewManager.Instance != null && ViewManager.Instance.Root != null)
        {
            foreach (ViewContainer container in ViewManager.Instance.Root.Children)
            {
                if (container.name == "popup")
                {
                    return false;
                }
            }
        }

        // WebView 表示中
        if (MagicViewManager.Instance.headerFooterManager != null && MagicViewManager.Instance.headerFooterManager.isShowWebView())
        {
            return false;
        }

        // Dialog 表示中
        if (MagicViewManager.Instance.dialogManager != null && MagicViewManager.Instance.dialogManager.IsDialogShown())
        {
            return false;
        }

        // タップ処理に自身が反応できない場合
        if(!home.isIdleState)
        {
            return false;
        }

        if (isPressBanner)
        {
            return false;
        }

        if (isPressCharaGift)
        {
            return false;
        }

        if (isPressGift)
        {
            return false;
        }

        if (isPressMission)
        {
            return false;
        }

        if (isPressMember)
        {
            return false;
        }

        if(isPressChip)
        {
            return false;
        }

        if (isPressHeaderFooter)
        {
            return false;
        }

        // Example: pressing the background and releasing still lets the avatar react, but
        // pressing, swiping to a new background and releasing over the avatar does not.
        if(isPressBackground && isChangeBackground)
        {
            return false;
        }

        if(!isPressCharacter)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// プレゼントアイコンタップ開始時のコールバック
    /// </summary>
    private void OnPressCharaGift()
    {
        isPressCharaGift = true;
    }

    /// <summary>
    /// プレゼントアイコンタップ終了時のコールバック
    /// </summary>
    private void OnReleaseCharaGift()
    {
        isReleaseCharaGift = true;
    }

    /// <summary>
    /// プレゼントアイコンタップ開始時のコールバック(ライン上)
    /// </summary>
    private void OnPressGift()
    {
        isPressGift = true;
    }

    /// <summary>
    /// プレゼントアイコンタップ終了時のコールバック(ライン上)
    /// </summary>
    private void OnReleaseGift()
    {
        isReleaseGift = true;
    }

    /// <summary>
    /// ミッションアイコンタップ開始時のコールバック
    /// </summary>
    private void OnPressMission()
    {
        isPressMission = true;
    }

    /// <summary>
    /// ミッションアイコンタップ終了時のコールバック
    /// </summary>
    private void OnReleaseMission()
    {
        isReleaseMission = true;
    }

    /// <summary>
    /// メンバーアイコンタップ開始時のコールバック
    /// </summary>
    private void OnPressMember()
    {
        isPressMember = true;
    }

    /// <summary>
    /// メンバーアイコンタップ終了時のコールバック
    /// </summary>
    private void OnReleaseMember()
    {
        isReleaseMember = true;
    }

    /// <summary>
    /// バナーアイコンタップ開始時のコールバック
    /// </summary>
    private void OnPressBanner()
    {
        isPressBanner = true;
    }

    /// <summary>
    /// バナーアイコンタップ終了時のコールバック
    /// </summary>
    private void OnReleaseBanner()
    {
        isReleaseBanner = true;
    }

    /// <summary>
    /// ホーム背景チップタップ開始時のコールバック
    /// </summary>
    private void OnPressChipEvent()
    {
        isPressChip = true;
    }

    /// <summary>
    /// ホーム背景チップタップ終了時のコールバック
    /// </summary>
    private void OnReleaseChipEvent()
    {
        isReleaseChip = true;
    }

    private void OnPressBackground()
    {
        isPressBackground = true;
    }

    private void OnReleaseBackground()
    {
        isReleaseBackground = true;
    }

    private void OnChangeBackground()
    {
        isChangeBackground = true;
    }

    private void OnPressHeaderFooter()
    {
        isPressHeaderFooter = true;
    }

    private void OnReleaseHeaderFooter()
    {
        isReleaseHeaderFooter = true;
    }

    /// <summary>
    /// A press flag whose release has not arrived stays set across frames, so holding a UI button
    /// keeps the avatar from reacting until it is released.
    /// </summary>
    public void LateUpdate()
    {
        if(isReleaseCharaGift)
        {
            isPressCharaGift = false;
            isReleaseCharaGift = false;
        }

        if(isReleaseGift)
        {
            isPressGift = false;
            isReleaseGift = false;
        }

        if(isReleaseMission)
        {
            isPressMission = false;
            isReleaseMission = false;
        }

        if(isReleaseMember)
        {
            isPressMember = false;
            isReleaseMember = false;
        }

        if(isReleaseBanner)
        {
            isPressBanner = false;
            isReleaseBanner = false;
        }

        if(isReleaseChip)
        {
            isPressChip = false;
            isReleaseChip = false;
        }

        if(isReleaseBackground)
        {
            isPressBackground = false;
            isChangeBackground = false;
            isReleaseBackground = false;
        }

        if(isReleaseHeaderFooter)
        {
            isPressHeaderFooter = false;
            isReleaseHeaderFooter = false;
        }

        // Cleared on any left-button release, so the next press must start on the character again.
        if(UnityEngine.Input.GetMouseButtonUp(0))
        {
            isPressCharacter = false;
        }
    }

    /// <summary>
    /// Location ids are the selected background index plus one, so index 0 becomes location 1. The
    /// special path needs the stored talk id to be an integer string for Int32.Parse.
    /// </summary>
    public void ReportFirstIn()
    {
        if (isSpecialCharacter)
        {
            characterTalkAvatar.ChangeLocation(home.uiHomeBack.numSelected + 1);
            characterTalkAvatar.ReportAsk(Int32.Parse(MagicLocalStorage.GetValue("HomeSpecialMasterCharacterTalkId")));
        }
        else
        {
            ChangeLocation(home.uiHomeBack.numSelected + 1, home.giftCount);
        }
    }


    /// <summary>
    /// Requires an existing avatar. Example: with giftCount 3, a roll of 13 is below 20 and reports
    /// the gift line, while 57 reports the default line. A giftCount of 0 or a missing front UI
    /// always reports the default line.
    /// </summary>
    public void ChangeLocation(int currentLocationId, int giftCount = 0)
    {
        characterTalkAvatar.ChangeLocation(currentLocationId);

        if (uiHomeFront != null && giftCount > 0 && UnityEngine.Random.Range(0, 100) < GiftActionPercentage)
        {
            characterTalkAvatar.ReportGift();
        }
        else
        {
            characterTalkAvatar.ReportDefault();
        }
    }

    /// <summary>
    /// The avatar is kept rather than disposed, so the next SetupCharacterTalkAvatar reactivates it
    /// through its first branch.
    /// </summary>
    public void Hide()
    {
        if (characterTalkAvatar != null)
            characterTalkAvatar.active = false;
    }

    /// <summary>
    /// The avatar is disposed before its loader is unloaded. Resetting the id to 0 lets any nonzero
    /// id load again.
    /// </summary>
    public void Unload()
    {
        if (characterTalkAvatar != null)
        {
            characterTalkAvatar.Dispose();
            characterTalkAvatar = null;
        }

        if (characterTalkAvatarLoader != null)
        {
            characterTalkAvatarLoader.Unload();
            characterTalkAvatarLoader = null;
        }
        masterCharacterId = 0;
    }
}
