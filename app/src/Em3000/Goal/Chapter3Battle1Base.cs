/*
 * Builds and runs the main battle behaviour. Activation registers Follow as the basic goal and a
 * series of interrupt goals, each gated by its own evaluator list, and arms an anger timer from
 * the context's anger parameters. Each processing step first sends a fail event on the enemy's
 * death, the player's death or a cut leg. Otherwise it raises the anger rate when the timer and
 * elapsed-time conditions hold, and restarts the timer whenever the enemy attacks or grapples. All
 * distance thresholds come from the chapter3Battle1 section of the battle directive.
 */
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3000.Evaluator;
using app.Collision;
using via;
using via.effect;
using via.gui;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1Base : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            // One AITarget, built from the context's current target, is shared by every Front,
            // Back, InRange and OutRange evaluator below, so they all measure against the same
            // object.
            AITarget target = new AITarget
            {
                TargetObj = this.Context.Target
            };
            // The timer is only set when anger parameters exist; it counts in Up mode toward
            // NotAttackPerSec.
            if (this.Context.AngerParam != null)
            {
                this._TimerAnger.set(this.Context.AngerParam.NotAttackPerSec, false, TinyTimer.Mode.Up);
            }
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            SubGoalUpdater.addBasicGoal(new Follow());
            GrappleFromAttack grappleFromAttack = new GrappleFromAttack();
            grappleFromAttack.evaluation.addEvaluator(new IsHitAttackToGrapple());
            // Interrupt goals are added in this order: grapple, combo, turn attack, rest, idle,
            // and then the three distance tiers.
            SubGoalUpdater.addInterruptGoal(grappleFromAttack);
            Combo combo = new Combo();
            combo.evaluation.addEvaluator(new IsWalk());
            combo.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            combo.evaluation.addEvaluator(new IsDead
            {
                IsInverse = true
            });
            combo.evaluation.addEvaluator(new IsCombo());
            SubGoalUpdater.addInterruptGoal(combo);
            TurnAttack turnAttack = new TurnAttack();
            // TurnAttack pairs Back(target, 180) with IsAttackEnd, while Rest and IdleBattle below
            // pair Front(target, 180) with it.
            turnAttack.evaluation.addEvaluator(new Back(target, 180f));
            turnAttack.evaluation.addEvaluator(new IsWalk());
            turnAttack.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            turnAttack.evaluation.addEvaluator(new IsAttackEnd());
            SubGoalUpdater.addInterruptGoal(turnAttack);
            Rest rest = new Rest();
            rest.evaluation.addEvaluator(new Front(target, 180f));
            rest.evaluation.addEvaluator(new IsWalk());
            rest.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            rest.evaluation.addEvaluator(new IsCombo
            {
                IsInverse = true
            });
            rest.evaluation.addEvaluator(new IsAttackEnd());
            rest.evaluation.addEvaluator(new IsRestDelayEnd());
            SubGoalUpdater.addInterruptGoal(rest);
            IdleBattle idleBattle = new IdleBattle();
            idleBattle.evaluation.addEvaluator(new Front(target, 180f));
            idleBattle.evaluation.addEvaluator(new InRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceZero, true));
            idleBattle.evaluation.addEvaluator(new IsWalk());
            idleBattle.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            idleBattle.evaluation.addEvaluator(new IsDead
            {
                IsInverse = true
            });
            idleBattle.evaluation.addEvaluator(new IsCombo
            {
                IsInverse = true
            });
            idleBattle.evaluation.addEvaluator(new IsAttackEnd());
            SubGoalUpdater.addInterruptGoal(idleBattle);
            // The three action tiers share one pattern: each InRange uses the tier's own distance,
            // and each OutRange uses the previous tier's distance. With DistanceZero 2,
            // DistanceShort 5 and DistanceMid 10, the thresholds are (2), (5, 2) and (10, 5). All
            // three carry IsAttackEnd flagged IsInverse.
            ActionZero actionZero = new ActionZero();
            actionZero.evaluation.addEvaluator(new InRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceZero, true));
            actionZero.evaluation.addEvaluator(new IsWalkStepIn());
            actionZero.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            actionZero.evaluation.addEvaluator(new IsHitAttackToGrapple
            {
                IsInverse = true
            });
            actionZero.evaluation.addEvaluator(new IsObstacle());
            actionZero.evaluation.addEvaluator(new IsAttackEnd
            {
                IsInverse = true
            });
            SubGoalUpdater.addInterruptGoal(actionZero);
            ActionShort actionShort = new ActionShort();
            // The short and mid tiers also require Front within 90 degrees; the zero tier has no
            // facing check.
            actionShort.evaluation.addEvaluator(new Front(target, 90f));
            actionShort.evaluation.addEvaluator(new InRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceShort, true));
            actionShort.evaluation.addEvaluator(new OutRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceZero, true));
            actionShort.evaluation.addEvaluator(new IsWalkStepIn());
            actionShort.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            actionShort.evaluation.addEvaluator(new IsHitAttackToGrapple
            {
                IsInverse = true
            });
            actionShort.evaluation.addEvaluator(new IsObstacle());
            actionShort.evaluation.addEvaluator(new IsAttackEnd
            {
                IsInverse = true
            });
            SubGoalUpdater.addInterruptGoal(actionShort);
            ActionMid actionMid = new ActionMid();
            actionMid.evaluation.addEvaluator(new Front(target, 90f));
            actionMid.evaluation.addEvaluator(new InRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceMid, true));
            actionMid.evaluation.addEvaluator(new OutRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceShort, true));
            actionMid.evaluation.addEvaluator(new IsTargetFront());
            actionMid.evaluation.addEvaluator(new IsWalk());
            actionMid.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            actionMid.evaluation.addEvaluator(new IsHitAttackToGrapple
            {
                IsInverse = true
            });
            actionMid.evaluation.addEvaluator(new IsNearFrontKnockable
            {
                IsInverse = true
            });
            actionMid.evaluation.addEvaluator(new IsAttackEnd
            {
                IsInverse = true
            });
            SubGoalUpdater.addInterruptGoal(actionMid);
        }

        protected override bool processOwn()
        {
            // Death of either side or a cut leg ends the step with a fail event. IsCutLeg is also
            // what Chapter3Battle1CutLeg's precondition checks.
            if (this.MyStatus.IsDead || this.MyAction.isPLDead())
            {
                this.sendFailEvent();
                return true;
            }
            if (this.MyAction.IsCutLeg)
            {
                this.sendFailEvent();
                return true;
            }
            // Anger grows only when the timer check passes, MyThink has anger parameters and the
            // accumulated elapsed time has reached ConditionTotalTime. For example, with NotAttack
            // 5 and AngerRate 20, one trigger makes the rate 25.
            if (this._TimerAnger.checkUpdate(true) && this.MyThink.AngerParam != null && this.MyAction.TotalElapsedForAnger >= this.MyThink.AngerParam.ConditionTotalTime)
            {
                this.MyStatus.AngerRate += this.Context.AngerParam.NotAttack;
            }
            // Attacking or grappling restarts the timer, so anger only builds over stretches with
            // neither.
            if (this.MyStatus.IsAttack || this.MyStatus.IsGrapple)
            {
                this._TimerAnger.reset();
            }
            return true;
        }

        /// <summary>
        /// Created with the goal, but only configured in activateOwn.
        /// </summary>
        private TinyTimer _TimerAnger = new TinyTimer();
    }
}
