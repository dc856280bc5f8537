/*
 * Waits until a target object's FsmParamSave reports a match for Param, then ends the action. The
 * target is resolved from GameObj or, failing that, the character lookup through GameObjContainer.
 * update retries that resolution each frame while no object was found, and checks the condition
 * each frame once a FsmParamSave is held.
 */
using app;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// FSM内で使用するパラメータを確認するFsm
    /// </summary>
    [DisplayName("appFsm.FsmParamCheck")]
    public class FsmParamCheck : via.fsm.Action
    {
        public via.GameObjectRef GameObj = new via.GameObjectRef();
        /// <summary>
        /// Resolved target; while it is null, update calls setInit again.
        /// </summary>
        protected via.GameObject GameObjObj = null;

        [Description("チェックするFSMのパラメータ")]
        public FsmParam Param;

        /// 対象のFsmParam
        FsmParamSave _FsmParam;
        [DataMember]
        ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();


        // =================================================
        /// スタート時に呼ばれる関数
        /// @param arg アクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            setInit(arg);
        }


        // =================================================
        /// 更新時に呼ばれる関数
        /// @param arg アクション情報
        public override void update(via.fsm.ActionArg arg)
        {
            // No further checks after the end.
            if (arg.DoneAction) return;

            if(GameObjObj == null)
            {
                setInit(arg);
            }

            if(_FsmParam != null)
            {
                if(_FsmParam.checkParam(Param))
                {
                    arg.notifyActionEnd();
                }
            }
        }


        // =================================================
        /// 初期設定
        /// @param arg アクション情報
        private void setInit(via.fsm.ActionArg arg)
        {
            GameManager.getGameObject(GameObj, ref GameObjObj);
            if (GameObjObj == null)
            {
                GameManager.getCharacter(null, GameObjContainer, ref GameObjObj);
            }
            // With no target, _FsmParam keeps its previous value.
            if (GameObjObj == null) return;

            // If the object has no FsmParamSave, _FsmParam stays null; GameObjObj is set, so
            // setInit is not retried and the action keeps running.
            _FsmParam = GameObjObj.getComponent<FsmParamSave>();
        }
    }
}
