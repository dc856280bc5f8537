/*
 * Patrols between waypoint nodes chosen by the context's wander helper, moving to each node with a
 * pooled MoveToTarget sub goal. Activation starts the helper on a fixed map with random node
 * evaluation and a zone tied to the player. It then gives the sub goal an empty AITarget and the
 * helper's detect radius as its end distance. Each update watches the helper's next node and feeds
 * its position to the sub goal, and processing ends on a restart request or when no node remains.
 */
using System;
using app.AI;
using via;
using via.navigation.map;

namespace app.Em0000.Goal
{
    public class Wander : Base
    {
        public enum GoalId
        {
            MoveTo,
        }

        /// <summary>
        /// Last node seen from the helper; compared by reference, so each new node object counts as
        /// a change and increments MoveCount.
        /// </summary>
        NodeInfo CurrentNode;
        MoveToTarget MoveToGoal;
        int MoveCount;

        public Wander()
        {
            SubGoalPool.pull((int)GoalId.MoveTo, new MoveToTarget());
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            Context.wander.mapName = "TestWayPoint";
            Context.wander.evaluateType = AIWanderHelper.EvaluateType.Random;
            Context.wander.start(new AIWanderHelper.StartNodeParamInfo
            {
                ZoneParam = new AIWanderHelper.WanderZoneParam
                {
                    TargetObj = SingletonBehavior<ObjectManager>.Instance.getPlayer(),
                }
            });

            CurrentNode = Context.wander.nextNode;
            MoveCount = 0;

            MoveToGoal = SubGoalPool.clearFetch<MoveToTarget>();
            if (MoveToGoal != null)
            {
                MoveToGoal.aiTarget = new AITarget();
                MoveToGoal.startupWaitForNav = true;
                MoveToGoal.endDistance = Context.wander.agentDetectRadius;
                this.SubGoalUpdater.addBasicGoal(MoveToGoal);
            }

        }



        protected override bool processOwn()
        {
            base.processOwn();

            if (ReferenceEquals(CurrentNode, Context.wander.nextNode) == false)
            {
                CurrentNode = Context.wander.nextNode;
                MoveCount += 1;
            }
            if (Context.isWanderRestart)
            {
                // The flag is cleared before reActivate so that each request triggers exactly one
                // restart.
                Context.isWanderRestart = false;
                reActivate();
                return true;
            }
            if (CurrentNode == null)
            {
                return true;
            }

            // TargetPos is updated in place on the same AITarget instance the sub goal holds.
            MoveToGoal.aiTarget.TargetPos = CurrentNode.Pos;

            return false;
        }
    }
}
