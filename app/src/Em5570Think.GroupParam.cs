/*
 * Applies commands to one batch of follower bugs that share a parent think. update and lateUpdate
 * are called from outside and forward each frame to every FollowInfo; lateUpdate copies the pose
 * only when CopyTransformObj is set. The other methods change bug states in bulk. Most of them
 * skip bugs whose object is not drawn or that are already Dead, so later commands do not revive
 * hidden or dead bugs.
 */
using System.Collections.Generic;
using via;

namespace app
{
    public partial class Em5570Think : EnemyThinkBase
    {
        public class GroupParam
        {
            /// <summary>
            /// Bugs in this batch, filled by Em5570Think through createFollowList.
            /// </summary>
            public List<FollowInfo> FollowList = new List<FollowInfo>();

            public Em5570Think ParentThink;

            /// <summary>
            /// Object whose joint pose the bugs copy in lateUpdate; null means no copying.
            /// </summary>
            public GameObject CopyTransformObj;

            public void update()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    followBug.update(ParentThink);
                }
            }

            public void lateUpdate()
            {
                if (CopyTransformObj != null)
                {
                    foreach (FollowInfo followBug in FollowList)
                    {
                        followBug.lateUpdate(CopyTransformObj);
                    }
                }
            }

            public void allNormal()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    // Born and Gather bugs are left alone so their entry movement can finish, and
                    // Dead bugs stay dead.
                    if (followBug.BugComp.GameObject.Draw && followBug.BugComp.MyState != Em5570FollowBug.State.Dead && followBug.BugComp.MyState != Em5570FollowBug.State.Born && followBug.BugComp.MyState != Em5570FollowBug.State.Gather)
                    {
                        followBug.BugComp.MyState = Em5570FollowBug.State.Normal;
                    }
                }
            }

            public void allDead()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    if (followBug.BugComp.GameObject.Draw && followBug.BugComp.MyState != Em5570FollowBug.State.Dead)
                    {
                        followBug.BugComp.MyState = Em5570FollowBug.State.Dead;
                    }
                }
            }

            /// <summary>
            /// Kills at most one bug: the first drawn one not yet Dead. Returns true if it killed
            /// one and false if none was left, so the caller can loop until its count is met or the
            /// batch is empty.
            /// </summary>
            public bool dead()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    if (followBug.BugComp.GameObject.Draw && followBug.BugComp.MyState != Em5570FollowBug.State.Dead)
                    {
                        followBug.BugComp.MyState = Em5570FollowBug.State.Dead;
                        return true;
                    }
                }

                return false;
            }

            public void allDamage()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    if (followBug.BugComp.GameObject.Draw && followBug.BugComp.MyState != Em5570FollowBug.State.Dead)
                    {
                        // Bugs within 0.5 units of the hit (squared distance below 0.25) guard at
                        // that point; bugs farther away get the short Damage push.
                        float damageDistSq = MathEx.distanceSq(ParentThink.damagePosition, followBug.BugComp.GameObject.Transform.Position);
                        if (damageDistSq < MathEx.sq(0.5f))
                        {
                            followBug.BugComp.MyState = Em5570FollowBug.State.Guard;
                        }
                        else
                        {
                            followBug.BugComp.MyState = Em5570FollowBug.State.Damage;
                        }
                    }
                }
            }

            /// <summary>
            /// Only the first bug found in Normal state attacks, and this check ignores Draw.
            /// Nothing happens when no bug is Normal.
            /// </summary>
            public void attack(GameObject target)
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    if (followBug.BugComp.MyState == Em5570FollowBug.State.Normal)
                    {
                        vec3 attackOffset = default(vec3);
                        // Random spread across the target: up to ±0.1 along its AxisX and ±0.05
                        // along its AxisY.
                        attackOffset = target.Transform.AxisX * Util.getRandF(-0.1f, 0.1f) + target.Transform.AxisY * Util.getRandF(-0.05f, 0.05f);
                        followBug.AttackOffset = attackOffset;
                        followBug.BugComp.MyState = Em5570FollowBug.State.Attack;
                        break;
                    }
                }
            }

            public void allBorn()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    if (followBug.BugComp.GameObject.Draw && followBug.BugComp.MyState != Em5570FollowBug.State.Dead)
                    {
                        // Bugs are placed on the parent and slowed to 0.5, and processBorn then
                        // holds them there until they settle.
                        followBug.BugComp.GameObject.Transform.Position = ParentThink.GameObject.Transform.Position;
                        followBug.BugComp.MyState = Em5570FollowBug.State.Born;
                        followBug.BugComp.FollowSpeed = 0.5f;
                    }
                }
            }

            public void allGather()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    if (followBug.BugComp.GameObject.Draw && followBug.BugComp.MyState != Em5570FollowBug.State.Dead)
                    {
                        // Angles are drawn in degrees and converted, so each covers a full turn.
                        float xAngleRad = math.deg2rad(Util.getRandF(0f, 360f));
                        float yAngleRad = math.deg2rad(Util.getRandF(0f, 360f));
                        // Start point 3 to 5 units from the parent, in a random direction.
                        vec3 position = MathEx.makeOrthogonalCoord(Util.getRandF(3f, 5f), yAngleRad, xAngleRad) + ParentThink.GameObject.Transform.Position;
                        followBug.BugComp.GameObject.Transform.Position = position;
                        followBug.BugComp.MyState = Em5570FollowBug.State.Gather;
                        // Random start and end velocities, each a unit vector scaled to 20, shape
                        // the Hermite curve from the start point back to the parent's position.
                        vec3 startVel = MathEx.normalize(new vec3(Util.getRandF(-1f, 1f), Util.getRandF(-1f, 1f), Util.getRandF(-1f, 1f))) * 20f;
                        vec3 endVel = MathEx.normalize(new vec3(Util.getRandF(-1f, 1f), Util.getRandF(-1f, 1f), Util.getRandF(-1f, 1f))) * 20f;
                        Em5570FollowBug.HermiteCurveParam curveParam = new Em5570FollowBug.HermiteCurveParam(position, ParentThink.GameObject.Transform.Position, startVel, endVel, Util.getRandF(1f, 4f));
                        followBug.BugComp.setHermiteCurveParam(curveParam);
                    }
                }
            }

            /// <summary>
            /// Deactivates every bug object in this batch; resume reactivates them.
            /// </summary>
            public void stop()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    Util.setActive(followBug.BugComp.GameObject, false);
                }
            }

            public void resume()
            {
                foreach (FollowInfo followBug in FollowList)
                {
                    Util.setActive(followBug.BugComp.GameObject, true);
                }
            }
        }
    }
}
