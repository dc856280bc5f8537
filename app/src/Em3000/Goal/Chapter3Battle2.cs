/*
 * Builds the second chapter 3 battle as two layers of goals. Chapter3Battle2 picks FinishMove when
 * IsFinishMove holds, and otherwise runs Chapter3Battle2Base, gated on this enemy and the player
 * not being dead. The base goal follows the target by default and registers interrupt goals:
 * leave, get out, thrown, get down, grapple, combo, turn, rest, idle and three ranged actions.
 * Each interrupt is gated by its own evaluator list, rebuilt on every activation. Its process step
 * fails on either death and raises AngerRate after stretches without an attack or grapple.
 */
using app.AI;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
    public class Chapter3Battle2 : Base
    {
        public enum Message
        {
            Non,
            AppearEnd,

            Battle1,
            Battle2,
            Battle3,
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // FinishMove is added before the battle goal, and the battle goal carries IsFinishMove
            // with IsInverse set, so the two are split on that one evaluator.
            var finish = new FinishMove();
            finish.evaluation.addEvaluator(new IsFinishMove());
            SubGoalUpdater.addBasicGoal(finish);

            var battle = new Chapter3Battle2Base();
            battle.evaluation.addEvaluator(new IsFinishMove() { IsInverse = true });
            battle.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            battle.evaluation.addEvaluator(new IsPLDead() { IsInverse = true });
            SubGoalUpdater.addBasicGoal(battle);
        }

        protected override bool processOwn()
        {
            return true;
        }
    }

    public class Chapter3Battle2Base : app.Em3000.Goal.Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            // One AITarget wrapping Context.Target is shared by every direction and range
            // evaluator below.
            var target_str = new AITarget() { TargetObj = Context.Target };

            // The anger timer is started only when Context.AngerParam exists; otherwise it is left
            // unset.
            if (Context.AngerParam != null)
            {
                _TimerAnger.set(Context.AngerParam.NotAttackPerSec, false, TinyTimer.Mode.Up);
            }

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            SubGoalUpdater.addBasicGoal(new Follow());

            // Leave is offered when the player is in a safe zone, with IsRestOrder held inverted.
            var leave = new Leave();
            leave.evaluation.addEvaluator(new IsPLSafeZone());
            leave.evaluation.addEvaluator(new IsRestOrder() { IsInverse = true });

            SubGoalUpdater.addInterruptGoal(leave);

            // GetOut and Thrown share every evaluator except IsTargetFront, which Thrown holds
            // with IsInverse set, so that one check decides between them.
            var getout = new GetOut();
            getout.evaluation.addEvaluator(
                new AI.CommonEvaluator.Front(target_str, 180f));
            getout.evaluation.addEvaluator(new IsTargetFront());
            getout.evaluation.addEvaluator(new IsInPlayerExistArea());
            getout.evaluation.addEvaluator(new IsWalk());
            getout.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            getout.evaluation.addEvaluator(new IsObstacle());
            getout.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });

            SubGoalUpdater.addInterruptGoal(getout);

            var thrown = new Thrown();
            thrown.evaluation.addEvaluator(
                new AI.CommonEvaluator.Front(target_str, 180f));
            thrown.evaluation.addEvaluator(new IsTargetFront() { IsInverse = true });
            thrown.evaluation.addEvaluator(new IsInPlayerExistArea());
            thrown.evaluation.addEvaluator(new IsWalk());
            thrown.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            thrown.evaluation.addEvaluator(new IsObstacle());
            thrown.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });

            SubGoalUpdater.addInterruptGoal(thrown);

            // GetDown needs a nearby up/down link inside the enemy area, with IsDamage and
            // IsGetDown both inverted.
            var getdown = new GetDown();
            getdown.evaluation.addEvaluator(new IsNearLinkUpDown());
            getdown.evaluation.addEvaluator(new IsInEnemyExistArea());
            getdown.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            getdown.evaluation.addEvaluator(new IsGetDown() { IsInverse = true });

            SubGoalUpdater.addInterruptGoal(getdown);
            // Grapple depends only on IsHitAttackToGrapple; the three ranged actions carry that
            // evaluator with IsInverse set, which keeps them apart from this goal.
            var grapple = new GrappleFromAttack();
            grapple.evaluation.addEvaluator(new IsHitAttackToGrapple());
            
            SubGoalUpdater.addInterruptGoal(grapple);
            // Combo requires IsCombo, while Rest and IdleBattle hold IsCombo inverted.
            var combo = new Combo();
            combo.evaluation.addEvaluator(new IsWalk());
            combo.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            combo.evaluation.addEvaluator(new IsCombo());
            SubGoalUpdater.addInterruptGoal(combo);

            // TurnAttack uses a Back check at the same 180 angle as the front-facing goals, and
            // requires IsAttackEnd.
            var turn = new TurnAttack();
            turn.evaluation.addEvaluator(
                new AI.CommonEvaluator.Back(target_str, 180f));
            turn.evaluation.addEvaluator(new IsWalk());
            turn.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            turn.evaluation.addEvaluator(new IsAttackEnd());

            SubGoalUpdater.addInterruptGoal(turn);

            // Rest differs from IdleBattle in needing IsRestDelayEnd instead of the DistanceZero
            // range and IsDead inverted.
            var rest = new Rest();
            rest.evaluation.addEvaluator(
                new AI.CommonEvaluator.Front(target_str, 180f));
            rest.evaluation.addEvaluator(new IsWalk());
            rest.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            rest.evaluation.addEvaluator(new IsCombo() { IsInverse = true });
            rest.evaluation.addEvaluator(new IsAttackEnd());
            rest.evaluation.addEvaluator(new IsRestDelayEnd());

            SubGoalUpdater.addInterruptGoal(rest);

            var idle = new IdleBattle();
            idle.evaluation.addEvaluator(
                new AI.CommonEvaluator.Front(target_str, 180f));
            idle.evaluation.addEvaluator(
                new AI.CommonEvaluator.InRange(
                    target_str,
                    MyThink.BattleDirective.chapter3Battle2.DistanceZero, true));
            idle.evaluation.addEvaluator(new IsWalk());
            idle.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            idle.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            idle.evaluation.addEvaluator(
                new IsCombo() { IsInverse = true });
            idle.evaluation.addEvaluator(new IsAttackEnd());

            SubGoalUpdater.addInterruptGoal(idle);

            // The three actions form distance bands from the directive. ActionZero is inside
            // DistanceZero, ActionShort inside DistanceShort but outside DistanceZero, and
            // ActionMid inside DistanceMid but outside DistanceShort. With DistanceZero 1,
            // DistanceShort 3 and DistanceMid 6, a target at 2 falls only in ActionShort's band
            // and one at 4 only in ActionMid's.
            var action0 = new ActionZero();
            action0.evaluation.addEvaluator(
                new AI.CommonEvaluator.InRange(
                    target_str,
                    MyThink.BattleDirective.chapter3Battle2.DistanceZero, true));
            action0.evaluation.addEvaluator(new IsWalkStepIn());
            action0.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            action0.evaluation.addEvaluator(new IsHitAttackToGrapple() { IsInverse = true });
            action0.evaluation.addEvaluator(new IsObstacle());
            action0.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });

            SubGoalUpdater.addInterruptGoal(action0);

            var action1 = new ActionShort();
            // ActionShort and ActionMid narrow the front check to 90, where the other goals use
            // 180.
            action1.evaluation.addEvaluator(
                new AI.CommonEvaluator.Front(target_str, 90f));
            action1.evaluation.addEvaluator(
                new AI.CommonEvaluator.InRange(
                    target_str,
                    MyThink.BattleDirective.chapter3Battle2.DistanceShort, true));
            action1.evaluation.addEvaluator(
                new AI.CommonEvaluator.OutRange(
                    target_str,
                    MyThink.BattleDirective.chapter3Battle2.DistanceZero, true));
            action1.evaluation.addEvaluator(new IsWalkStepIn());
            action1.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            action1.evaluation.addEvaluator(new IsHitAttackToGrapple() { IsInverse = true });
            action1.evaluation.addEvaluator(new IsObstacle());
            action1.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });

            SubGoalUpdater.addInterruptGoal(action1);

            var action2 = new ActionMid();
            action2.evaluation.addEvaluator(
                new AI.CommonEvaluator.Front(target_str, 90f));
            action2.evaluation.addEvaluator(
                new AI.CommonEvaluator.InRange(
                    target_str,
                    MyThink.BattleDirective.chapter3Battle2.DistanceMid, true));
            action2.evaluation.addEvaluator(
                new AI.CommonEvaluator.OutRange(
                    target_str,
                    MyThink.BattleDirective.chapter3Battle2.DistanceShort, true));
            action2.evaluation.addEvaluator(new IsTargetFront());
            action2.evaluation.addEvaluator(new IsWalk());
            action2.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            action2.evaluation.addEvaluator(new IsHitAttackToGrapple() { IsInverse = true });
            // ActionMid also requires IsNearFrontKnockable with IsInverse set.
            action2.evaluation.addEvaluator(new IsNearFrontKnockable() { IsInverse = true });
            action2.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });

            SubGoalUpdater.addInterruptGoal(action2);
        }

        protected override bool processOwn()
        {
            // Death is checked before the anger update, so a step that fails never adds anger.
            if (MyStatus.IsDead || MyAction.isPLDead())
            {
                sendFailEvent();
                return true;
            }

            // The timer was started with NotAttackPerSec. Each time it fires, AngerRate grows by
            // NotAttack once TotalElapsedForAnger has reached ConditionTotalTime. For example,
            // with NotAttack 5, two firings past that threshold raise AngerRate by 10.
            if (_TimerAnger.checkUpdate(true))
            {
                if (MyThink.AngerParam != null
                    && MyAction.TotalElapsedForAnger >= MyThink.AngerParam.ConditionTotalTime)
                {
                    MyStatus.AngerRate += Context.AngerParam.NotAttack;
                }
            }
            // Attacking or grappling resets the timer, so it fires only after an unbroken stretch
            // with neither.
            if (MyStatus.IsAttack || MyStatus.IsGrapple)
            {
                _TimerAnger.reset();
            }
            return true;
        }
        TinyTimer _TimerAnger = new TinyTimer();

    }


}
