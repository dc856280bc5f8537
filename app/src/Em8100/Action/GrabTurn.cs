/*
 * Turns the enemy round while it holds on, playing the right or left turn motion picked by the
 * request type. Both turn tags share one Enter handler, which inverts IsGrabEMClimb and turns the
 * stored TurnDirection, and one Run handler, which ends the action as soon as the motion sequence
 * ends.
 */
using app.Command;
using via;

namespace app.Em8100.Action
{
    /// <summary>
    /// Turn round while holding on: the climb node flag is flipped and the stored facing is turned
    /// by 180 degrees.
    /// </summary>
    public class GrabTurn : Base
    {
        /// <summary>
        /// Compared as ints with actionCode.Type, so Right is 0 and Left is 1.
        /// </summary>
        public enum Type
        {
            Right,
            Left
        }

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.GrabTurn;
            }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return Em8100CommandID.GrabTurn;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            // Adds nothing to the base rule, so no extra next action is let through here.
            return base.isPermitToNext(next);
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            //右Turn
            if (actionCode.Type == (int)Type.Right)
            {
                // Only the tag hash differs between the two branches; the command and rotate speed
                // are the same.
                RequestParam.TagHash = Em8100ActionTag.GrabTurnR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            //左Turn
            if (actionCode.Type == (int)Type.Left)
            {
                RequestParam.TagHash = Em8100ActionTag.GrabTurnL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            // Any type other than 0 or 1 is refused without a motion request.
            return false;
        }

        //---------------------------------------------------//
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Both turn tags are registered so that either direction runs the same Enter and Run
            // handlers below.
            param.Hashes.Add(Em8100ActionTag.GrabTurnR);
            param.Hashes.Add(Em8100ActionTag.GrabTurnL);

            //------------//
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                //EMのBlockでの場合
                if(MyAction.IsGrabEMClimb)
                {
                    // Each entry inverts the flag, so two turns in a row leave it as it was.
                    MyAction.IsGrabEMClimb = false;
                }
                else
                {
                    MyAction.IsGrabEMClimb = true;
                }

                //LookatGroundをGrabに使っているのでTurnDirectionを使用する
                var rot_180 = quaternion.makeRotationAxis(vec3.AxisY, via.math.deg2rad(180.0f));//180度
                // TurnDirection is used for facing instead of the ground look-at, because that
                // look-at is already taken by the grab. Two turns bring the facing back to where
                // it started.
                MyAction.TurnDirection = MyAction.TurnDirection * rot_180;
            };

            //------------//
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // The action is marked ended on the sequence end rather than left running after
                // the motion.
                if (isSeqEnd(arg.LayerIndex))
                    isActionEnd = true;
            };
        }

        //---------------------------------------------------//
        public override void end()
        {
            base.end();
        }
    }
}
