/*
 * Forces another object's FSM into StateName with its queue cleared and isImmediate applied. The
 * target comes from TargetObj or the character lookup fallback, and while neither finds it, each
 * update retries. After the target has been missing, the state change waits one more coreAction
 * call once it appears. An empty StateName ends the action without doing anything.
 */
using app;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// FSMの状態遷移を直接指定するための機能
    /// </summary>
    [DisplayName("appFsm.FsmStateSet")]
    [Description("他のFSMのステートを指定して実行")]
    public class FsmStateSet : via.fsm.Action
    {
        public via.GameObjectRef TargetObj = new via.GameObjectRef();
        /// <summary>
        /// Calls still to skip after a missing target reappears; reset to 1 each time the target is
        /// missing.
        /// </summary>
        private int LateExecuteFlame = 1;
        private bool isLateExecute;
        protected via.GameObject TargetObjObj = null;

        public string StateName = "";
        public uint CoreId = 0;


        [Description("命令を即時実行するかどうか")]
        public bool isImmediate = false;

        [DataMember]
        ObjectManager.SelectableContainerObjectName TargetObjContainer = new ObjectManager.SelectableContainerObjectName();


        public override void start(via.fsm.ActionArg arg)
        {
            coreAction(arg);
        }

        public override void update(via.fsm.ActionArg arg)
        {
            if (!arg.DoneAction)
            {
                coreAction(arg);
            }
        }

        private void coreAction(via.fsm.ActionArg arg)
        {
            if (StateName != "")
            {
                GameManager.getGameObject(TargetObj, ref TargetObjObj);
                if (TargetObjObj == null)
                {
                    GameManager.getCharacter(null, TargetObjContainer, ref TargetObjObj);
                }
                if (TargetObjObj == null)
                {
                    // Arms the delay so the first call that finds the target only counts down.
                    isLateExecute = true;
                    LateExecuteFlame = 1;
                    return;
                }
                // Trace: missing sets the flag and count 1; found next call decrements to 0 and
                // returns; the call after clears the flag and sets the state. A target found on
                // the first call sets the state at once.
                if (isLateExecute)
                {
                    if (LateExecuteFlame > 0)
                    {
                        LateExecuteFlame -= 1;
                        return;
                    }
                    else
                    {
                        isLateExecute = false;
                    }
                }

                Fsm _FsmCompo = TargetObjObj.getSameComponent<Fsm>();
                if (_FsmCompo != null)
                {
                    debug.infoLine("[FSM]" + arg.OwnerGameObject.Name + " => " + StateName);
                    // ForceExecute and ClearQueue are always true; only Immediate comes from the
                    // editor.
                    _FsmCompo.setCurrentStateFullName(new via.fsm.SetStateInfo { Name = StateName, Immediate = this.isImmediate, ForceExecute = true, ClearQueue = true });
                }
            }
            // Also reached when StateName is empty or the found target has no Fsm.
            arg.notifyActionEnd();
        }
    }
}
