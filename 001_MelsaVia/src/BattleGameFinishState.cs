using UnityEngine;
using System.Collections;

[Arbor.AddBehaviourMenu("Magic/Battle/Game/Finish")]
public class BattleGameFinishState : GenericMagicStateBehaviour<BattleGameState>
{
    [SerializeField]
    public Arbor.StateLink nextState; 
    public LockObject hudVisibleLock;
    private LockObject _talkSessionLock;

    private UIBattleFinish view;

    /// <summary>
    /// Assigning through this property disposes any lock already held, so setting it to null
    /// releases the current lock.
    /// </summary>
    private LockObject talkSessionLock
    {
        get
        {
            return _talkSessionLock;
        }
        set
        {
            if(_talkSessionLock != null)
            {
                _talkSessionLock.Dispose();
            }
            _talkSessionLock = value;
        }
    }

    public override void OnStateBegin ()
    {
        // ロック類
        hudVisibleLock = BattleMain.Instance.hudInput.CreateHudVisibleLock ();
        talkSessionLock = TalkSessionManager.Instance.CreateTalkSessionLockFlag ();

        base.OnStateBegin ();
        // view.
        view = MagicViewManager.Instance.AddView<UIBattleFinish> (BattleMain.Instance.popup.layerName, true);

        StartCoroutine (WaitTransition ());

        // BGM.
        BattleMain.Instance.PlayBgmFinish ();
    }

    private IEnumerator WaitTransition ()
    {
        // The loop runs 22 times with a 0.1-second wait each, so the state holds for about 2.2
        // seconds and calls StopJust on the player at every step before moving on.
        for (int wait_cnt = 0 ; wait_cnt < 22 ; ++wait_cnt)
        {
            BattleMain.Instance.player.StopJust ();
            yield return new WaitForSeconds (0.1f);
        }
        // Control passes to nextState only after the whole wait has finished.
        Transition (nextState);
    }

    public override void OnStateEnd ()
    {
        if (view != null)
        {
            view.Remove ();
            view = null;
        }

        hudVisibleLock.Dispose ();
        // Setting null through the property disposes the talk-session lock, matching the explicit
        // disposal of the HUD lock above.
        talkSessionLock = null;

        base.OnStateEnd ();
    }
        
    // バトル終了.
    public void EndBattle ()
    {
        // The battle result is always reported as Clear.
        BattleMain.Instance.RiseEndBattle (BattleMain.BattleResultType.Clear);
    }
}
