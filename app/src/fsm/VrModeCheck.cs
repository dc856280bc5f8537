/*
 * FSM check that, within start, ends the action when VrManager.IsEnableVRWithInstanceCheck is true
 * and reports it as failed otherwise.
 */
using System;
using app.vr;
using Debug = System.Diagnostics.Debug;
using app;

namespace app.fsm
{
    public class VrModeCheck : via.fsm.Action
    {
       
        public override void start(via.fsm.ActionArg arg)
        {
       
                if (VrManager.IsEnableVRWithInstanceCheck)
            {

                    arg.notifyActionEnd();

                }else{
                arg.notifyActionFailed();
               
            }
        }

        
    }
}
