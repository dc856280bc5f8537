/*
 * Runs the Em3600 hide action. request writes the hide location type into a motion variable and
 * asks for the Hide tag with a 20-frame blend. start turns off gravity and ground adjustment and
 * raises press priority. end restores them and sets four-leg stance. While the tag runs, the body
 * turns toward the move direction at turn speed 600.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;
    using via;

    public class Hide : Base
    {
        /// <summary>
        /// Holds the same thirteen locations in the same order as Appear.Type. The int goes
        /// straight into iHideTypeNo, so keeping both lists in step keeps one number naming the
        /// same location for hiding and appearing.
        /// </summary>
        public enum Type
        {
            FirePlace_1F,
            Floor_1F,
            SmallRoomCeiling_1F,
            GHNearbyDoor_1F ,
            GHWindow_1F ,
            GHBackGround_1F ,
            StairWindow_1_5F ,
            Ceiling_2F,
            FirePlace_2F ,
            GHRoofHole_2F ,
            Bridge_2F ,
            StairRoomCeiling_2F ,
            GHTopofDoor_2F,
        }
        public override int ID => 22;
        public override uint commandID => Em3600CommandID.Hide;
        public override bool isPermitToNext(ActionCode next) => isActionEnd;
        public override bool request(ActionCode actionCode)
        {
            // Written before requestAction so the type is in place when the Hide tag is requested.
            MotionMgr.setIntegerToMotionVariable(Em3600Hash.Variables.iHideTypeNo, actionCode.Type);
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.Hide,
                CommandID = commandID,
                RotateSpeed = 600f,
                InterpolationFrame = 20.0f,
            };
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MyAction.movementController.IsUseGravity = false;
            MyAction.movementController.IsAdjust = false;
            MyAction.hitController.setExtraPressPriority(app.Collision.ContactBaseUserData.PriorityLevel.Press6_High);
        }
        public override void end()
        {
            base.end();
            MyAction.movementController.IsUseGravity = true;
            MyAction.movementController.IsAdjust = true;
            // Leg state is set only on leaving, whereas Appear sets two legs in start. After
            // hiding, the enemy is four-legged.
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
            MyAction.hitController.clrExtraPressPriority();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.Hide);
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                updateMoveDirection(commandID, 600f);

            };
        }
    }
}
