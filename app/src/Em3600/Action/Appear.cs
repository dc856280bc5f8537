/*
 * Drives the Em3600 appear action. request writes the chosen location type into a motion variable
 * and asks for the Appear tag with no blending. start turns off gravity and ground adjustment,
 * sets two-leg stance and raises press priority. end restores all of these and returns to four
 * legs. For five ceiling and bridge types, the Appear tag's Enter handler records the start
 * position and starts a fall, and Run turns adjustment back on once the body has moved more than 2
 * units vertically.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;
    using via;

    public class Appear : Base
    {
        /// <summary>
        /// Values are compared as ints against actionCode.Type, so member order sets each number
        /// (FirePlace_1F is 0, GHTopofDoor_2F is 12). Reordering changes which motion variant and
        /// which fall handling a given code selects.
        /// </summary>
        public enum Type
        {
            FirePlace_1F,
            Floor_1F,
            SmallRoomCeiling_1F,
            GHNearbyDoor_1F,
            GHWindow_1F,
            GHBackGround_1F,
            StairWindow_1_5F,
            Ceiling_2F,
            FirePlace_2F,
            GHRoofHole_2F,
            Bridge_2F,
            StairRoomCeiling_2F,
            GHTopofDoor_2F,
        }
        public override int ID => 23;
        public override uint commandID => Em3600CommandID.Appear;
        public override bool isPermitToNext(ActionCode next) => isActionEnd;
        public override bool request(ActionCode actionCode)
        {
            // Set before requestAction so the type number is already in the motion variable when
            // the Appear tag is requested.
            MotionMgr.setIntegerToMotionVariable(Em3600Hash.Variables.iAppearTypeNo, actionCode.Type);
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.Appear,
                CommandID = commandID,
            };
            // Zero interpolation frames start the appear motion with no blend from the previous
            // pose.
            RequestParam.InterpolationFrame = 0;
            return requestAction();
        }


        /// <summary>
        /// Copied in start because the tag handlers get no action code, yet they must pick out the
        /// falling variants.
        /// </summary>
        int CurrentType;
        /// <summary>
        /// Position on entering the Appear tag. Run measures against it to tell how far the drop
        /// has gone.
        /// </summary>
        vec3 StartPos;
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            CurrentType = actionCode.Type;
            MyAction.movementController.IsUseGravity = false;
            MyAction.movementController.IsAdjust = false;
            MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
            MyAction.hitController.setExtraPressPriority(app.Collision.ContactBaseUserData.PriorityLevel.Press6_High);
        }
        public override void end()
        {
            base.end();
            MyAction.movementController.IsUseGravity = true;
            MyAction.movementController.IsAdjust = true;
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
            MyAction.hitController.clrExtraPressPriority();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.Appear);
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // Only these five types drop from above. Every other type keeps gravity and
                // adjustment off, as start left them, until end.
                if (CurrentType == (int)Type.Ceiling_2F ||
                    CurrentType == (int)Type.Bridge_2F ||
                    CurrentType == (int)Type.SmallRoomCeiling_1F ||
                    CurrentType == (int)Type.StairRoomCeiling_2F ||
                    CurrentType == (int)Type.GHTopofDoor_2F)
                {
                    StartPos = Owner.Transform.Position;
                    MyAction.movementController.IsAdjust = false;
                    MyAction.movementController.IsFall = true;
                }
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (CurrentType == (int)Type.Ceiling_2F ||
                    CurrentType == (int)Type.Bridge_2F ||
                    CurrentType == (int)Type.SmallRoomCeiling_1F ||
                    CurrentType == (int)Type.StairRoomCeiling_2F ||
                    CurrentType == (int)Type.GHTopofDoor_2F)
                {
                    // Acts only once IsFall has gone false. Example: 3 units below StartPos gives
                    // |dif.y| = 3 > 2, so adjustment comes back on. At 1.5 units the fall flag is
                    // set again and the drop continues.
                    if(!MyAction.movementController.IsFall)
                    {
                        var dif = Owner.Transform.Position - StartPos;
                        if (Math.Abs(dif.y) > 2.0f)
                        {
                            MyAction.movementController.IsAdjust = true;
                        }
                        else
                        {
                            MyAction.movementController.IsFall = true;
                        }
                    }
                }
            };
        }
    }
}
