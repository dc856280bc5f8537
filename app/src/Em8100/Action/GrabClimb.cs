/*
 * Runs the Em8100 climb-up motion after a grab. Enter clears the near-end and position flags,
 * turns off position adjustment and gravity, and sets the battle status to Front. While the
 * GrabClimb tag plays, Run raises IsClimbNearlyEnd and IsBeam near the sequence end. At the
 * sequence's position point it starts one lerp toward EMClimb, or toward the owner's own position
 * when EMClimb is null. Exit and end lower IsClimbNearlyEnd and keep IsBeam on, and end is where
 * gravity is turned back on.
 */
using app.Command;//Em8100_Command
using via;//Vector

namespace app.Em8100.Action
{
    public class GrabClimb : Base
    {
        private vec3 _PosLerpPos;
        private PosLerp _PosLerp = new PosLerp();
        private float _PosLerpTime = 0.5f;
        /// <summary>
        /// Set once the lerp has been started at the position point, so it is set up only once per
        /// play. Enter resets it.
        /// </summary>
        private bool _IsSeqPositionEnd;

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.GrabClimb;
            }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return Em8100CommandID.GrabClimb;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            // Action number 5 is always allowed to follow, bypassing the base rule. Every other
            // next action defers to the base.
            if (next.No == 5)
                return true;

            return base.isPermitToNext(next);
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            //引き上げ側の停止モーション中
            RequestParam.TagHash = Em8100ActionTag.GrabClimb;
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
            param.Hashes.Add(Em8100ActionTag.GrabClimb);

            //------------//
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                _IsSeqPositionEnd = false;
                MyAction.IsClimbNearlyEnd = false;
                MyMovementController.IsAdjust = false;
                MyMovementController.IsUseGravity = false;
                MyThink.BattleStatus = Em8100Think.Status.Front;
            };

            //------------//
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (arg.TagHash == Em8100ActionTag.GrabClimb)
                {
                    // Near the sequence end both IsClimbNearlyEnd and IsBeam are raised. Exit and
                    // end lower IsClimbNearlyEnd again but leave IsBeam true.
                    if (isSeqNearlyEnd(arg.LayerIndex))
                    {
                        //伸ばしきらせないための設定。
                        MyAction.IsClimbNearlyEnd = true;
                        MyAction.IsBeam = true;
                    }
                    if (isSeqPosition(arg.LayerIndex) && !_IsSeqPositionEnd)
                    {
                        // Falls back to the owner's current position when EMClimb is null, so in
                        // that case the lerp targets where the owner already stands.
                        _PosLerpPos = Owner.Transform.Position;

                        if (MyAction.EMClimb != null)
                        {
                            _PosLerpPos = MyAction.EMClimb.Transform.Position;
                        }

                        _PosLerp.set(Owner.Transform, _PosLerpPos, _PosLerpTime);
                        _IsSeqPositionEnd = true;
                    }
                    // update is called on every frame of the tag, including the frames before the
                    // position point has set the lerp.
                    _PosLerp.update();
                }
            };

            //------------//
            param.Exit = (MotionDelegate.HandlerArg arg) =>
            {
                MyAction.IsClimbNearlyEnd = false;
                MyAction.IsBeam = true;
            };
        }

        //---------------------------------------------------//
        public override void end()
        {
            base.end();
            MyAction.IsClimbNearlyEnd = false;
            MyAction.IsBeam = true;
            // Enter switched gravity off and neither Run nor Exit restores it, so end is where it
            // comes back on.
            MyMovementController.IsUseGravity = true;
        }
    }
}
