/*
 * Ends the owning action once another object's FSM is in the named state. Instead of polling in
 * update, start registers checkSameState with FsmStateCheckManager and keeps the returned Guid.
 * The callback compares the target's current state for CoreId with StateName, can set a global
 * bool flag, and notifies the owner FSM through the cached ActionInfo. Registration is removed in
 * update once the action is done and again in end. Resetting RegisteredID to Guid.Empty makes the
 * second removal do nothing.
 */
using app;
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// FSMステートチェック
    /// </summary>
    [DisplayName("appFsm.FsmStateCheck")]
    [Description("他のFSMのステート状態をチェック")]
    public class FsmStateCheck : via.fsm.Action
    {
        public via.GameObjectRef FsmObj = new via.GameObjectRef();
        protected via.GameObject FsmObjObj = null;


        /// <summary>
        /// Compared with getCurrentState(CoreId) by exact string equality.
        /// </summary>
        public string StateName = "";
        public uint CoreId = 0;

        [GlobalUserDataId]
        [Description("チェック結果をセットするフラグ")]
        public Guid SetFlag;


        /// <summary>
        /// Guid.Empty means not registered, including when no manager existed at start; the
        /// callback then never runs.
        /// </summary>
        Guid RegisteredID = Guid.Empty;

        /// 対象のFsm
        Fsm _FsmCompo;

        [DataMember]
        ObjectManager.SelectableContainerObjectName FsmObjContainer = new ObjectManager.SelectableContainerObjectName();

        /// 自身のGameObject
        GameObject OwnerGameObject;
        /// 自身のFsm
        via.fsm.Fsm OwnerFsm;
        /// 自身のActionInfo
        ActionInfo ActionInfo;


        // =================================================
        /// スタート時に呼ばれる関数
        /// @param arg アクション情報
        public override void start(ActionArg arg)
        {
            // Cached because checkSameState runs without an ActionArg and needs these to validate
            // the owner and end this action.
            OwnerGameObject = arg.OwnerGameObject;
            OwnerFsm = arg.OwnerComponent as Fsm;
            ActionInfo = getActionInfo(arg);

            // Registration comes before target lookup; the callback calls setInit again while no
            // target object has been found.
            registerFsmStateCheck();
            setInit();
        }


        // =================================================
        /// 更新時に呼ばれる関数
        /// @param arg アクション情報
        public override void update(ActionArg arg)
        {
            if (arg.DoneAction)
            {
                unregisterFsmStateCheck();
            }
        }


        // =================================================
        /// 終了時に呼ばれる関数
        /// @param arg アクション情報
        public override void end(ActionArg arg)
        {
            unregisterFsmStateCheck();
        }


        // =================================================
        /// 初期設定
        private void setInit()
        {
            GameManager.getGameObject(FsmObj, ref FsmObjObj);
            if (FsmObjObj == null)
            {
                GameManager.getCharacter(null, FsmObjContainer, ref FsmObjObj);
            }
            if (FsmObjObj == null)
            {
                return;
            }

            _FsmCompo = FsmObjObj.getSameComponent<Fsm>();
            if (_FsmCompo == null)
            {
                // Only logged: _FsmCompo stays null and the callback skips the comparison.
                debug.errorLine("FSMのコンポーネントが無い！！ " + OwnerGameObject.Name);
            }
        }


        // =================================================
        /// FSMステートチェック登録
        private void registerFsmStateCheck()
        {
            if (SingletonBehavior<FsmStateCheckManager>.Instance != null)
            {
                RegisteredID = SingletonBehavior<FsmStateCheckManager>.Instance.registerFsmStateCheck(OwnerFsm, checkSameState);
            }
        }


        // =================================================
        /// FSMステートチェック登録解除
        private void unregisterFsmStateCheck()
        {
            if (RegisteredID != Guid.Empty)
            {
                if (SingletonBehavior<FsmStateCheckManager>.Instance != null)
                {
                    SingletonBehavior<FsmStateCheckManager>.Instance.unregisterFsmStateCheck(RegisteredID);
                }
                RegisteredID = Guid.Empty;
            }
        }


        // =================================================
        /// 対象のFSMステートをチェック
        private void checkSameState()
        {
            // Skips the check while the owner object is invalid or not updating, or the owner FSM
            // is invalid or disabled.
            if (OwnerGameObject == null || !OwnerGameObject.Valid || !OwnerGameObject.Update)
            {
                return;
            }
            if (OwnerFsm == null || !OwnerFsm.Valid || !OwnerFsm.Enabled)
            {
                return;
            }

            if (FsmObjObj == null)
            {
                setInit();
            }

            if (_FsmCompo != null)
            {
                bool result = _FsmCompo.getCurrentState(CoreId) == StateName;
                if (result)
                {
                    // Guid.Empty skips the flag; otherwise it is set in the owner FSM's user
                    // variables hub.
                    if (SetFlag != Guid.Empty)
                    {
                        /// フラグのセット
                        GameManager.setFsmGlobalBoolValueId(SetFlag, true, GameManager.getUserVariablesHub(OwnerFsm));
                    }

                    // Ends this action directly; the registration is removed on the following
                    // update or at end.
                    OwnerFsm.notifyActionEnd(ActionInfo);
                }
            }
        }
    }
}
