/*
 * Runs the Em8100 descend motion as an action. request queues the Descend tag with this action's
 * command ID and a rotate speed of 200. The handlers registered in registerProcess then drive the
 * motion. Enter turns off position adjustment and gravity and sets the battle status to Front. Run
 * turns both back on at the sequence's collision point and marks the action ended at the sequence
 * end.
 */
using System.Collections.Generic;//List
using via;//Vector
using app.Collision;//CollisionSystem
using app.Command;//Em8100_Command

namespace app.Em8100.Action
{
    public class Descend : Base
    {
        /* SEQ情報 */
        private bool _IsSeqCollisionEnd;

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.Descend;
            }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return Em8100CommandID.Descend;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            return base.isPermitToNext(next);
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            RequestParam.TagHash = Em8100ActionTag.Descend;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }

        //---------------------------------------------------//
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em8100ActionTag.Descend);

            //------------//
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                _IsSeqCollisionEnd = false;
                MyMovementController.IsAdjust = false;
                MyMovementController.IsUseGravity = false;
                MyThink.BattleStatus = Em8100Think.Status.Front;
            };

            //------------//
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Gravity stays off from Enter until the sequence reports collision. The flag
                // keeps this block from running again on later frames of the same play.
                if (isSeqCollision(arg.LayerIndex) && !_IsSeqCollisionEnd)
                {
                    MyMovementController.IsAdjust = true;
                    MyMovementController.IsUseGravity = true;
                    _IsSeqCollisionEnd = true;
                }

                if (isSeqEnd(arg.LayerIndex))
                {
                    MyAction.IsBeam = false;
                    isActionEnd = true;
                }
            };

            //------------//
            param.Exit = (MotionDelegate.HandlerArg arg) =>
            {
                // IsBeam is cleared at the sequence end in Run, here in Exit, and in end, so it
                // ends up false whichever of these paths closes the action.
                MyAction.IsBeam = false;
            };
        }

        //---------------------------------------------------//
        public override void end()
        {
            base.end();
            MyAction.IsBeam = false;
        }
    }
}
