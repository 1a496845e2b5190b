/*
 * Fades the screen to black after a battle loss and moves to the next state after a set pause. On
 * begin it starts loading the shared UI. Once that UI has loaded, a coroutine adds a black view on
 * the main layer, steps its fade-in and then waits time seconds before transitioning. An optional
 * tips dialog fades in over the same duration through an alpha tween. Ending the state removes the
 * black view after a short delay, removes the dialog and unloads the shared UI.
 */
using UnityEngine;
using Arbor;
using System.Collections;

namespace GameOver
{
    [AddBehaviourMenu("Magic/Battle/Game/Lose/BlackoutState")]
    public class BattleGameLoseBlackoutState : MagicStateBehaviour
    {
        [SerializeField]
        private StateLink _nextState;
        [SerializeField]
        private float fadeTime = 0.5f;
        [SerializeField]
        private float time = 0.5f;
        [SerializeField]
        private bool showTips;
        private UIBlack fadeEffect;
        private UIDialog tipsDialog;

        public StateLink nextState { get { return this._nextState; } }

        public override string[] uiList
        {
            get
            {
                return new string[]
                {
                    "UIBlack",
                    "UIDialog"
                };
            }
        }

        public override void OnStateBegin()
        {
            module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);

            base.OnStateBegin();
        }

        public override void OnCommonLoaded()
        {
            // Starts the fade coroutine first; the tips dialog, if enabled, is added alongside it
            // without waiting.
            StartCoroutine(WaitExit());
            if (showTips)
            {
                tipsDialog = MagicViewManager.Instance.AddView<UIDialog>();
                var tweenAlpha = tipsDialog.gameObject.AddComponent<TweenAlpha>();
                tweenAlpha.duration = fadeTime;
                tweenAlpha.from = 0f;    //アルファの最低値
                tweenAlpha.to = 1f;     //アルファの最高値
            }
        }

        private System.Collections.IEnumerator WaitExit()
        {
            MagicViewManager.Instance.CreateLayerInfo(MagicViewManager.Layer.Main);
            fadeEffect = MagicViewManager.Instance.AddView<UIBlack>(MagicViewManager.Layer.Main.ToString());
            var fadeEnumerator = fadeEffect.FadeInCoroutine(fadeTime);
            // Advancing the fade enumerator one step per frame runs it inside this coroutine, so
            // the pause and the transition begin only after the fade finishes.
            while (fadeEnumerator.MoveNext())
            {
                yield return null;
            }
            // With the defaults, the transition comes about 0.5 s of fade plus 0.5 s of pause
            // after the UI loads, roughly 1 s in all.
            yield return new WaitForSeconds(time);
            Transition(nextState);
        }

        public override void OnStateEnd()
        {
            base.OnStateEnd();

            if (fadeEffect != null)
            {
                fadeEffect.DelayRemove(0.2f);
            }

            if (tipsDialog != null)
            {
                tipsDialog.Remove();
            }
            module.UnloadCommon();
        }
    }
}
