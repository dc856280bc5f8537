/*
 * Drives one follower bug each frame according to its current state, and holds the per-bug orbit
 * data that the swarm code randomizes. update dispatches on the bug component's state. Normal and
 * Return recompute an orbit point around the parent and then move. Damage, Guard, Born, Gather and
 * Attack set targets or speeds, then switch the bug back to Normal or Return once they finish.
 * lateUpdate copies joint local matrices from a given object onto the bug, so bugs handed a copy
 * source share its animated pose.
 */
using via;

namespace app
{
    public partial class Em5570Think : EnemyThinkBase
    {
        public class FollowInfo
        {
            /// <summary>
            /// Orbit radius now in use, eased toward TargetDist on each recompute.
            /// </summary>
            public float CurrentDist;

            public float TargetDist;

            /// <summary>
            /// YAngleRad and XAngleRad feed MathEx.makeOrthogonalCoord. Only XAngleRad changes over
            /// time: it advances by Speed per second and is wrapped by MathEx.normalizeRad.
            /// </summary>
            public float YAngleRad;

            public float XAngleRad;

            public float Speed;

            public vec3 FollowPos;

            public Em5570FollowBug BugComp;

            /// <summary>
            /// Fixed random offset added to the parent position, so each bug orbits a slightly
            /// different centre.
            /// </summary>
            public vec3 CenterOffsetPos;

            /// <summary>
            /// Random offset set by GroupParam.attack and added to the head aim point in
            /// processAttack.
            /// </summary>
            public vec3 AttackOffset;

            /// <summary>
            /// Frame counter taken modulo SplitFollowPosUpdateNum; the orbit point is recomputed
            /// only on calls where it is 0.
            /// </summary>
            public int UpdateCnt;

            /// <summary>
            /// Times the 0.5-second Guard phase.
            /// </summary>
            private TinyTimer Timer = new TinyTimer();

            public void update(Em5570Think parent)
            {
                // A state with no case here leaves the bug untouched for the frame.
                switch (BugComp.MyState)
                {
                    case Em5570FollowBug.State.Normal:
                        processNormal(parent);
                        break;
                    case Em5570FollowBug.State.Return:
                        processReturn(parent);
                        break;
                    case Em5570FollowBug.State.Damage:
                        processDamage(parent);
                        break;
                    case Em5570FollowBug.State.Guard:
                        processGurad(parent);
                        break;
                    case Em5570FollowBug.State.Dead:
                        processDead(parent);
                        break;
                    case Em5570FollowBug.State.Attack:
                        processAttack(parent);
                        break;
                    case Em5570FollowBug.State.Born:
                        processBorn(parent);
                        break;
                    case Em5570FollowBug.State.Gather:
                        processGather(parent);
                        break;
                }
            }

            public void lateUpdate(GameObject copyTarget)
            {
                BugComp.GameObject.Transform.copyJointsLocalMatrix(copyTarget.Transform);
            }

            private void updateFollowPos(Em5570Think parent)
            {
                // Runs on every call, unlike the block below, so a raised FollowSpeed (3 after
                // Damage or Guard) decays toward 1.5. At 60 fps the blend factor is 2/60 per
                // frame.
                BugComp.FollowSpeed = math.lerp(BugComp.FollowSpeed, 1.5f, MathEx.clamp01(2f * Application.ElapsedSecond));
                // Example: with SplitFollowPosUpdateNum 3, a bug whose counter starts at 1
                // recomputes on its third call and then every third call. Each recompute advances
                // the angle by one frame's Speed × ElapsedSecond.
                if (UpdateCnt == 0)
                {
                    float distDiff = math.abs(CurrentDist - TargetDist);
                    // Once the radius is within 0.05 of its goal, a new goal is drawn from the
                    // parent's range, so the bug keeps drifting in and out.
                    if (distDiff < 0.05f)
                    {
                        TargetDist = parent.getRandomDist();
                    }

                    float nextXAngleRad = XAngleRad + Speed * Application.ElapsedSecond;
                    XAngleRad = MathEx.normalizeRad(nextXAngleRad);
                    // Closes 3 × ElapsedSecond of the remaining gap, for example 5% at 60 fps.
                    CurrentDist = math.lerp(CurrentDist, TargetDist, 3f * Application.ElapsedSecond);
                    vec3 myFollowPos = MathEx.makeOrthogonalCoord(CurrentDist, YAngleRad, XAngleRad) + parent.GameObject.Transform.Position + CenterOffsetPos;
                    FollowPos = myFollowPos;
                    BugComp.MyFollowPos = myFollowPos;
                    // Unit direction from the bug to its new point, handed to the component's
                    // movement.
                    BugComp.TargetDir = MathEx.normalize(myFollowPos - BugComp.GameObject.Transform.Position);
                }

                Em5570Directive currentDirective = parent.CurrentDirective;
                // SplitFollowPosUpdateNum is the modulus here, so it has to be above zero.
                UpdateCnt = (UpdateCnt + 1) % currentDirective.MyCommonParam.SplitFollowPosUpdateNum;
            }

            private void processNormal(Em5570Think parent)
            {
                updateFollowPos(parent);
                BugComp.FollowMoveNormal();
            }

            private void processReturn(Em5570Think parent)
            {
                updateFollowPos(parent);
                BugComp.FollowReturnMove();
            }

            private void processDamage(Em5570Think parent)
            {
                // One-shot reaction: push the radius out to 1–1.3, speed up, and return to Normal
                // on the same call. Later frames decay the speed through updateFollowPos.
                TargetDist = Util.getRandF(1f, 1.3f);
                BugComp.FollowSpeed = 3f;
                BugComp.MyState = Em5570FollowBug.State.Normal;
            }

            private void processGurad(Em5570Think parent)
            {
                BugComp.FollowSpeed = 3f;
                // Guard steers toward the hit point instead of the orbit point.
                BugComp.MyFollowPos = parent.damagePosition;
                BugComp.FollowMoveNormal();
                // Starts a 0.5-second count-up timer only when none is pending, so repeated Guard
                // frames do not restart it.
                if (!Timer.isSet || Timer.isOver)
                {
                    Timer.set(0.5f, false, TinyTimer.Mode.Up);
                }

                if (Timer.checkUpdate(false))
                {
                    BugComp.MyState = Em5570FollowBug.State.Normal;
                }
            }

            private void processDead(Em5570Think parent)
            {
                BugComp.DeadMove();
            }

            private void processAttack(Em5570Think parent)
            {
                GameObject target = parent.Target;
                // Leaves Attack for Return as soon as the target is gone or the status no longer
                // reports IsAttackHit.
                if (target == null || !parent.myStatus.IsAttackHit)
                {
                    BugComp.MyState = Em5570FollowBug.State.Return;
                    return;
                }

                vec3 position = target.Transform.getJointByHash(HumanJoint.Hash.Head).Position;
                // Aim point: the head joint lowered by 0.05, moved 0.2 along the target's AxisZ,
                // plus this bug's random AttackOffset.
                BugComp.MyFollowPos = position + new vec3(0f, -0.05f, 0f) + target.Transform.AxisZ * 0.2f + AttackOffset;
                vec3 original = MathEx.normalize(position - BugComp.GameObject.Transform.Position);
                // Zeroing y limits the facing rotation to a turn about the vertical axis.
                original.y = 0f;
                mat4 ret = MathEx.makeMatrixZY(original, vec3.AxisY, default(vec3));
                BugComp.MyFollowRot = MathEx.getRotation(ret);
                BugComp.AttackMove();
            }

            private void processBorn(Em5570Think parent)
            {
                // Born pulls the bug to the parent's own position, not to an orbit point. The bug
                // becomes Normal within 0.3 units (squared distance below 0.09) and still moves on
                // that frame.
                FollowPos = parent.GameObject.Transform.Position;
                BugComp.MyFollowPos = FollowPos;
                float distSq = MathEx.distanceSq(FollowPos, BugComp.GameObject.Transform.Position);
                if (distSq < MathEx.sq(0.3f))
                {
                    BugComp.MyState = Em5570FollowBug.State.Normal;
                }

                BugComp.FollowMoveNormal();
            }

            private void processGather(Em5570Think parent)
            {
                // Stays in Gather until FollowCurveMove returns true.
                if (BugComp.FollowCurveMove())
                {
                    BugComp.MyState = Em5570FollowBug.State.Normal;
                }
            }
        }
    }
}
