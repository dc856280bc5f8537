/*
 * Takes the Em3600 down a vertical edge. start reads the next vertical-edge node and, if there is
 * one, aims a first rotation at facing along the node's normal. Each Run frame moves the body
 * along its local -Y axis at 3 units per second and first slerps toward that rotation. After that
 * phase, Run picks the nearest portal point on the navigation path, aims along the path's next
 * segment and lerps toward it. end sets the root Y axis to the node normal on a normal finish,
 * then sets four-leg stance.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;
    using app.Collision;
    using app.AI;
    using via;
    using via.navigation.map;

    public class WallDown : Base
    {
        public override int ID => 28;
        public override uint commandID => Em3600CommandID.WallDown;
        /// <summary>
        /// Code 16 may interrupt at any time. Every other code waits for the action to end.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if (next.No == 16)
            {
                return true;
            }
            return isActionEnd;
        }
        public override bool request(ActionCode actionCode)
        {
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.WallDown,
                CommandID = commandID,
            };
            return requestAction();
        }

        /// <summary>
        /// Next node of the current vertical edge, read in start. end uses its normal only when it
        /// was not null.
        /// </summary>
        NodeInfo WallInfo;
        /// <summary>
        /// Slerp rate of the first phase: at 1/60 s frames, t is 10/60, about 0.17, per frame.
        /// </summary>
        static readonly float LerpSpeed = 10.0f;
        /// <summary>
        /// Lerp rate of the second phase: about 0.05 per frame at 1/60 s frames.
        /// </summary>
        static readonly float SecondLerpSpeed = 3.0f;
        Quaternion TargetRot;
        /// <summary>
        /// True while the first rotation phase runs. start sets it, and Run clears it on the first
        /// frame IsCommonLerp is false.
        /// </summary>
        bool IsLarp;
        Quaternion SecondTargetRot;
        /// <summary>
        /// Set once the path direction has been chosen, so the nearest-point search runs once per
        /// action.
        /// </summary>
        bool IsSecondRot;
        vec3 TargetDir;
        vec3 WallNormal = vec3.Zero;
        vec3 NextNodePos = vec3.Zero;
        float StartNormalizeTime;
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            IsSecondRot = false;
            WallInfo = MyThink.currentVerticalEdgeNodes.nextNode;
            if(WallInfo != null)
            {
                IsLarp = true;
                // Applies, on top of the current rotation, the arc taking the forward Z axis onto
                // the wall normal, so the target faces along the normal.
                TargetRot = Owner.Transform.Rotation * quaternion.makeRotationArc(Owner.Transform.AxisZ, WallInfo.Normal);
            }
        }

        public override void end()
        {
            if (isActionEnd && WallInfo != null)
            {
                // The root axis is only updated when a next node was present at start.
                MyAction.movementController.setRootAxisY(WallInfo.Normal);
            }
            base.end();
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.WallDown);
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Moves along the negative local Y axis at 3 units per second, which is 0.05 units
                // per frame at 1/60 s frames.
                Owner.Transform.Position += -Owner.Transform.AxisY * 3 * Application.ElapsedSecond;
                // Switches phases: while IsLarp is true and lerp is on, the body slerps. The first
                // frame lerp is off falls through and clears IsLarp, and later frames with lerp on
                // take the path-facing branch.
                if(IsLarp && MyStatus.IsCommonLerp)
                {
                    var t = MathEx.clamp01(LerpSpeed * Application.ElapsedSecond);
                    Owner.Transform.Rotation = quaternion.slerp(Owner.Transform.Rotation, TargetRot, t);
                }
                else if (!IsLarp && MyStatus.IsCommonLerp)
                {
                    var info = MyThink.navigation.currentPotalPosInfo;
                    if (info.valid && !IsSecondRot)
                    {
                        // Linear search for the portal point nearest the body by squared distance.
                        // Point 0 is the first candidate, so the list needs at least one point
                        // whenever info is valid.
                        var minIndex = 0;
                        var minPos = info.potalPosList[0];
                        var minDistanceSq = MathEx.distanceSq(minPos, Owner.Transform.Position);
                        for (int i = 1; i < info.potalPosList.Count; i++)
                        {
                            var distanceSq = MathEx.distanceSq(info.potalPosList[i], Owner.Transform.Position);
                            if (distanceSq < minDistanceSq)
                            {
                                minIndex = i;
                                minPos = info.potalPosList[i];
                                minDistanceSq = distanceSq;
                            }
                        }
                        //終点の場合1つ前と同じでいいよね
                        TargetDir =
                            minIndex == info.potalPosList.Count -1 ?
                            minPos - Owner.Transform.Position :
                            info.potalPosList[minIndex+ 1] - minPos;
                        MathEx.normalize(TargetDir);
                        // Example: with points A, B, C and B nearest, the direction is C - B. With
                        // C nearest, as the last point, it is C minus the body position.
                        SecondTargetRot = Owner.Transform.Rotation * quaternion.makeRotationArc(Owner.Transform.AxisZ, TargetDir);
                        StartNormalizeTime = MotionMgr.getMotionNormalizedTime();
                        IsSecondRot = true;
                    }
                    if(IsSecondRot)
                    {
                        var t = MathEx.clamp01(SecondLerpSpeed * Application.ElapsedSecond);
                        // Eases toward the path direction with quaternion.lerp at the slower
                        // second rate, every frame until the action ends.
                        Owner.Transform.Rotation = quaternion.lerp(Owner.Transform.Rotation, SecondTargetRot, t);
                    }
                }
                else
                {
                    IsLarp = false;
                }
            };
        }
    }
}
