/*
 * Shows the trial's end card, and after a Decide press fades the screen to black, closes itself
 * and jumps to the Title chapter. Input is handled in the WaitInput step. finishMenu is either
 * called directly or subscribed as the black-out manager's fade-end event, and it advances to
 * WaitLoad. The single WaitLoad pass sets the normal-finish flag and asks the menu manager to
 * close the card. onClosed performs the chapter jump and releases the menu pause only when that
 * flag is set.
 */
namespace app
{
    public class AmbassadorTrialEndCard : MenuBase
    {
        // 状態
        public enum StepEnum
        {
            WaitInput = 0,      //入力待ち
            WaitLoad = 1,       //ローディング待ち
            // 上にステップ追加したらここにも追加する
            None,
            Max
        }

        private bool useFadeAction;
        private bool isNormalFinish;
        /// <summary>
        /// Set to WaitInput in onOpen and to None after the close request, which stops onOpenUpdate
        /// from doing further work.
        /// </summary>
        private StepEnum Step;

        protected override void onAwake()
        { }

        protected override void onStart()
        { }

        protected override void onOpen()
        {
            // エンドカードが上がったタイミングでBGM再生
            // 遷移中音声停止
            if (SingletonBehavior<AAASceneTransitionController>.Instance != null)
            {
            SingletonBehavior<AAASceneTransitionController>.Instance.requestBGMState("EndCard_In");
            }
            Step = StepEnum.WaitInput;
        }

        protected override void onClose()
        { }

        protected override void onClosed()
        {
            // Only waitLoadProc sets this flag, so a close from any other path changes no chapter;
            // the flag is cleared before the jump is requested.
            if (isNormalFinish)//通常終了時のみ行う
            {
                //シーン遷移リクエスト
                isNormalFinish = false;
                if (SingletonBehavior<GameManager>.Instance != null)
                {
                    SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title", false);
                }
                GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
            }
        }

        protected override void onOpenUpdate()
        {
            switch (Step)
            {
                case StepEnum.WaitInput:
                    waitInputProc();
                    break;
                case StepEnum.WaitLoad:
                    waitLoadProc();
                    break;
                default:
                    break;
            }
        }

        void waitInputProc()
        {
            // 入力フラグ録り
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Decide))
            {
                    //ブラックアウトを使用する時－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
                if (SingletonBehavior<BlackOutManager>.Instance != null)
                {
                    // A fade starts only from the OffBlack state. While one is running, further
                    // Decide presses return here, so finishMenu is never subscribed twice.
                    if (SingletonBehavior<BlackOutManager>.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
                    {
                        // イベント登録
                        SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += finishMenu;
                        useFadeAction = true;

                        // フェード開始
                        SingletonBehavior<BlackOutManager>.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black);
                    }
                    else
                    {
                        return;
                    }
                }
                    //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
                else
                {
                    // Without a black-out manager the card finishes at once, with no fade.
                    finishMenu();
                }
            }
        }

        void waitLoadProc()
        {
            // この関数に入ってきた時点で時点で既に非表示になっているので
            // ステップを変える必要なし。

            Step = StepEnum.None;
            isNormalFinish = true;

            // メニュー破棄命令
            SingletonBehavior<MenuManager>.Instance.closeAmbassadorTrialEndCard();
        }

        void finishMenu()
        {
            // ブラックアウト中のフェードチェック
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                // Returns while the fade state is still OffBlack, so the step advances only after
                // the fade has moved on from that state.
                if (SingletonBehavior<BlackOutManager>.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
                {
                    return;
                }
            }

            // 登録しているイベントの解除
            if (useFadeAction && SingletonBehavior<BlackOutManager>.Instance != null)
            {
                if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
                {
                    SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= finishMenu;
                }
            }

            // ローディング待ちステップへ
            Step = StepEnum.WaitLoad;
        }
    }
}
