/*
 * A flow-machine action that finds the hand light blink controller under the player's camera
 * object. According to ActionType, it turns automatic blinking on or off, starts or stops
 * continuous blinking, or does nothing, and then ends.
 */
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// ハンドライトの点滅スクリプト
    /// </summary>
    [DisplayName("appFsm.HandLightBlink")]
    public class HandLightBlink : via.fsm.Action
    {
        enum ActionType
        {
            None,                       // なにもしない
            AutoBlinkEnable,            // 自動点滅OnOffパラメーターをオンにする
            AutoBlinkDisable,           // 自動点滅OnOffパラメーターをオフにする
            PlayBlink,                  // 点滅間隔パラメーターとパッシブ値に基づいて連続点滅
            StopBlink,                  // 連続点滅を止める

        };

        [DataMember, Description("アクションタイプ")]
        private ActionType _ActionType;

        /// <summary>
        /// 点滅コントロールコンポーネントを返す
        /// </summary>
        /// <returns>成功：HandLightBlinkController　失敗：null</returns>
        private HandLightBlinkController getBlinkController()
        {
            // The chain from player to camera component, to camera, to its GameObject has several
            // links that can be null. Any NullReferenceException along it becomes a null result
            // instead of reaching the caller.
            try
            {
                // 失敗する可能性があるのでtry catch
                var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();  // プレイヤーのゲームオブジェクトを返す
                var cam = player.getComponent<PlayerCamera>();                  // カメラコンポーネントを探す
                var camera = cam.camera;                                        //カメラを返す
                var bc =  Util.getComponentInChildren<HandLightBlinkController>(camera.GameObject);
                return bc;
            }
            catch (NullReferenceException)
            {
                // カメラが見つからなかった場合nullを返す
                return null;
            }
        }

        /// <summary>
        /// アクション開始時に呼ばれる処理
        /// </summary>
        /// <param name="arg"></param>
        public override void start(ActionArg arg)
        {
            // 点滅コントロールコンポーネントを返す
            var blinkController = getBlinkController();
            // When no controller is found, start returns before notifyActionEnd, and this class
            // defines no update that would end the action later.
            if (!blinkController)
            {
                // 返ってこなかったので終了
                return;
            }

            // アクションタイプに応じて処理を変える
            switch (_ActionType)
            {
                // The auto blink cases only set a flag on the controller, while the play and stop
                // cases call its methods directly.
                case ActionType.AutoBlinkEnable:
                    blinkController.AutoBlinkEnable = true;
                    break;
                case ActionType.AutoBlinkDisable:
                    blinkController.AutoBlinkEnable = false;
                    break;
                case ActionType.PlayBlink:
                    blinkController.playBlink();
                    break;
                case ActionType.StopBlink:
                    blinkController.stopBlink();
                    break;
                // None still falls through to notifyActionEnd, so it acts as a pass-through step.
                case ActionType.None:
                    break;
            }

            // アクション依頼元のアクションに終了を伝える
            arg.notifyActionEnd();
        }
    }

}
