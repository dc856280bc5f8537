/*
 * Plays a MotionFsm state on a target object and, unless NoWaitActionEnd is set, keeps the action
 * running until that motion layer reports that its state's motion ended. setInit finds the target,
 * taking TargetObj first and then TargetObjContainer through GameManager. It then sets the state
 * and resets a frame counter. update calls setInit again while no target has been found. Once a
 * target exists, update skips two frames before it starts polling the Motion layer at index
 * CoreId.
 */
using System;
using System.Runtime.Serialization;
using DataMember = via.attribute.DataMemberAttribute;
using via;
using via.fsm;
using via.attribute;
using via.motion;
using via.physics;


namespace app.fsm {
    /// <summary>
    /// Anim再生
    /// </summary>
    [DisplayName("appFsm.AnimatorPlay")]
    [Description("MotionFSMのステートを指定してアニメーションを再生")]
    public class AnimatorPlay : via.fsm.Action {

        /// <summary>
        /// 対象を直接指定
        /// </summary>
        public GameObjectRef TargetObj;
        /// <summary>
        /// Holds the resolved target; while it is null, each update calls setInit again, which also
        /// re-requests the state.
        /// </summary>
        protected GameObject TargetObjObj;

        /// <summary>
        /// 対象をキャラクタマネージャから探して指定するためのContainer
        /// </summary>
        [DataMember]
        private ObjectManager.SelectableContainerObjectName TargetObjContainer = new ObjectManager.SelectableContainerObjectName();
        /// <summary>
        /// MotionFSMのステート名
        /// </summary>
        public string StateName;
        /// <summary>
        /// MotionFSMのCoreID
        /// </summary>
        public uint CoreId = 0;
        /// <summary>
        /// モーションを再生しきる前にアクションを終了するか
        /// </summary>
        [Description("モーションの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd;

        /// <summary>
        /// Counts updates since the state was set. The first two updates after setInit only
        /// increment it, and motion polling starts on the third.
        /// </summary>
        private int FirstSkip;

        //開始
        public override void start(ActionArg arg) {
            setInit(arg);
        }

        //毎フレーム
        public override void update(ActionArg arg) {
            //すでに処理が終わっているならば抜ける
            if (arg.DoneAction) {
                return;
            }
            if (TargetObjObj == null) {
                setInit(arg);
            }
            if (TargetObjObj != null) {
                //処理が完了していないなら設定を行う
                if (FirstSkip < 2) {
                    FirstSkip++;
                    return;
                }
                //モーションを終了まで待つ場合にちゃんとモーションが終わったかを判定
                if (!NoWaitActionEnd && checkEndMotion()) {
                    // With NoWaitActionEnd set, setInit has already ended the action, so this poll
                    // only matters when the action waits for the motion.
                    arg.notifyActionEnd();
                }
            }
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="arg"></param>
        private void setInit(ActionArg arg) {
            //プレイヤーを基本で取ってくる
            GameManager.getGameObject(TargetObj, ref TargetObjObj);

            //対象がNULLならばターゲットを指定して検索
            if (TargetObjObj == null) {
                GameManager.getCharacter(null, TargetObjContainer, ref TargetObjObj);
            }

            //それでも取得できてねぇのか？
            if (TargetObjObj == null) {
                // With no target, nothing is played and FirstSkip is left as it was; update calls
                // this again next frame.
                return;
            }

            //アニメーション再生
            MotionFsm onMsm = TargetObjObj.getComponent<MotionFsm>();
            if (onMsm != null) {
                onMsm.setCurrentState(StateName, CoreId);
            }
            //フレームチェック用初期化
            FirstSkip = 0;

            //アクションReady
            if (NoWaitActionEnd) {
                // The immediate end happens only after a target was found and the state was
                // requested. A missing target returns above and keeps the action running.
                arg.notifyActionEnd();
            }
        }

        /// <summary>
        /// モーションが終わったか
        /// </summary>
        /// <returns></returns>
        private bool checkEndMotion() {
            //モーションを取得
            Motion onMotion = TargetObjObj.getComponent<Motion>();
            if (onMotion == null) {
                //モーションはありません
                return false;
            }
            // CoreId also serves as the Motion layer index, so the layer checked is the one
            // matching the core whose state was set.
            if (onMotion.Layer[(int)CoreId] == null) {
                //指定のレイヤーには現在モーションがありません
                return false;
            }
            //モーションの現在のステート終了を検知
            if (onMotion.Layer[(int)CoreId].StateEndOfMotion) {
                return true;
            }
            //どちらにも該当しないならばFALSEを
            return false;
        }

    }
}
