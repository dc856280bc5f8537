/*
 * Sets the target object's MovementController IsFindTerrain flag to UseAutoParent and ends the
 * action, normally inside start. Before each use, Control is refreshed through ObjectSet.update to
 * get its obj, and end clears Control.
 */
using via;
using via.fsm;

namespace app.fsm {
    /// <summary>
    /// 対象の地形への自動親子付けを切り替える
    /// </summary>
    public class AutoParentControl : via.fsm.Action {
        /// <summary>
        /// 自動親子付けを使うか
        /// </summary>
        public bool UseAutoParent;

        /// <summary>
        /// 対象オブジェクト
        /// </summary>
        public ObjectSet Control = new ObjectSet();

        //開始
        public override void start(ActionArg arg) {
            if (Control != null) {
                action(arg);
                return;
            }
            // When Control is already null, as after end has cleared it, no flag is set and the
            // action just ends.
            arg.notifyActionEnd();
        }

        //毎フレーム
        public override void update(ActionArg arg) {
            if (!arg.DoneAction) {
                action(arg);
            }
        }

        //終了
        public override void end(ActionArg arg) {
            Control = null;
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="arg"></param>
        private void action(ActionArg arg) {
            // The object set is refreshed before obj is read, so the component lookup uses the
            // object as currently resolved.
            Control.update();
            //移動制御に設定する
            MovementController movement = Control.obj.getComponent<MovementController>();
            if (movement != null) {
                movement.IsFindTerrain = UseAutoParent;
            }
            arg.notifyActionEnd();
        }
    }
}
