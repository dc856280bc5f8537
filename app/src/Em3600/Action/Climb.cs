/*
 * Runs the Em3600 climb action. request picks the four-leg or two-leg climb tag from the current
 * leg state. start turns off gravity and ground adjustment, sets four-leg stance and raises press
 * priority, and end restores gravity, adjustment and priority. While either climb tag runs, the
 * body turns toward the move direction, and gravity and adjustment come back during the last 5% of
 * the motion.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;
    using System.Xml.Serialization;
    using app.Collision;
    using app.AI;
    using via;
    using via.render;
    public class Climb : Base
    {
        public override int ID => 20;
        public override uint commandID => Em3600CommandID.Climb;
        public override bool isPermitToNext(ActionCode next) => isActionEnd;
        public override bool request(ActionCode actionCode)
        {
            RequestParam = new CommandAction.RequestActionParam
            {
                CommandID = commandID,
                RotateSpeed = 360f,
            };
            // Read before start overwrites the leg state, so the tag matches the stance held when
            // the climb was asked for.
            if(MyThink.currentLegState == Em3600Think.LegState.FourLeg)
            {
                RequestParam.TagHash = Em3600ActionTag.ClimbFourLeg;
            }
            else
            {
                RequestParam.TagHash = Em3600ActionTag.Climb;
            }
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MyAction.movementController.IsUseGravity = false;
            MyAction.movementController.IsAdjust = false;
            // Set here so later requests reading currentLegState see four legs. end does not
            // change it back.
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
            MyAction.hitController.setExtraPressPriority(ContactBaseUserData.PriorityLevel.Press6_High);
        }
        public override void end()
        {
            base.end();
            MyAction.movementController.IsUseGravity = true;
            MyAction.movementController.IsAdjust = true;

            MyAction.hitController.clrExtraPressPriority();
        }
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.Climb);
            param.Hashes.Add(Em3600ActionTag.ClimbFourLeg);
            param.Run = (MotionDelegate.HandlerArg arg) =>
             {
                updateMoveDirection(commandID, 360f);
                // From 95% of the motion onward, gravity and adjustment are switched on every
                // frame, before end restores them as well.
                if(MotionMgr.getMotionNormalizedTime() > 0.95f)
                {
                    MyAction.movementController.IsUseGravity = true;
                    MyAction.movementController.IsAdjust = true;
                }
            };
        }
    }
}
