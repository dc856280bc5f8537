/*
 * Runs the Em3600 descend action. request picks the four-leg or two-leg descend tag from the
 * current stance. start turns off gravity and ground adjustment, sets four-leg stance and raises
 * press priority. end restores gravity, adjustment and priority and ends crouching. While either
 * tag runs, the body turns toward the move direction, and gravity and adjustment come back early
 * while the status reports IsAdjustRevived.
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

    public class Descend : Base
    {
        public override int ID => 21;
        public override uint commandID => Em3600CommandID.Descend;
        public override bool isPermitToNext(ActionCode next) => isActionEnd;
        public override bool request(ActionCode actionCode)
        {
            // The TagHash set here is always replaced just below by the stance check.
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.Descend,
                CommandID = commandID,
                RotateSpeed = 360f,
            };
            // Read before start sets four legs, so an enemy on two legs still gets the two-leg
            // descend.
            if (MyThink.currentLegState == Em3600Think.LegState.FourLeg)
            {
                RequestParam.TagHash = Em3600ActionTag.DescendFourLeg;
            }
            else
            {
                RequestParam.TagHash = Em3600ActionTag.Descend;
            }
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MyAction.movementController.IsUseGravity = false;
            MyAction.movementController.IsAdjust = false;
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
            MyAction.hitController.setExtraPressPriority(ContactBaseUserData.PriorityLevel.Press6_High);
        }
        public override void end()
        {
            base.end();
            MyAction.movementController.IsUseGravity = true;
            MyAction.movementController.IsAdjust = true;
            // Of Climb and Descend, only Descend ends crouching in end.
            MyAction.movementController.endCrouch();
            MyAction.hitController.clrExtraPressPriority();
        }
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.Descend);
            param.Hashes.Add(Em3600ActionTag.DescendFourLeg);
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Checked each frame. Gravity and adjustment are switched on every frame the flag
                // is set.
                if (MyStatus.IsAdjustRevived)
                {
                    MyAction.movementController.IsUseGravity = true;
                    MyAction.movementController.IsAdjust = true;
                }
                updateMoveDirection(commandID, 360f);
            };
            // Exit handler does nothing. Restoring movement and priority is left to end.
            param.Exit = (MotionDelegate.HandlerArg arg) =>
            {
            };
        }
    }
}
