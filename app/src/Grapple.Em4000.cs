/*
 * Starts a grapple of an Em4000 enemy on its Target and cleans up when it ends. request clears the
 * damage and guard layers, drops any pending attack-to-grapple and pull-ahead, sets the same
 * safe-space parameters for every grapple type, and then requests the Mount, Slash or Bite grapple
 * by name. end resets the middle-bite stay timer and finishes the enemy as dead if its head is
 * lost.
 */
using System;
using via;
using via.motion;
namespace app
{
    namespace Em4000
    {
        namespace Action
        {
            public class Grapple : Base
            {
                public enum Type
                {
                    Bite,
                    Mount,
                    Slash,
                }
                public override int ID { get { return 16; } }
                public override int Category { get { return 4; } }
                /// <summary>
                /// No next action is permitted until the grapple marks itself ended.
                /// </summary>
                public override bool isPermitToNext(ActionCode next) { return isActionEnd; }
                public override bool request(ActionCode actionCode)
                {
                    
                    // mdd相性が悪いので
                    motion.changeMotionAppToEmpty(Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
                    motion.changeMotionAppToEmpty(Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);
                    
                    myActionController.clearAttackToGrapple();
                    myActionController.forgetPullAhead();
                    // Mount and Slash are matched explicitly. Any other Type value, Bite included,
                    // falls through to the Bite grapple.
                    if (actionCode.Type == (int)Type.Mount)
                    {
                        // These safe-space arguments are identical in all three branches; only the
                        // grapple name passed to requestGrapple differs.
                        myActionController.enemyGrapple.setupSafeSpaceParam(
                            GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
                            1.0f,
                            0.5f,
                            new via.vec3(0, 0, 3),
                            new via.vec3(0, 0, -1),
                            (float)(Math.PI),
                            GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                        // Sync start, linear interpolation and the enemy-to-player constraint are
                        // shared by all three requests, and the result of requestGrapple is what
                        // request returns.
                        return requestGrapple(Target, "Mount", EnemyGrappleBase.GrappleStartType.Sync, InterpolationMode.Linear, GrappleBase.ConstModeType.EnemyToPlayer, true);
                    }
                    if (actionCode.Type == (int)Type.Slash)
                    {
                        myActionController.enemyGrapple.setupSafeSpaceParam(
                            GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
                            1.0f,
                            0.5f,
                            new via.vec3(0, 0, 3),
                            new via.vec3(0, 0, -1),
                            (float)(Math.PI),
                            GrappleBase.SafeSpaceParam.BaseObjectType.Default);
                        return requestGrapple(Target, "Slash", EnemyGrappleBase.GrappleStartType.Sync, InterpolationMode.Linear, GrappleBase.ConstModeType.EnemyToPlayer, true);
                    }
                    else
                    {
                        myActionController.enemyGrapple.setupSafeSpaceParam(
                            GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
                            1.0f,
                            0.5f,
                            new via.vec3(0, 0, 3),
                            new via.vec3(0, 0, -1),
                            (float)(Math.PI),
                            GrappleBase.SafeSpaceParam.BaseObjectType.Default);
                        return requestGrapple(Target, "Bite", EnemyGrappleBase.GrappleStartType.Sync, InterpolationMode.Linear, GrappleBase.ConstModeType.EnemyToPlayer, true);
                    }
                }
                /// <summary>
                /// Base end runs first. finishDead is called only when the head is lost, after the
                /// timer reset, and pull-ahead is forgotten last in either case.
                /// </summary>
                public override void end()
                {
                    base.end();
                    myActionController.battleCondition.middleBiteRangeStayTimer = 0.0f;
                    if (myStatus.isLostHead)
                    {
                        myActionController.finishDead(true, true);
                    }
                    myActionController.forgetPullAhead();
                }
            }
        }
    }
}
