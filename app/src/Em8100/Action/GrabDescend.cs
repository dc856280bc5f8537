/*
 * An enemy action that requests the grab-descend motion, then, through its motion-tag handlers,
 * keeps movement adjustment and gravity off from motion entry until the collision sequence,
 * switches them back on there, and finishes the action at the sequence end. The request and the
 * handlers share the same action tag. Enter and Run share the one-shot flag, which Enter resets on
 * each entry.
 */
using app.Command;//Em8100_Command
using via;//Vector

namespace app.Em8100.Action
{
    /// <summary>
    /// Drop down from a grab. Gravity and adjustment stay off until the Collision sequence is
    /// reached.
    /// </summary>
    public class GrabDescend : Base
    {
        /// <summary>
        /// Set once the collision sequence has turned adjustment and gravity back on, so later Run
        /// frames skip that step. Enter clears it, so a new entry can do it again.
        /// </summary>
        private bool _IsSeqCollisionEnd;

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.GrabDescend;
            }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return Em8100CommandID.GrabDescend;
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
            // Uses the same tag that registerProcess adds to its hashes, so the requested motion
            // is the one whose Enter and Run handlers are registered below.
            RequestParam.TagHash = Em8100ActionTag.GrabDescend;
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
            param.Hashes.Add(Em8100ActionTag.GrabDescend);

            //------------//
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                _IsSeqCollisionEnd = false;
                // Both are turned off on entry and stay off until Run reaches the collision
                // sequence.
                MyMovementController.IsAdjust = false;
                MyMovementController.IsUseGravity = false;
                MyThink.BattleStatus = Em8100Think.Status.Front;
            };

            //------------//
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Gravity and adjustment are switched on once, at the Collision sequence, so they
                // affect only the rest of the motion.
                if(isSeqCollision(arg.LayerIndex) && !_IsSeqCollisionEnd)
                {
                    MyMovementController.IsAdjust = true;
                    MyMovementController.IsUseGravity = true;
                    _IsSeqCollisionEnd = true;
                }

                // Checked on every Run frame, apart from the collision branch.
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
