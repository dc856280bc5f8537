/*
 * Enables another object's FSM by calling setExecute(true) on it. The target comes from TargetObj,
 * falling back to the character lookup through TargetObjContainer. Until either yields an object,
 * coreAction returns without ending and update retries each frame. Once an object is found, the
 * action ends even if it has no Fsm.
 */
using app;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// 他FSMへ命令を送る
    /// </summary>
    [DisplayName("appFsm.FSMCall")]
    public class FSMCall : via.fsm.Action
    {
        public via.GameObjectRef TargetObj = new via.GameObjectRef();
        /// <summary>
        /// Resolved target, filled by ref and kept between calls.
        /// </summary>
        protected via.GameObject TargetObjObj = null;

        [DataMember]
        ///命令を受けるコンポーネント回収する方法
        ObjectManager.SelectableContainerObjectName TargetObjContainer = new ObjectManager.SelectableContainerObjectName();


        // =================================================
        /// スタート時に呼ばれる関数
        /// @param arg アクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            coreAction(arg);
        }


        // =================================================
        /// 更新時に呼ばれる関数
        /// @param arg アクション情報
        public override void update(via.fsm.ActionArg arg)
        {
            if (!arg.DoneAction)
            {
                coreAction(arg);
            }
        }


        // =================================================
        /// コアとなる処理
        /// @param arg アクション情報
        void coreAction(via.fsm.ActionArg arg)
        {
            GameManager.getGameObject(TargetObj, ref TargetObjObj);
            if (TargetObjObj == null)
            {
                // Fallback lookup, used only when the reference gives no object.
                GameManager.getCharacter(null, TargetObjContainer, ref TargetObjObj);
            }
            if (TargetObjObj != null)
            {
                Fsm targetCompo = TargetObjObj.getSameComponent<Fsm>();
                if(targetCompo != null)
                {
                    targetCompo.setExecute(true);
                }
                // Ends as soon as the object is found, even if setExecute was not called.
                arg.notifyActionEnd();
            }
        }
    }
}
