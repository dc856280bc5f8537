/*
 * Moves the enemy along a cubic Hermite curve to the current jump point. JumpTarget supplies the
 * destination, either a live game object's transform or a fixed position and orientation.
 * HermiteCurveParam turns a start point, an end point and two tangents into positions sampled by
 * elapsed time. start builds the curve with a duration of one fifth of the distance. While the
 * common-lerp flag is on, Run follows it and blends rotation toward the target as distance
 * shrinks; on arrival or after a fall ends it snaps the pose and sets bEnd.
 */
namespace app.Em3600.Action
{
    // jump action
    public class Jump : Base
    {
        /// <summary>
        /// When built from a game object, every getter reads that object's current transform;
        /// otherwise it returns the values fixed at construction.
        /// </summary>
        public class JumpTarget
        {
            private via.GameObject JumpTargetObj;
            private via.vec3 TargetPos;
            private via.Quaternion TargetRot;
            private via.vec3 TargetAxisY;

            public JumpTarget(via.GameObject target)
            {
                JumpTargetObj = target;
            }

            /// <summary>
            /// The stored rotation uses axisY as its up axis and axisZ as its forward axis.
            /// </summary>
            public JumpTarget(via.vec3 targetPos, via.vec3 axisY, via.vec3 axisZ)
            {
                TargetPos = targetPos;
                TargetRot = MathEx.getRotation(MathEx.makeMatrixYZ(axisY, axisZ));
                TargetAxisY = axisY;
            }

            public via.vec3 targetPos
            {
                get
                {
                    if (JumpTargetObj)
                        return JumpTargetObj.Transform.Position;
                    else
                        return TargetPos;

                }
            }

            public via.Quaternion targetRot
            {
                get
                {
                    if (JumpTargetObj)
                        return JumpTargetObj.Transform.Rotation;
                    else
                        return TargetRot;

                }
            }

            public via.vec3 targetAxisY
            {
                get
                {
                    if (JumpTargetObj)
                        return JumpTargetObj.Transform.AxisY;
                    else
                        return TargetAxisY;
                }
            }
        }
        /// <summary>
        /// Interpolates each axis from Start to Target with tangents StartVec and TargetVec,
        /// parameterised by elapsed time over MoveTime; the tangents are used as given and are not
        /// scaled by the duration.
        /// </summary>
        public class HermiteCurveParam
        {
            private via.vec3 Start;
            private via.vec3 Target;
            private via.vec3 StartVec;
            private via.vec3 TargetVec;
            private float MoveTime;
            private float TimeCnt;

            /// <summary>
            /// Each array holds one axis as [start, start tangent, target, target tangent], the
            /// order the polynomial below indexes.
            /// </summary>
            private float[] MX;
            private float[] MY;
            private float[] MZ;
            public HermiteCurveParam(via.vec3 start, via.vec3 target, via.vec3 startVec, via.vec3 targetVec, float moveTime)
            {
                Start = start;
                Target = target;
                StartVec = startVec;
                TargetVec = targetVec;
                MoveTime = moveTime;
                TimeCnt = 0;

                MX = new float[4] { Start.x, StartVec.x, Target.x, TargetVec.x };
                MY = new float[4] { Start.y, StartVec.y, Target.y, TargetVec.y };
                MZ = new float[4] { Start.z, StartVec.z, Target.z, TargetVec.z };

            }

            /// <summary>
            /// Computes the point for the time accumulated so far and only then adds this frame's
            /// elapsed seconds, so the first call yields exactly Start.
            /// </summary>
            public via.vec3 updateCurvePos(ref bool isComplete)
            {
                via.vec3 TempPos = new via.vec3();
                float per = TimeCnt / MoveTime;
                // Completion is judged before clamping, so the call that first reaches MoveTime
                // reports completion and returns exactly Target; later calls keep returning
                // Target.
                if (per >= 1) isComplete = true;
                per = MathEx.clamp01(per);
                // Hermite form (2p0+m0-2p1+m1)t³ + (-3p0-2m0+3p1-m1)t² + m0·t + p0. At t = 0.5 it
                // reduces to (p0+p1)/2 + (m0-m1)/8.
                TempPos.x = (2 * MX[0] + MX[1] - 2 * MX[2] + MX[3]) * (per * per * per) + (-3 * MX[0] - 2 * MX[1] + 3 * MX[2] - MX[3]) * (per * per) + MX[1] * per + MX[0];
                TempPos.y = (2 * MY[0] + MY[1] - 2 * MY[2] + MY[3]) * (per * per * per) + (-3 * MY[0] - 2 * MY[1] + 3 * MY[2] - MY[3]) * (per * per) + MY[1] * per + MY[0];
                TempPos.z = (2 * MZ[0] + MZ[1] - 2 * MZ[2] + MZ[3]) * (per * per * per) + (-3 * MZ[0] - 2 * MZ[1] + 3 * MZ[2] - MZ[3]) * (per * per) + MZ[1] * per + MZ[0];
                TimeCnt += via.Application.ElapsedSecond;

                return TempPos;
            }
        }

        public enum Type
        {
            JumpS = 0,
            JumpM = 1,
        }

        /// <summary>
        /// Set the first time ground is lost during the jump, so the switch to falling happens once
        /// per action.
        /// </summary>
        private bool IsFallUse;
        private HermiteCurveParam HermiteCurve;
        /// <summary>
        /// TargetDist is the distance measured at start, and CurrentDist is remeasured every lerp
        /// frame; their ratio drives the rotation blend.
        /// </summary>
        private float TargetDist;
        private float CurrentDist;

        public override int ID
        {
            get
            {
                return 29;
            }
        }
        public override uint commandID
        {
            get
            {
                return Command.Em3600CommandID.Jump;
            }
        }

        /// <summary>
        /// JumpS and any unknown type request the JumpS tag; JumpM requests JumpM.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {

            switch (actionCode.Type)
            {
                case (int)Jump.Type.JumpS:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpS
                    };
                    break;
                case (int)Jump.Type.JumpM:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpM
                    };
                    break;
                default:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpS
                    };
                    break;
            }
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, false);
            IsAutoActionEnd = false;
            IsFallUse = false;

            if (MyAction.currentJumpPoint != null)
            {
                float dist = MathEx.distance(Owner.Transform.Position, MyAction.currentJumpPoint.targetPos);
                // The start tangent is the body's up axis and the end tangent the reverse of the
                // target's up axis. Duration is distance × 0.2 seconds, so 10 units take 2
                // seconds.
                HermiteCurve = new HermiteCurveParam(Owner.Transform.Position, MyAction.currentJumpPoint.targetPos, Owner.Transform.AxisY, -MyAction.currentJumpPoint.targetAxisY, dist * 0.2f);
                TargetDist = dist;
                CurrentDist = dist;
            }
        }

        public override void end()
        {
            base.end();
            // Legs return to FourLeg however the jump ended.
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.JumpS);
            param.Hashes.Add(Em3600ActionTag.JumpM);
            param.Hashes.Add(Em3600ActionTag.JumpB);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpSStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpSLoop);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpSEnd);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpMStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpMLoop);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpMEnd);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpBStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpBLoop);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpBEnd);

            param.Run = (arg) =>
            {
                if (arg.TagHash == Em3600Hash.MotionStateTag.JumpSStart ||
                arg.TagHash == Em3600Hash.MotionStateTag.JumpMStart ||
                arg.TagHash == Em3600Hash.MotionStateTag.JumpBStart)
                {
                    updateMoveDirection(commandID, 200.0f); //Anim動いてるから注意
                }
                // Curve motion runs only while IsCommonLerp is set; otherwise only the start-state
                // direction update and the end-state checks apply.
                if (MyStatus.IsCommonLerp)
                {
                    // On the first frame the ground is not found, position adjustment is switched
                    // off and falling on.
                    if (!IsFallUse && !MyAction.movementController.IsFoundGround)
                    {
                        IsFallUse = true;
                        MyAction.movementController.IsAdjust = false;
                        MyAction.movementController.IsFall = true;             
                    }

                    bool isComplete = false;
                    var pos = HermiteCurve.updateCurvePos(ref isComplete);
                    // The curve position is written straight to the transform rather than added to
                    // it.
                    Owner.Transform.Position = pos;
                    CurrentDist = MathEx.distance(MyAction.currentJumpPoint.targetPos,Owner.Transform.Position);
                    // The blend rises as the body nears the point: TargetDist 10 and CurrentDist 4
                    // give 1 - 0.4 = 0.6. Because each frame lerps from the already-blended
                    // rotation, the turn closes faster than the rate alone suggests.
                    var rate = MathEx.clamp01(1 - CurrentDist/TargetDist);
                    Owner.Transform.Rotation = via.quaternion.lerp(Owner.Transform.Rotation, MyAction.currentJumpPoint.targetRot, rate);


                    //Fall使い終わったら
                    if ((IsFallUse && !MyAction.movementController.IsFall)
                        || isComplete)
                    {
                        // Runs when the movement controller has cleared IsFall after this action
                        // set it, or when the curve time is up. Rotation snaps to the target,
                        // adjustment is re-enabled, bEnd is raised and the root up axis becomes
                        // the target's up axis.
                        Owner.Transform.Rotation = MyAction.currentJumpPoint.targetRot;
                        MyAction.movementController.IsAdjust = true;
                        MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, true);
                        MyAction.movementController.setRootAxisY(MyAction.currentJumpPoint.targetAxisY);
                    }
                }

                if (arg.TagHash == Em3600Hash.MotionStateTag.JumpSEnd ||
                arg.TagHash == Em3600Hash.MotionStateTag.JumpMEnd ||
                arg.TagHash == Em3600Hash.MotionStateTag.JumpBEnd)
                {
                    // Any of the three end states closes the action when layer 0's motion ends,
                    // since automatic ending is off.
                    if (MotionMgr.isMotionEnd(0))
                        isActionEnd = true;
                }

            };
        }
    }
}
