/*
 * Requests an automatic save for the FSM's owning object on start and ends the action right away,
 * without waiting for the save.
 */
using via;
using via.fsm;
using via.attribute;

namespace app.fsm {
    /// <summary>
    /// オートセーブ
    /// </summary>
    [Description("オートセーブを実行する")]
    public class AutoSave : via.fsm.Action {
        /// <summary>
        /// リトライ時の復活位置
        /// </summary>
        [Description("リトライ時の復活位置の指定(無い場合はセーブ時のプレイヤーの位置)")]
        public GameObjectRef AutoSaveRetryPos;

        //開始
        public override void start(ActionArg arg) {
            setInit(arg);
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="arg"></param>
        private void setInit(ActionArg arg) {
            //所有オブジェクトが更新中の場合のみセーブする
            if (arg.OwnerGameObject.Update) {
                // No save is requested while the owner object's Update flag is off, but the action
                // still ends below.
                GameObject retryPos = null;
                // With AutoSaveRetryPos empty, retryPos stays null and is passed as null in the
                // save request.
                if (!AutoSaveRetryPos.IsEmpty) {
                    retryPos = AutoSaveRetryPos.Target;
                }
                SingletonBehavior<SaveDataManager>.Instance.saveFileAutoRequest(arg.OwnerGameObject, retryPos, 0, false);
            }
            arg.notifyActionEnd();
        }
    }
}
