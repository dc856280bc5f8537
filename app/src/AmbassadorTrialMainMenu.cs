/*
 * Press-any-button screen for the trial. A press plays a sound and fades to black; when the fade
 * ends, the screen requests a new game, releases the menu pause and closes itself. finishMenu is
 * called directly when there is no black-out manager; otherwise it is subscribed to the manager's
 * fade-end event, and it waits until the fade state has left OffBlack.
 */
namespace app
{
    public class AmbassadorTrialMainMenu : MenuBase
    {
        public static readonly uint Decide_SE = via.str.makeHash("SND_DF_SYSTEM_ID_AMBA_PRESS_ANY_BUTTON");

        private bool useFadeAction;

        protected override void onOpen()
        {
            // Cleared on each open, so finishMenu removes its fade-end subscription only when this
            // open added one.
            useFadeAction = false;
            // メニュー音
            if (SingletonBehavior<AAASceneTransitionController>.Instance != null)
            {
            SingletonBehavior<AAASceneTransitionController>.Instance.requestBGMState("MainMenu_In");
            }
        }

        protected override void onClose()
        {   }

        protected override void onClosed()
        {   }

        protected override void onOpenUpdate()
        {
            // キーボードのスペースもパッド入力として扱う
            if (SingletonBehavior<PadManager>.Instance.checkPressAnyButtonDown(true))
            {
                //SE トライアル
                MenuSound.triggerSystem(Decide_SE);

                //ブラックアウトを使用する時－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
                if (SingletonBehavior<BlackOutManager>.Instance != null)
                {
                    // If the fade is not in OffBlack, the press plays its sound but starts
                    // nothing, and a later press can try again.
                    if (SingletonBehavior<BlackOutManager>.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
                    {
                        // イベント登録
                        SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += finishMenu;
                        useFadeAction = true;

                        // フェード開始
                        SingletonBehavior<BlackOutManager>.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black);
                    }
                }
                    //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
                else
                {
                    finishMenu();
                }
            }
        }

        void finishMenu()
        {
            // ブラックアウト中のフェードチェック
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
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

            //音声Requestは各デモフローで実装させる

            // ニューゲームを作る
            if (SingletonBehavior<AAASceneTransitionController>.Instance != null)
            {
                // The new game is requested only when the scene transition controller exists, but
                // the pause release and the close always happen.
                SingletonBehavior<AAASceneTransitionController>.Instance.requestNewGame();
            }
            GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
            SingletonBehavior<MenuManager>.Instance.closeAmbassadorTrialMainMenu();
        }
    }
}
