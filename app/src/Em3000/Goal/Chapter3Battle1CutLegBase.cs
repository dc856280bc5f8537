/*
 * Builds the battle loop for the cut-leg state when activated: it draws a message and arms its
 * delay, then registers Follow as the basic goal plus interrupt goals for grapple-after-hit, turn
 * attack, rest, idle and three cut-leg attacks picked by distance band and facing. Each frame,
 * processOwn watches for death, which fails the loop, and for IsCutLeg being cleared, which ends
 * it with success. Chapter3Battle1CutLeg creates this goal and attaches evaluators that keep it
 * from being chosen while either side is dead.
 */
using System;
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
    /// <summary>
    /// Battle loop for the cut-leg state: shows a message, then follows and interrupts much like
    /// the regular loop, with cut-leg attack variants.
    /// </summary>
    public class Chapter3Battle1CutLegBase : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            // All Front, Back and range evaluators below share this one AITarget, filled from
            // Context.Target once at activation.
            AITarget target = new AITarget
            {
                TargetObj = this.Context.Target
            };
            this.MessageID = MsgID.c32_em3050_0206;
            DrawMessageParam param = new DrawMessageParam(base.Context.GameObject, null);
            // Assigning the new handle overwrites MyAction.MessageHandle, so any handle stored
            // there before is no longer held there.
            this.MyAction.MessageHandle = MessageSystem.Instance.drawMessage(this.MessageID, param, true);
            // The delay is reset and its timer marked unfinished so the delayed message starts
            // fresh each activation.
            this.MyAction.MessageDelay = this.MyThink.BattleDirective.chapter3Battle1.MessageDelay;
            this.MyAction.IsMessageDelayTimerSetEnd = false;
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            SubGoalUpdater.addBasicGoal(new Follow());
            // The regular loop has a Combo interrupt here; the cut-leg loop does not, so
            // grapple-after-hit is followed directly by the turn attack.
            GrappleFromAttack grappleFromAttack = new GrappleFromAttack();
            grappleFromAttack.evaluation.addEvaluator(new IsHitAttackToGrapple());
            SubGoalUpdater.addInterruptGoal(grappleFromAttack);
            TurnAttack turnAttack = new TurnAttack();
            turnAttack.evaluation.addEvaluator(new Back(target, 180f));
            turnAttack.evaluation.addEvaluator(new IsWalk());
            turnAttack.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            turnAttack.evaluation.addEvaluator(new IsAttackEnd());
            SubGoalUpdater.addInterruptGoal(turnAttack);
            // Rest has no inverse IsCombo check here, unlike the regular loop, so it can qualify
            // in either combo state.
            Rest rest = new Rest();
            rest.evaluation.addEvaluator(new Front(target, 180f));
            rest.evaluation.addEvaluator(new IsWalk());
            rest.evaluation.addEvaluator(new IsDamage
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
            Chapter3Battle1CutLegZero chapter3Battle1CutLegZero = new Chapter3Battle1CutLegZero();
            // The zero cut-leg attack needs the target inside zero distance and not in front, the
            // opposite of the short and mid variants.
            chapter3Battle1CutLegZero.evaluation.addEvaluator(new InRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceZero, true));
            chapter3Battle1CutLegZero.evaluation.addEvaluator(new IsTargetFront
            {
                IsInverse = true
            });
            chapter3Battle1CutLegZero.evaluation.addEvaluator(new IsWalkStepIn());
            chapter3Battle1CutLegZero.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            chapter3Battle1CutLegZero.evaluation.addEvaluator(new IsHitAttackToGrapple
            {
                IsInverse = true
            });
            chapter3Battle1CutLegZero.evaluation.addEvaluator(new IsObstacle());
            chapter3Battle1CutLegZero.evaluation.addEvaluator(new IsAttackEnd
            {
                IsInverse = true
            });
            SubGoalUpdater.addInterruptGoal(chapter3Battle1CutLegZero);
            // The zero variant needs IsTargetFront false and the short variant needs it true.
            // Their distance bands overlap, but the two never qualify at the same time.
            Chapter3Battle1CutLegShort chapter3Battle1CutLegShort = new Chapter3Battle1CutLegShort();
            // Short has no OutRange lower bound here, so it overlaps the zero band when the target
            // is in front.
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new Front(target, 90f));
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new InRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceShort, true));
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new IsTargetFront());
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new IsWalkStepIn());
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new IsHitAttackToGrapple
            {
                IsInverse = true
            });
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new IsObstacle());
            chapter3Battle1CutLegShort.evaluation.addEvaluator(new IsAttackEnd
            {
                IsInverse = true
            });
            SubGoalUpdater.addInterruptGoal(chapter3Battle1CutLegShort);
            Chapter3Battle1CutLegMid chapter3Battle1CutLegMid = new Chapter3Battle1CutLegMid();
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new Front(target, 90f));
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new InRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceMid, true));
            // Mid covers the band past DistanceShort up to DistanceMid. For example, with
            // DistanceShort 3 and DistanceMid 6, a target at 4 can qualify for mid, while a target
            // at 2 is left to short or zero.
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new OutRange(target, this.MyThink.BattleDirective.chapter3Battle1.DistanceShort, true));
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new IsTargetFront());
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new IsWalk());
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new IsDamage
            {
                IsInverse = true
            });
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new IsHitAttackToGrapple
            {
                IsInverse = true
            });
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new IsNearFrontKnockable
            {
                IsInverse = true
            });
            chapter3Battle1CutLegMid.evaluation.addEvaluator(new IsAttackEnd
            {
                IsInverse = true
            });
            SubGoalUpdater.addInterruptGoal(chapter3Battle1CutLegMid);
        }

        /// <summary>
        /// Unlike the regular loop, nothing here touches an anger timer, so no anger builds while
        /// the leg is cut.
        /// </summary>
        protected override bool processOwn()
        {
            // Death fails the loop; a healed leg counts as success, so the parent ends normally.
            if (this.MyStatus.IsDead || this.MyAction.isPLDead())
            {
                this.sendFailEvent();
                return true;
            }
            // One path that clears IsCutLeg is the terminate step of the short cut-leg attack when
            // its grapple did not hit, which leads here to success.
            if (!this.MyAction.IsCutLeg)
            {
                this.sendSuccessEvent();
            }
            // The method returns true on every path, including after sending success, so it never
            // signals continuation any other way.
            return true;
        }

        /// <summary>
        /// Holds the id of the message drawn at activation and is passed only to drawMessage.
        /// </summary>
        private Guid MessageID;
    }
}
