/*
 * Copies the Fsm component of the configured route object into Status.RouteFSM and ends. It fails
 * the action instead when the status, the reference or that Fsm is missing.
 */
using via.attribute;
using via.behaviortree;
using via.fsm;
using via.userdata;
using via;


namespace app.fsm {
    /***********************

    Patrol時にRouteFSMをStatusのフィールドにセットするAction
    Think番号 -110

    ***********************/


    // Back Stateで行われていたSetを移譲
    public class Em3100SetRouteFSMReference : Em3100FsmActionBase
    {
        #region param
        [DescriptionAttribute("徘徊ルートFSMのGameObjectRef")]
        [DataMemberAttribute]
        GameObjectRef ObjRefRouteFSM;
    #endregion

        #region public method
        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);
            // Status is null when base.start could not find the Em3100 object.
            if (Status == null)
            {
                debug.errorLine("[Em3100SetRouteFSMReference]Status == null");
                arg.notifyActionFailed();
                return;
            }

            // An empty reference fails the action before Target is read.
            if (this.ObjRefRouteFSM.IsEmpty)
            {
                debug.errorLine("[Em3100SetRouteFSMReference]ObjRefRouteFSM.IsEmpty");
                arg.notifyActionFailed();
                return;
            }

            var fsm = this.ObjRefRouteFSM.Target.getSameComponent<Fsm>();
            if (fsm == null)
            {
                debug.errorLine("[Em3100SetRouteFSMReference]ObjRefRouteFSM.Target Don't have FSM");
                arg.notifyActionFailed();
                return;
            }

            Status.RouteFSM = fsm;
            arg.notifyActionEnd();
            return;
        }

        #endregion

    }
} //end namespace app.fsm
