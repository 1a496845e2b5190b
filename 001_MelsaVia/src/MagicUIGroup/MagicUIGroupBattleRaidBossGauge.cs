/*
 * Draws a raid boss HP bar split into stacked segments, with a shadow bar that trails HP losses.
 * GetRemainingGauge splits the 0 to 1 health fraction into full segments below plus the fill of
 * the current one, and SetGauge redraws the front, next and shadow bars from that. Drops play as a
 * queue of shadow width tweens, one per segment crossed, and each finished drain-to-zero step
 * moves currentGaugeIndex down a segment and recolors the bars. Initialize must run first: it
 * measures widths, creates the queue and draws the starting state without animation.
 */
using System.Collections.Generic;
using MagicUI;
using NGUIComponents;
using UnityEngine;

namespace MagicUIGroup
{
    public class MagicUIGroupBattleRaidBossGauge
    : XIUIData
    {

        /// <summary>
        /// Delay before the first shadow step of a drop; later steps of the same drop get none, and
        /// each step lasts DURATION seconds.
        /// </summary>
        const float DELAY_TIME = 0.3f;
        const float DURATION   = 0.1f;

#pragma warning disable 0649
        /// <summary>
        /// One queued shadow step; from and to are fractions of a segment that PlayShadowTween
        /// turns into pixel widths, and a to of 0 marks a step that drains a segment.
        /// </summary>
        private class ShadowTweenInfo
        {
            public float from;
            public float to;
            public float delay;
            public float duration;
            public UITweener.Method method;
        }

		/// <summary>
		/// ゲージ表示領域
		/// </summary>
        [SerializeField] private UIWidget container;

        /// <summary>
        /// Hpバーゲージ
        /// </summary>
        public XIUICircleGauge hpBarGauge;

        /// <summary>
        /// Hpバーゲージ影
        /// </summary>
        public XIUICircleGauge hpBarGaugeShadow;

        /// <summary>
        /// Hpバーゲージ背面
        /// </summary>
        public XIUICircleGauge hpBarGaugeNext;

        /// <summary>
        /// Hpバーゲージ背面の影
        /// </summary>
        public XIUICircleGauge hpBarGaugeNextShadow;

        /// <summary>
        /// ゲージ本数
        /// </summary>
        [SerializeField] private int maxGaugeCount = 3;
        /// <summary>
        /// GetGaugeColor blends from endColor on segment 0, the last to drain, to startColor on the
        /// top segment.
        /// </summary>
        [SerializeField] private Color startColor;
        [SerializeField] private Color endColor;

		/// <summary>
		/// ゲージMAX値
		/// Sprite
		/// </summary>
		[SerializeField] private UISprite gaugeInit;

        /// <summary>
        /// Lvコンテナ
        /// </summary>
        public GameObject levelContainer;
        /// <summary>
        /// Lvテキスト
        /// </summary>
        public XIUIText levelText;
        /// <summary>
        /// 属性アイコン
        /// </summary>
        public MagicUIImg imgMdAtt;
        /// <summary>
        /// Nameテキスト
        /// </summary>
        public XIUIText nameText;
        /// <summary>
        /// HPテキスト
        /// </summary>
        public XIUIText hpLabelText;
        public XIUIText hpText;

        /// <summary>
        /// ゲージ量のパーセント値(0~1)
        /// </summary>
        private float gaugeValuePercent = 0;

        /// <summary>
        /// HP
        /// </summary>
        private int hpValue;
        private int maxHpValue;

        public float Alpha {
            //ゲージ表示領域のアルファ値を制御
            get {return container.alpha;}
            set {container.alpha = value;}
        }

        public float HpGaugeValue {
            
            get { return gaugeValuePercent; }
            set {
                //0以下は0にセットする
                if(value <= 0f) {
                    gaugeValuePercent = 0f;
                } else {
                    gaugeValuePercent = value;
                }
                // With 3 segments and MaxHpValue 9000, 0.5 gives HpValue 4500, one full segment
                // below and the current one half filled, followed by an animated redraw.
                HpValue = Mathf.RoundToInt(MaxHpValue*gaugeValuePercent);
                int fullGaugeCount;
                float currentGaugePercent;
                GetRemainingGauge(out fullGaugeCount,out currentGaugePercent);
                SetGauge(fullGaugeCount,currentGaugePercent);
            }

        }

        /// <summary>
        /// Setting HpValue or MaxHpValue refreshes the text but does not move the bars; only
        /// HpGaugeValue does.
        /// </summary>
        public int HpValue {
            set {
                hpValue = value;
                UpdateHPText();
            }
            get {
                return hpValue;
            }
        }

        public int MaxHpValue {
            set {
                maxHpValue = value;
                UpdateHPText();
            }
            get {
                return maxHpValue;
            }
        }

        private MagicUIGroupBattleRaidBossGauge _currentGauge;

#pragma warning disable 0108
        private MagicUIGroupBattleRaidBossGauge currentGauge {
#pragma warning restore 0108
            get {
                return this;
            }
        }

        const string HPTextFormat = "{0}/{1}";

        private void UpdateHPText() {
            hpText.Text = string.Format(HPTextFormat, HpValue, MaxHpValue);
        }
        
        /// <summary>
        /// With 3 segments, 0.5 becomes 1.5: one full segment and a fill of 0.5; 0 gives no full
        /// segment and 0.
        /// </summary>
        void GetRemainingGauge(out int fullGaugeCount,out float currentGaugePercent) {
            var singleGaugePercent = 1f/maxGaugeCount;
            var remainingPercent = gaugeValuePercent / singleGaugePercent;
            fullGaugeCount = (int)remainingPercent;
            //1.0でちょうど0%の時にfullGaugeCountが1つ少なくなってしまっているので調整する
            currentGaugePercent = remainingPercent - fullGaugeCount;

            // On an exact boundary the current segment counts as full: 1.0 with 3 segments gives
            // 3.0, which becomes 2 full plus 1.0, keeping the index below maxGaugeCount.
            if(Mathf.Approximately(0f,currentGaugePercent) && fullGaugeCount > 0) {
                currentGaugePercent = 1f;
                fullGaugeCount--;
            }
        }
        
        /// <summary>
        /// Index of the segment drawn on top; it lags behind the full-segment count while the
        /// shadow drains and is lowered by the tween finish callback.
        /// </summary>
        private int currentGaugeIndex;
        private bool gaugeChanged;
        /// <summary>
        /// Target of the last animated SetGauge; the next drop starts its steps here and the finish
        /// callback redraws to it.
        /// </summary>
        private int prevFullGaugeCount;
        private float prevCurrentGaugePercent; 

        /// <summary>
        /// Pixel widths at fraction 1 and fraction 0; fractions map linearly between them.
        /// </summary>
        int maxGaugeWidth;
        int minGaugeWidth;

		void OnUpdateCallBack(float value) {
            SetGaugeWidth(currentGauge.hpBarGaugeShadow.Target, value);
        }

        /// <summary>
        /// Pending shadow steps; the head is playing or waiting on its delay, and the finish
        /// callback removes it and starts the next.
        /// </summary>
        private List<ShadowTweenInfo> shadowTweenList;

        /// <summary>
        /// Restarts the shared tween forward from tweenFactor 0 with one step's delay, duration,
        /// easing and pixel widths, following time scale, and replaces its finish callback.
        /// </summary>
        private void PlayShadowTween(TweenWidth tween,ShadowTweenInfo info,EventDelegate.Callback finished) {
            if(tween == null) return;
            tween.delay = info.delay;
            tween.duration = info.duration;
            tween.from = (int)((maxGaugeWidth - minGaugeWidth) * info.from) + minGaugeWidth;
            tween.to = (int)((maxGaugeWidth - minGaugeWidth) * info.to) + minGaugeWidth;
            tween.method = info.method;
            tween.tweenFactor = 0;
            tween.ignoreTimeScale = false;
            tween.onFinished.Clear();
            if(finished != null) tween.SetOnFinished(finished);
            tween.Play(true);
        }

        MagicUIGroupBattleRaidBossGauge[] gaugeList;//1st,2nd,3rd

        public void Initialize(string name, int level, int currentHp, int maxHp,BattleAttribute attribute,int maxGaugeCount = 3) {
            // Awake deactivates the object, so this enables it; OnEnable runs here and its widths
            // are replaced just below.
            if(!gameObject.activeSelf) gameObject.SetActive(true);
            if(shadowTweenList != null) {
                shadowTweenList.Clear();
            }else{
                shadowTweenList = new List<ShadowTweenInfo>();
            }
            currentGauge.imgMdAtt.assetId = (int)attribute;
            currentGauge.imgMdAtt.transform.parent.gameObject.SetActive(attribute != BattleAttribute.None);
            maxGaugeWidth = currentGauge.gaugeInit.width;
            var item = currentGauge.gaugeInit.GetAtlasSprite();
            // Twice the sprite's left border, read from the atlas.
            minGaugeWidth = item.borderLeft+item.borderLeft;
            gaugeInit.enabled = false;
            currentGauge.hpBarGauge.Target.width = maxGaugeWidth;
            currentGauge.hpBarGaugeShadow.Target.width = maxGaugeWidth;
            currentGauge.hpBarGaugeNext.Target.width = maxGaugeWidth;
            currentGauge.hpBarGaugeNextShadow.Target.width = maxGaugeWidth;
            ShowLevel(level);
            this.maxGaugeCount = maxGaugeCount;
            // Written directly, bypassing the setters, so the text is refreshed once at the end;
            // 4500 of 9000 gives 0.5.
            hpValue = currentHp;
            maxHpValue = maxHp;
            gaugeValuePercent = (float)hpValue/maxHpValue;
            int fullGaugeCount;
			float currentGaugePercent;
			
            GetRemainingGauge(out fullGaugeCount,out currentGaugePercent);
            // The drawn segment starts at the current one, so no segment change is pending.
            prevFullGaugeCount = currentGaugeIndex = fullGaugeCount;
            prevCurrentGaugePercent = currentGaugePercent;
            SetGauge(fullGaugeCount,currentGaugePercent,true);

			currentGauge.hpBarGaugeNext.gameObject.SetActive(fullGaugeCount > 0);
			currentGauge.hpBarGaugeNextShadow.gameObject.SetActive(fullGaugeCount > 0);

			UpdateHPText ();
			nameText.Text = name;
        }

        /// <summary>
        /// Reads the widths from the next segment's shadow, which Initialize and the finish
        /// callback keep at full width.
        /// </summary>
        private void OnEnable() {
            maxGaugeWidth = currentGauge.hpBarGaugeNextShadow.Target.width;
            var item = currentGauge.hpBarGaugeNextShadow.Target.GetAtlasSprite();
            minGaugeWidth = item.borderLeft+item.borderLeft;
        }

		/// <summary>
		/// ゲージ隠す
		/// </summary>
		public void Hide() {
            if(container == null){
                Debug.LogError("UIBattleCharacterGaudeExtends: container is null!");
            }
            if(container.gameObject == null){
                Debug.LogError("UIBattleCharacterGaudeExtends: gameObject is null!");
            }
            container.gameObject.SetActive(false);
        }

        /// <summary>
        /// レベル表示
        /// </summary>
        private void ShowLevel(int level) {
            if(level == 0) {
                HideLevel();
                return;
            }
            currentGauge.levelContainer.SetActive(true);
            currentGauge.levelText.Num = level;
        }

        /// <summary>
        /// Example: max 200, min 20, fraction 0.5 gives 110; fraction 0 gives 20, and a sprite at
        /// exactly the minimum is disabled.
        /// </summary>
        void SetGaugeWidth(UISprite sprite,float percent) {
            sprite.width = (int)((maxGaugeWidth - minGaugeWidth) * percent) + minGaugeWidth;
            sprite.enabled = sprite.width != minGaugeWidth;
        }

		/// <summary>
		/// レベル非表示
		/// </summary>
		private void HideLevel() {
            currentGauge.levelContainer.SetActive(false);
        }

		/// <summary>
        /// ゲージ表示
        /// </summary>
        private void SetGauge(int fullGaugeCount,float currentGaugePercent,bool updateGaugeOnly = false) {
            //Colorに応じて順次表示
            gaugeChanged = currentGaugeIndex < maxGaugeCount && currentGaugeIndex > fullGaugeCount;
            // gaugeChanged, set just above, is true when HP fell below the drawn segment, e.g.
            // drawn index 2 with one full segment; the front bar is then emptied.
            currentGauge.hpBarGaugeNextShadow.gameObject.SetActive(currentGaugeIndex > 0);
            if(currentGauge.hpBarGaugeNext.gameObject.activeSelf) {
                if(gaugeChanged) {
                    // The next bar shows the new fill only if HP lies directly below the drawn
                    // segment; if it fell two or more segments it is empty.
                    SetGaugeWidth(currentGauge.hpBarGaugeNext.Target,((currentGaugeIndex-1) <= fullGaugeCount) ? currentGaugePercent : 0f);
                }else{
                    SetGaugeWidth(currentGauge.hpBarGaugeNext.Target,1f);
                }
                currentGauge.hpBarGaugeNext.Target.color = GetGaugeColor(currentGaugeIndex-1);
            }
            
            SetGaugeWidth(currentGauge.hpBarGauge.Target,gaugeChanged ? 0f : currentGaugePercent);
            currentGauge.hpBarGauge.enabled = !gaugeChanged;
            currentGauge.hpBarGauge.Target.color = GetGaugeColor(currentGaugeIndex);

            // A plain redraw snaps the shadow and returns before the previous values are updated,
            // so callers set those themselves.
            if(updateGaugeOnly) {
                SetGaugeWidth(currentGauge.hpBarGaugeShadow.Target,currentGaugePercent);
                return;
            }

            TweenWidth tween = currentGauge.hpBarGaugeShadow.GetComponent<TweenWidth>();
            if(tween == null) {
                tween = currentGauge.hpBarGaugeShadow.gameObject.AddComponent<TweenWidth>();
                tween.enabled = false;
            }
            var prevPercent = prevCurrentGaugePercent;
            var delay = DELAY_TIME;
            // One step per segment crossed. Example: previous 2 at 0.4, new 1 at 0.7: step 0 goes
            // 0.4 to 0 with the delay, step 1 goes 1 to 0.7.
            for(int i=0;prevFullGaugeCount- i >= fullGaugeCount;i++) {
                var from = prevPercent;
                var to = (prevFullGaugeCount - i) <= fullGaugeCount ? currentGaugePercent : 0;
                ShadowTweenInfo info;
                bool add = true;
                if(shadowTweenList.Count > 0) {
                    info = shadowTweenList[shadowTweenList.Count-1];
                    // A new step is queued for every segment after the first, after a
                    // drain-to-zero step, or when the only step has begun; otherwise the last step
                    // is retargeted.
                    if(i > 0 || info.to  == 0f || ((shadowTweenList.Count - 1 == 0 && tween.tweenFactor != 0f))) {
                        info = new ShadowTweenInfo();
                    }else{
                        add = false;
                    }
                }else{
                    info = new ShadowTweenInfo();
                }
                info.to = to;
                if(add) {
                    info.delay = delay;
                    info.duration = DURATION;
                    info.method = gaugeChanged ? UITweener.Method.EaseIn : UITweener.Method.EaseInOut;
                    info.from = from;
                    shadowTweenList.Add(info);
                }else if(shadowTweenList.Count - 1 == 0){
                    tween.to = (int)((maxGaugeWidth - minGaugeWidth) * info.to) + minGaugeWidth;
                }
                
                delay = 0;
                prevPercent = 1;
            }
            // Plays only when the tween is idle; otherwise new steps wait for the running step's
            // finish callback.
            if(!tween.enabled && shadowTweenList.Count > 0) {
                PlayShadowTween(tween,shadowTweenList[0], delegate() {
                    //前回値は1の時falseだけど使いまわしたいので、今回のToを確認して0で終了したらindexを戻すようにしよう
                    if(shadowTweenList[0].to  == 0f) {
                        // A finished drain-to-zero step lowers the drawn segment, clamping at 0
                        // and hiding the shadow there, then redraws from the latest target in
                        // prevFullGaugeCount and prevCurrentGaugePercent.
                        currentGaugeIndex = currentGaugeIndex - 1;
                        if(currentGaugeIndex < 0) {
                            currentGaugeIndex = 0;
                            currentGauge.hpBarGaugeShadow.Target.enabled = false;
                        }
                        currentGauge.hpBarGaugeNext.gameObject.SetActive(currentGaugeIndex > 0);
                        currentGauge.hpBarGaugeNextShadow.gameObject.SetActive(currentGaugeIndex > 0);
                        SetGaugeWidth(currentGauge.hpBarGaugeNextShadow.Target,1f);
                        // The front bar gets the latest fill if HP lies in this segment, else 0;
                        // the next bar stays full unless the front is empty, then gets the latest
                        // fill or 0 if HP lies lower.
                        var nowPercent = currentGaugeIndex <= prevFullGaugeCount ? prevCurrentGaugePercent : 0f;
                        
                        var next = 1f;
                        if(nowPercent == 0f) {
                            if(currentGaugeIndex - 1 > prevFullGaugeCount) {
                                next = 0;
                            } else {
                                next = prevCurrentGaugePercent;
                            }

                        }
                        SetGaugeWidth(currentGauge.hpBarGauge.Target,nowPercent);
                        currentGauge.hpBarGauge.Target.color = GetGaugeColor(currentGaugeIndex);
                        SetGaugeWidth(currentGauge.hpBarGaugeNext.Target,next);
                        currentGauge.hpBarGaugeNext.Target.color = GetGaugeColor(currentGaugeIndex - 1);
                    }
                    // The finished head is dropped and the next step, if any, starts at once.
                    shadowTweenList.RemoveAt(0);
                    if(shadowTweenList.Count != 0) {
                        PlayShadowTween(tween,shadowTweenList[0],null);
                    }else{
                        tween.onFinished.Clear();
                    }
                });
            }
            prevFullGaugeCount = fullGaugeCount;
            prevCurrentGaugePercent = currentGaugePercent;
        }

        /// <summary>
        /// Blends componentwise in HSV; with 3 segments index 1 gives 0.5, halfway, and since
        /// Vector3.Lerp clamps, index -1 gives endColor.
        /// </summary>
        Color GetGaugeColor(int gaugeIndex) {
            
            var interpolation = (float)gaugeIndex / (maxGaugeCount-1);
            Vector3 endHSV = Vector3.zero;
            Vector3 startHSV = Vector3.zero;

            Color.RGBToHSV(endColor,out endHSV.x,out endHSV.y,out endHSV.z);
            Color.RGBToHSV(startColor,out startHSV.x,out startHSV.y,out startHSV.z);

            Vector3 lerpHSV = Vector3.Lerp(endHSV,startHSV,interpolation);
            return Color.HSVToRGB(lerpHSV.x,lerpHSV.y,lerpHSV.z);
        }
#pragma warning restore 0649

        // Use this for initialization
        void Awake() {
            gameObject.SetActive(false);
        }

        // Update is called once per frame
        void Update() {

        }

        [ContextMenu("10% descreat")]
        void DecreaseOnePercent() {
            // Editor test: an empty gauge is refilled first, then each use removes 0.01, clamped
            // at 0.
            if(HpGaugeValue <= 0f) {
                RecoverGauge();
            } 

            HpGaugeValue -= 0.01f;
            if(HpGaugeValue <= 0f) {
                HpGaugeValue = 0f;
            }
        }

        [ContextMenu("Recover gauge")]
        void RecoverGauge() {
            // The setter redraws from the old state; then the drawn segment and previous values
            // reset to a full top segment, the tween stops, the queue empties and the bars redraw
            // without animation.
            HpGaugeValue = 1f;
            currentGaugeIndex = maxGaugeCount -1 ;
            prevFullGaugeCount = currentGaugeIndex;
            prevCurrentGaugePercent = 1f;
            currentGauge.hpBarGaugeNext.gameObject.SetActive(true);
            currentGauge.hpBarGaugeNextShadow.gameObject.SetActive(true);
            var tween = currentGauge.hpBarGaugeShadow.GetComponent<TweenWidth>();
            
            if(tween == null) {
                tween = currentGauge.hpBarGaugeShadow.gameObject.AddComponent<TweenWidth>();
            }
            tween.onFinished.Clear();
            tween.tweenFactor = 0;
            tween.enabled = false;
            shadowTweenList.Clear();
            SetGauge(maxGaugeCount -1 ,1f,true);
        }
    }
}
