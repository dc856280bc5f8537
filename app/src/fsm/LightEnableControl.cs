/*
 * Sets every Light returned by the target's findComponents, plus its VolumeOccludee if present, to
 * the Enable value. When Target is set, start ends the action and applies the change once.
 * Otherwise update retries action until Target resolves to an object, then ends the action.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    public class LightEnableControl : via.fsm.Action
    {
        public GameObjectRef Target;
        public bool Enable;
        
        public override void start(ActionArg arg)
        {
            if (!Target.IsEmpty)
            {
                arg.notifyActionEnd();
            }
            
            action();
        }

        public override void update(ActionArg arg)
        {
            // Once the action has been ended, later updates do nothing.
            if (arg.DoneAction) return;
            
            if (action())
            {
                arg.notifyActionEnd();
            }
        }
        
        private bool action()
        {
            if (Target.Target == null) return false;
            
            var lightList = Target.Target.findComponents<via.render.Light>();
            foreach (var light in lightList)
            {
                light.Enabled = Enable;
            }

            var vo = Target.Target.getComponent<via.render.VolumeOccludee>();
            if (vo != null)
            {
                vo.Enabled = Enable;
            }

            return true;
        }
    }
}
