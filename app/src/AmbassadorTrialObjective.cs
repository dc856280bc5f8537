/*
 * Shows the trial objective for four seconds of elapsed time, then asks the menu manager to close
 * it. Once closed, it clears the scene transition controller's pause-menu lock.
 */
namespace app
{
    public class AmbassadorTrialObjective : MenuBase
    {
        private float DrawTime;

        protected override void onAwake()
        { }

        protected override void onStart()
        { }

        protected override void onOpen()
        {
            // 描画時間設定
            DrawTime = 4;
        }

        protected override void onClose()
        { }

        protected override void onClosed()
        {
            // ポーズメニューのロックを解除
            if (SingletonBehavior<AAASceneTransitionController>.Instance != null)
            { SingletonBehavior<AAASceneTransitionController>.Instance.LockPauseMenuProp = false; }
        }

        protected override void onOpenUpdate()
        {
            // 描画時間を減らす
            DrawTime -= via.Application.ElapsedSecond;
            // DrawTime is reset to 4 on every open, so each showing lasts the full four seconds.
            if (DrawTime <= 0.0f)
            {
                // メニュー破棄
                SingletonBehavior<MenuManager>.Instance.closeAmbassadorTrialObjective();
            }
        }
    }
}
