/*
 * Three attack goals share one pattern. Each constructor stacks evaluators that gate selection on:
 * having a target, being able to grapple, facing angle, a distance band, a height band, limb
 * state, the attack cooldown, attack right and blocked sight, plus an additive evaluator keyed to
 * the attack's action code. precondition then checks the directive's isUse flag. On activation
 * each goal switches its subgoals to step mode, queues action 25 when MathEx.isBackDeg places the
 * enemy behind the target and the strike directive allows a notice, then queues its own attack
 * aimed at the current target. On termination each writes its directive's attackIntervalTime into
 * battleCondition.attackIntervalTimer, the cooldown that IsAttackInterval reads for all three.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Command;
using app.Em4000.Evaluator;
using app.Enemy.Evaluator;
using app.AI.CommonEvaluator;
using InRange = app.Enemy.Evaluator.InRange;
using OutRange = app.Enemy.Evaluator.OutRange;

namespace app.Em4000.Goal
{
    using Action = app.AI.CommonGoal.Action;
    /// <summary>
    /// 振り上げ攻撃(前脚で潰すような攻撃)
    /// </summary>
    public class StrikeUpper : Base
    {
        /// <summary>
        /// Angle and distance limits are read once here from the think passed in, while
        /// precondition and activation read Context.battleDirective at run time.
        /// </summary>
        public StrikeUpper(Em4000Think think)
            :base()
        {
            evaluation.addEvaluator(new HasTarget());
            evaluation.addEvaluator(new CanGrapple());
            // Requiring a crouching target, together with the leg check below, is what separates
            // this goal from Strike.
            evaluation.addEvaluator(new IsTargetCrouching());
            // Accepts attacks from behind only when the directive's canFromBack allows it.
            evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, withDirective));
            // withDirective is passed as a method, so canFromBack is read whenever the evaluator
            // calls it rather than fixed now.
            evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.strikeUpper.angle));
            // x and y of rangeOverIn are used as the lower and upper distance bounds.
            evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.strikeUpper.rangeOverIn.x));
            evaluation.addEvaluator(new InRange(aiTarget, think.battleDirective.strikeUpper.rangeOverIn.y));
            evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.strikeUpper.heightLowHigh));
            // With isBoth true and the result inverted, this fails only when both arms are gone;
            // one remaining arm still allows the attack.
            evaluation.addEvaluator(new LostArm(true){IsInverse = true});
            evaluation.addEvaluator(new LostLeg(false){IsInverse = true});    // 足が無事ならOK
            // Inverted, this passes only while attackIntervalTimer is zero or below, the value
            // each of these goals sets in terminateOwn.
            evaluation.addEvaluator(new IsAttackInterval(){IsInverse = true});
            evaluation.addEvaluator(new HasAttackRight());
            // Inverted: this attack is chosen only when sight to the target is blocked.
            evaluation.addEvaluator(new IsFoundSightToTarget(){IsInverse = true});
            // The number passed here matches the action code used on activation (7).
            evaluation.addAdditiveEvaluator(new AdditiveSensedAttack(7));
        }
        private bool withDirective()
        {
            return Context.battleDirective.strikeUpper.canFromBack;
        }
        public override bool precondition()
        {
            // A directive with isUse false keeps the goal out of selection however well its
            // evaluators score.
            return Context.battleDirective.strikeUpper.isUse;
        }
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            // Step mode runs the queued actions in order: the optional notice action, then the
            // attack.
            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.Step,
                selectCycle = GoalArbitrator.Cycle.Permitted,
                isSelectOnFinish = true
            };
            
            // Reads the strike directive, not strikeUpper; the 180 degree value is passed through
            // to isBackDeg.
            if (Context.battleDirective.strike.canFromBackWithNotice &&
                MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180f))
            {
                // Queued before the attack, so in step mode it plays first and the attack waits
                // for it.
                SubGoalUpdater.addBasicGoal(new Action
                                            {
                                                ActionCode = new ActionCode(25),
                                                DoWaitPermitted = true
                                            });
            }
            
            // 拘束攻撃
            ActionTargetWithStick action = new ActionTargetWithStick
            {
                ActionCode = new ActionCode(7),
                Target = Context.Target,
                DoWaitPermitted = true,
                StickValue = 1.0f,
                RequestTargetDirectionOnExecute = true
            };
            // The target is captured at activation; later target changes do not redirect this
            // action.
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();    // 基底の処理も実行してください。
            // Sets the cooldown on any termination, which blocks every attack checking
            // IsAttackInterval until it reaches zero.
            myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.strikeUpper.attackIntervalTime;
        }
    }
    /// <summary>
    /// 足元攻撃(足元の敵を握りにいく)
    /// </summary>
    public class Strike : Base
    {
        /// <summary>
        /// Same gate as StrikeUpper without the crouching and own-leg checks, and with an inverted
        /// check on the target's leg instead.
        /// </summary>
        public Strike(Em4000Think think)
            :base()
        {
            evaluation.addEvaluator(new HasTarget());
            evaluation.addEvaluator(new CanGrapple());
            evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, withDirective));
            evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.strike.angle));
            evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.strike.rangeOverIn.x));
            evaluation.addEvaluator(new InRange(aiTarget, think.battleDirective.strike.rangeOverIn.y));
            evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.strike.heightLowHigh));
            evaluation.addEvaluator(new LostArm(true){IsInverse = true});
            // This is the inverse of the check SlashPursuit uses, so the target's leg state
            // decides between these two attacks.
            evaluation.addEvaluator(new IsTargetLegCut(){IsInverse = true});
            evaluation.addEvaluator(new IsAttackInterval(){IsInverse = true});
            evaluation.addEvaluator(new HasAttackRight());
            evaluation.addEvaluator(new IsFoundSightToTarget(){IsInverse = true});
            evaluation.addAdditiveEvaluator(new AdditiveSensedAttack(6));
        }
        private bool withDirective()
        {
            return Context.battleDirective.strike.canFromBack;
        }
        public override bool precondition()
        {
            return Context.battleDirective.strike.isUse;
        }
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            // Distance is taken in the XZ plane, so a height difference does not change the chosen
            // variant; HeightRange covers height separately.
            float distanceSq = MathEx.distanceXZSq(Context.GameObject.Transform.Position, Context.Target.Transform.Position);
            // Variant 0 is the far default and stays when distanceSq is at or above backstep
            // squared.
            int actionType = 0;
            // Squared comparison avoids a square root. Example: backstep 2 gives a limit of 4, so
            // a distanceSq of 3 selects a close variant.
            if (distanceSq < MathEx.sq(Context.battleDirective.strike.backstep))
            {
                actionType = 1;
                // Only isUseBlade is checked here, not the right arm that HasBlade also requires.
                if (myActionController.battleCondition.isUseBlade)
                {
                    // Close range with the blade picks variant 2; without it, variant 1; otherwise
                    // 0.
                    actionType = 2;
                }
            }
            
            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.Step,
                selectCycle = GoalArbitrator.Cycle.Permitted,
                isSelectOnFinish = true
            };
            
            // Same rear-notice rule as StrikeUpper, driven by the strike directive.
            if (Context.battleDirective.strike.canFromBackWithNotice &&
                MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180f))
            {
                SubGoalUpdater.addBasicGoal(new Action
                                            {
                                                ActionCode = new ActionCode(25),
                                                DoWaitPermitted = true
                                            });
            }

            // 拘束攻撃
            ActionTargetWithStick action = new ActionTargetWithStick
            {
                ActionCode = new ActionCode(6, actionType),
                Target = Context.Target,
                DoWaitPermitted = true,
                StickValue = 1.0f,
                RequestTargetDirectionOnExecute = true
            };
            // The variant picked above travels as the second part of action code 6.
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();    // 基底の処理も実行してください。
            // Example: an attackIntervalTime of 3 leaves the timer at 3, so IsAttackInterval stays
            // true and every attack here is blocked until the timer is brought to zero or below.
            myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.strike.attackIntervalTime;
        }
    }
    /// <summary>
    /// 副流攻撃(居合からの空振り?)
    /// </summary>
    public class SlashPursuit : Base
    {
        /// <summary>
        /// Chosen only when the target's leg is cut and the blade can be used, the reverse of
        /// Strike's leg condition.
        /// </summary>
        public SlashPursuit(Em4000Think think)
            :base()
        {
            evaluation.addEvaluator(new HasTarget());
            evaluation.addEvaluator(new CanGrapple());
            evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, withDirective));
            evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.slashPursuit.angle));
            evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.slashPursuit.rangeOverIn.x));
            evaluation.addEvaluator(new InRange(aiTarget, think.battleDirective.slashPursuit.rangeOverIn.y));
            evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.slashPursuit.heightLowHigh));
            // HasBlade already fails once the right arm is lost, and this goal has no separate
            // LostArm check.
            evaluation.addEvaluator(new HasBlade());
            // Unlike Strike, this attack needs the target's leg cut and a usable blade.
            evaluation.addEvaluator(new IsTargetLegCut());
            evaluation.addEvaluator(new IsAttackInterval(){IsInverse = true});
            evaluation.addEvaluator(new HasAttackRight());
            evaluation.addEvaluator(new IsFoundSightToTarget(){IsInverse = true});
            // The additive evaluator number matches action code 9 queued on activation.
            evaluation.addAdditiveEvaluator(new AdditiveSensedAttack(9));
        }
        private bool withDirective()
        {
            return Context.battleDirective.slashPursuit.canFromBack;
        }
        public override bool precondition()
        {
            return Context.battleDirective.slashPursuit.isUse;
        }
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            // Step mode with select-on-finish makes the queued actions run one after another, as
            // in the other two attacks.
            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.Step,
                selectCycle = GoalArbitrator.Cycle.Permitted,
                isSelectOnFinish = true
            };
            
            // Uses the strike directive's notice flag here as well.
            if (Context.battleDirective.strike.canFromBackWithNotice &&
                MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180f))
            {
                SubGoalUpdater.addBasicGoal(new Action
                                            {
                                                ActionCode = new ActionCode(25),
                                                DoWaitPermitted = true
                                            });
            }
            
            // Unlike Strike, no distance-based variant is chosen; action code 9 is always used as
            // is.
            ActionTargetWithStick action = new ActionTargetWithStick
            {
                ActionCode = new ActionCode(9),
                Target = Context.Target,
                DoWaitPermitted = true,
                StickValue = 1.0f,
                RequestTargetDirectionOnExecute = true
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();    // 基底の処理も実行してください。
            // The cooldown length comes from the slashPursuit directive but feeds the same shared
            // timer, so it also delays Strike and StrikeUpper.
            myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.slashPursuit.attackIntervalTime;
        }
    }
}
