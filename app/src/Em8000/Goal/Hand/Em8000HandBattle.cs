/*
 * Hand-mode goal that sends the enemy to fetch its scissors, provided a corpse-bag action point
 * group manager exists. It picks random GetScissors start and target points from the AI world
 * blackboard. When a target is known, it walks to the start point, sets IsAppear on arrival, and
 * registers an Em8000ScissorsAppear interrupt goal. Without a target it calls the ChangeMode
 * routine directly, and processOwn fails the goal once BattleMode is no longer hand.
 */
namespace app.Em8000.Goal.Hand
{
    using app.AI;
    using app.Em8000.Goal.Scissors;
    using via;
    using System.Collections.Generic;

    public class Em8000HandBattle : Em8000HandBattleBase
    {
        public override bool precondition()
        {
            if (base.precondition() == false)
            {
                return false;
            }

            return MyAction.Em8000ActionStatus.ActionPointCorpsebagGroupManager != null;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // ハサミ取得の開始地点を探す
            List<GameObject> startList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList(obj =>
            {
                Em8000ActionStartPoint startPoint = obj.getComponent<Em8000ActionStartPoint>();
                if (startPoint == null)
                {
                    return false;
                }
                return startPoint.Type == Em8000ActionStartPoint.ActionType.GetScissors;
            });
            // An empty or null result gives a null start point; with three candidates, the random
            // call gets the range 0 to 2.
            GameObject objStart = (startList != null && startList.Count > 0) ? startList[Util.getRandI(0, startList.Count - 1)] : null;
            if (objStart == null)
            {
                via.debug.errorLine("[" + GetType().ToString() + "]objStart is not Found !!");
            }

            // ハサミ取得の目標地点を探す
            List<GameObject> targetList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList(obj =>
            {
                Em8000ActionTargetPoint targetPoint = obj.getComponent<Em8000ActionTargetPoint>();
                if (targetPoint == null)
                {
                    return false;
                }
                return targetPoint.Type == Em8000ActionTargetPoint.TargetType.GetScissors;
            });
            GameObject objTarget = (targetList != null && targetList.Count > 0) ? targetList[Util.getRandI(0, targetList.Count - 1)] : null;
            if (objTarget != null)
            {
                MyAction.Em8000ActionStatus.GetScissorsTarget = objTarget;
                // The target is stored on the shared action status as well as in this goal's
                // AITarget.
                AITarget.TargetObj = MyAction.Em8000ActionStatus.GetScissorsTarget;
            }
            else
            {
                via.debug.errorLine("[" + GetType().ToString() + "]objTarget is not Found !!");
            }

            // 優先度を「上から順に」に設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            // A null objTarget leaves GetScissorsTarget untouched, so a value stored by an earlier
            // activation also passes this check.
            if (MyAction.Em8000ActionStatus.GetScissorsTarget != null)
            {
                MyAction.IsWalkSlow = false;
                // Slow walking is cleared and anger is set to the configured maximum before the
                // run to the start point.
                MyAction.setAngerRate(MyThink.AngerParam.MaxLimit);

                //--------------- 内部ゴール「Em8000MoveToTarget」 ---------------
                Em8000MoveToTarget goMove = new Em8000MoveToTarget(objStart);
                goMove.SuccessHandler += () =>
                {
                    // IsAppear is set only on a successful arrival at the start point; a failed
                    // move leaves it unchanged.
                    MyAction.Em8000ActionStatus.IsAppear = true;
                };
                SubGoalUpdater.addBasicGoal(goMove);

                //--------------- 内部ゴール「Em8000ScissorsAppear」 ---------------
                Em8000ScissorsAppear scissorsAppear = new Em8000ScissorsAppear();
                SubGoalUpdater.addInterruptGoal(scissorsAppear);
                return;
            }

            // 目標がなければ直接ハサミモードへ切り替える
            via.debug.errorLine("[" + GetType().ToString() + "]Target is null !! : Directly Change To Scissors Mode !!");
            // This is the same routine the axe goal calls with 2u, here called with 3u. If it
            // switches BattleMode away from hand, processOwn fails the goal on its next update.
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ChangeMode, 3u);
        }

        protected override bool processOwn()
        {
            if (MyThink.BattleMode != Em3000Think.Mode.Em8000Hand)
            {
                sendFailEvent();
                return true;
            }

            return false;
        }
    }
}
