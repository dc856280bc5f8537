// ロード画面演出制御GUI。
using via;
using via.gui;
using via.render;
using via.attribute;
using app.vr;

namespace app
{
    public class NowLoadingScreen : MenuBase
    {
        // キャッシュ要素
        GUIElementCache<Panel> _ProgressStatePanel;
        /// <summary>
        /// Caches for the progress bar container and its fill panel, resolved by path; either
        /// element may be absent, which each setter checks before use.
        /// </summary>
        GUIElementCache<Panel> _ProgressValPanel;

        // 制御プロパティ
        float _ProgressVal;

        //--------------------------------------------------------------------
        // GUI制御

        /// <summary>
        /// プログレスバーの表示状態設定
        /// </summary>
        public void setVisibleProgressBar(bool isVisible)
        {
            if (_ProgressStatePanel.Element == null)
            {
                via.debug.errorLine("NowLoadingScreen.setVisibleProgressBar:GUIエレメントが存在していないのでプログレスバーの表示/非表示に失敗しました。");
                return;
            }

            //目的の状態にしてなかったら目的の状態に移行
            if (isVisible)
            {
                // The state changes only when not already fading in, so calling this every frame
                // does not restart the animation.
                if(_ProgressStatePanel.Element.PlayState != "FADE_IN")
                {
                    _ProgressStatePanel.Element.PlayState = "FADE_IN";
                }
            }
            else if (!isVisible)
            {
                //既に目的の状態だったら何もしない
                if (_ProgressStatePanel.Element.PlayState != "FADE_OUT" && _ProgressStatePanel.Element.PlayState != "DEFAULT")
                {
                    // DEFAULT counts as hidden along with FADE_OUT, so a bar that was never shown
                    // is left untouched.
                    _ProgressStatePanel.Element.PlayState = "FADE_OUT";
                }
            }
            //状態変化では進捗を初期値に戻さず、現在の進捗を設定し直す。
            //初期化を行う際は明確に setProgress(0.0f) と書く。
            setProgress(_ProgressVal);
        }

        /// <summary>
        /// プログレスバーの進捗設定
        /// </summary>
        /// <param name="progressRate">0.0f～1.0fの範囲</param>
        public void setProgress(float progressRate)
        {
            // Clamped and stored before the element check, so the value survives a missing element
            // and is reapplied by setVisibleProgressBar.
            _ProgressVal = via.math.clamp(progressRate, 0.0f, 1.0f);

            if (_ProgressValPanel.Element == null)
            {
                via.debug.errorLine("NowLoadingScreen.setProgress:GUIエレメントが存在していないのでプログレスバーの進捗設定に失敗しました。");
                return;
            }
            float setRate = _ProgressVal * 100.0f;
            // The fill is driven by animation frame: 0.0–1.0 maps to frames 0–100. For example,
            // 0.37 gives frame 37, and 1.5 is clamped to 1.0, giving 100.
            _ProgressValPanel.Element.PlayFrame = setRate;
        }

        #region デフォルトのMenuBase関数による呼び出し
        /// <summary>
        /// シーン開始時に一度だけ行われる処理
        /// </summary>
        protected override void onAwake()
        {
            // Awake uses the Cutin segment; onOpen switches to LoadingIcon each time the menu
            // opens.
            setSegment(GUISegmentOrder.Cutin);

            _ProgressStatePanel = new GUIElementCache<Panel>("/main/c_progressbar", GUIControl);
            _ProgressValPanel = new GUIElementCache<Panel>("/main/c_progressbar/bar", GUIControl);
        }

        /// <summary>
        /// Menuが開く際に行われる処理
        /// </summary>
        protected override void onOpen()
        {
            setSegment(GUISegmentOrder.LoadingIcon);
            // Each opening starts with the bar hidden and reset to zero; callers show it with
            // setVisibleProgressBar(true).
            setVisibleProgressBar(false);
            setProgress(0.0f);

            // The 2D VR loading mode requested here is stopped in onClose under the same check.
            if (VrManager.IsEnableVRWithInstanceCheck)
            {
                VrServiceBase<VrSystemService>.Instance.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.Loading);
            }

        }

        /// <summary>
        /// Menuが閉じる際に行われる処理
        /// </summary>
        protected override void onClose()
        {
            if (VrManager.IsEnableVRWithInstanceCheck)
            {
                VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.Loading);
            }
        }

        /// <summary>
        /// Menuが開いている最中に行われる処理
        /// </summary>
        protected override void onOpenUpdate()
        {
        }
        #endregion
    }
}
