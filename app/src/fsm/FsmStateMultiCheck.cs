/*
 * Ends the owning action once every listed GameObject is in the state required by its group. Like
 * the single-object check, it registers checkSameState with FsmStateCheckManager at start and
 * unregisters once done or at end. Each callback re-resolves every ObjectSet and refreshes a
 * per-object CheckFlag by comparing FSM core 0's current state with the group's StateName. It
 * notifies the owner FSM only when all flags in all groups are set. Flags persist between
 * callbacks, so an object that cannot be resolved keeps its last result.
 */
using app;
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// Groups target objects by the state name each group must reach.
    /// </summary>
    public class FsmStateMultiCheck : via.fsm.Action
    {
        /// <summary>
        /// オブジェクトセットデータ
        /// </summary>
        [Serializable]
        public class ObjectSetData
        {
            [Description("チェックしたいGameObject")]
            public ObjectSet FsmObj;

            /// <summary>
            /// Latest comparison result for this object, written by ckCurrentState and read by
            /// ckStateFlagAllOn; hidden in the editor.
            /// </summary>
            [Hide]
            public bool CheckFlag;
        }

        /// <summary>
        /// ステートチェックデータ
        /// </summary>
        [Serializable]
        public class StateCheckData
        {
            [Description("チェックしたいステート名")]
            public string StateName;

            [Description("チェックするGameObjectリスト")]
            public List<ObjectSetData> FsmObjList;


            // =================================================
            /// ステートチェックフラグ全オンか
            public bool ckStateFlagAllOn()
            {
                // Returns false on the first unflagged object; an empty FsmObjList passes.
                foreach (ObjectSetData objectSetData in FsmObjList)
                {
                    //対象が1つでもチェックフラグがオンじゃなかったら、現状のステートチェックは達成されない。
                    if (!objectSetData.CheckFlag)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        [Description("StateCheckDataリスト(チェックするステート分設定)")]
        public List<StateCheckData> StateCheckDataList;


        /// <summary>
        /// Guid.Empty means nothing is registered; it is reset after unregistering so repeat calls
        /// do nothing.
        /// </summary>
        Guid RegisteredID = Guid.Empty;

        /// 自身のGameObject
        GameObject OwnerGameObject;
        /// 自身のFsm
        Fsm OwnerFsm;
        /// 自身のActionInfo
        ActionInfo ActionInfo;


        // =================================================
        /// スタート時に呼ばれる関数
        /// @param arg アクション情報
        public override void start(ActionArg arg)
        {
            OwnerGameObject = arg.OwnerGameObject;
            OwnerFsm = arg.OwnerComponent as Fsm;
            // Cached because the callback runs without an ActionArg and must end this action
            // itself.
            ActionInfo = getActionInfo(arg);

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
            //特になし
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
        /// ステート状態をチェック
        private void checkSameState()
        {
            if (OwnerGameObject == null || !OwnerGameObject.Valid || !OwnerGameObject.Update)
            {
                return;
            }
            if (OwnerFsm == null || !OwnerFsm.Valid || !OwnerFsm.Enabled)
            {
                return;
            }

            //対象ステート分チェック
            foreach (StateCheckData stateCheckData in StateCheckDataList)
            {
                //対象GameObject分チェック
                foreach (ObjectSetData objectSetData in stateCheckData.FsmObjList)
                {
                    // Re-resolved on every callback rather than cached.
                    objectSetData.FsmObj.update();

                    GameObject fsmObj = objectSetData.FsmObj.obj;
                    if(fsmObj == null)
                    {
                        // Unresolved objects keep their previous CheckFlag.
                        continue;
                    }


                    ckCurrentState(objectSetData, stateCheckData.StateName);
                }
            }

            //全てのステートチェックの結果がオンか調べる
            foreach (StateCheckData stateCheckData in StateCheckDataList)
            {
                // Runs after every flag is refreshed. Example: group A has both objects in state,
                // but one of group B's is not; B returns false, so the action keeps waiting.
                if (!stateCheckData.ckStateFlagAllOn())
                {
                    return;
                }
            }

            //ここにきたらチェック通過
            OwnerFsm.notifyActionEnd(ActionInfo);
        }


        // =================================================
        /// カレントステート確認
        /// @param objectSetData 対象オブジェクトデータ
        /// @param stateName ステート名
        private void ckCurrentState(ObjectSetData objectSetData, string stateName)
        {
            Fsm _FsmCompo = objectSetData.FsmObj.obj.getSameComponent<Fsm>();
            if (_FsmCompo == null)
            {
                // An object without an Fsm keeps its previous flag.
                return;
            }

            // Only core 0 is compared here; there is no CoreId setting as in the single-object
            // check.
            if (_FsmCompo.getCurrentState(0) == stateName)
            {
                objectSetData.CheckFlag = true;
            }
            else
            {
                objectSetData.CheckFlag = false;
            }
        }
    }
}
