/*
 * Takes the Em3600 up onto a wall. start reads the target wall's normal and the next vertical-edge
 * node position, and aims a first rotation at facing into the wall. While ground is found, each
 * Run frame eases the body toward the node along its Y axis. Run slerps toward the first rotation,
 * then, after that phase, turns toward the next segment of the navigation portal path as WallDown
 * does. end sets the root Y axis to the wall normal on a normal finish, clears IsLarp and sets
 * four-leg stance.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;
    using app.Collision;
    using app.AI;
    using via;

    public class WallUp : Base
    {
        public override int ID => 27;
        public override uint commandID => Em3600CommandID.WallUp;
        /// <summary>
        /// Code 16 may interrupt at any time, as in WallDown.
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
                TagHash = Em3600ActionTag.WallUp,
                CommandID = commandID,
            };
            return requestAction();
        }

        /// <summary>
        /// Normal of the wall being climbed, read in start. It is used both for the facing target
        /// and as the new root Y axis.
        /// </summary>
        vec3 WallNormal;
        /// <summary>
        /// start reads this from nextNode.Pos, so a next node is required whenever WallUp starts.
        /// </summary>
        vec3 NextNodePos;
        /// <summary>
        /// Gives t of about 0.17 per frame at 1/60 s frames for the first slerp.
        /// </summary>
        static readonly float LerpSpeed = 10.0f;
        /// <summary>
        /// Gives t of about 0.05 per frame at 1/60 s frames for the second lerp.
        /// </summary>
        static readonly float SecondLerpSpeed = 3.0f;
        Quaternion TargetRot;
        Quaternion SecondTargetRot;
        bool IsLarp;
        bool IsSecondRot;
        vec3 TargetDir;
        float StartNormalizeTime;
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            WallNormal = MyThink.currentMotherWallInfo.currentTargetWallUpNormal;
            IsLarp = true;
            IsSecondRot = false;
            // The arc from forward Z to the negated normal turns the body to face into the wall
            // rather than away from it.
            TargetRot = Owner.Transform.Rotation * quaternion.makeRotationArc(Owner.Transform.AxisZ, -WallNormal);
            NextNodePos = MyThink.currentVerticalEdgeNodes.nextNode.Pos;
        }

        public override void end()
        {
            // Only a finished motion changes the root axis. If the action is replaced before its
            // end, the old axis stays.
            if (isActionEnd)
            {
                MyAction.movementController.setRootAxisY(WallNormal);
            }
            base.end();
            IsLarp = false;
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.WallUp);
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                //高さ起点に調整
                if(MyAction.movementController.IsFoundGround)
                {
                    // The offset to the node is combined with AxisY and scaled by frame time, so
                    // each step shrinks as the body nears the node.
                    var marginUp = (NextNodePos - Owner.Transform.Position) * Owner.Transform.AxisY;
                    Owner.Transform.Position += marginUp * Application.ElapsedSecond;
                }
                //角度起点に調整(Larp = false)
                if(IsLarp && MyStatus.IsCommonLerp)
                {
                    var t = MathEx.clamp01(LerpSpeed * Application.ElapsedSecond);
                    Owner.Transform.Rotation = quaternion.slerp(Owner.Transform.Rotation, TargetRot, t);
                }
                else if(!IsLarp && MyStatus.IsCommonLerp)
                {
                    var info = MyThink.navigation.currentPotalPosInfo;
                    // Same nearest-portal-point search as in WallDown. It runs once, because
                    // IsSecondRot is set afterwards.
                    if (info.valid && !IsSecondRot)
                    {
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
                            minIndex == info.potalPosList.Count - 1 ?
                            minPos - Owner.Transform.Position :
                            info.potalPosList[minIndex + 1] - minPos;
                        MathEx.normalize(TargetDir);
                        // Example: with three points and the middle one nearest, the direction is
                        // the third point minus the second. With the last one nearest, it is that
                        // point minus the body position.
                        SecondTargetRot = Owner.Transform.Rotation * quaternion.makeRotationArc(Owner.Transform.AxisZ, TargetDir);
                        StartNormalizeTime = MotionMgr.getMotionNormalizedTime();
                        IsSecondRot = true;
                    }
                    if (IsSecondRot)
                    {
                        var t = MathEx.clamp01(SecondLerpSpeed * Application.ElapsedSecond);
                        // Keeps easing toward the path direction every frame until the action
                        // ends.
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
