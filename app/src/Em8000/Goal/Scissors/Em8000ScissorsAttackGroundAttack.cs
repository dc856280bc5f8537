/*
 * Ground attack goals for the scissors enemy, each derived from Em8000ScissorsAttackBase. Each one
 * records its AttackActionType in doSetup. On activation it queues ActionTargetWithStick
 * sub-goals, whose success or failure is relayed as this goal's own event through sendSuccessEvent
 * and sendFailEvent. The props-break attack aims at MyAction.CurrentKnockableObject and picks its
 * action from the prop's Em8000PropsBreakTarget type, while the two short attacks aim at
 * Context.Target. Every class has a one-argument constructor that passes a turn rate of 1.0, which
 * the two-argument constructor clamps to 0..1.
 */
using System;
using via;
using static via.collision;
using via.hid;
using via.navigation;
using via.network;
using via.render;


using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em8000.Evaluator;


namespace app.Em8000.Goal.Scissors
{
    /// <summary>
    /// Knocks over a physics prop: targets MyAction.CurrentKnockableObject instead of
    /// Context.Target and picks its action from the prop's type.
    /// </summary>
    public class Em8000ScissorsPropsBreakAttack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// Delegates with turn rate 1.0, the top of the 0..1 range the other constructor clamps to;
        /// a rate of 1.5 would also end at 1.0 and -0.2 at 0.0.
        /// </summary>
        public Em8000ScissorsPropsBreakAttack(GameObject target)
            : this(target,
                   1.0f)
        {
            return;
        }
        // constructor
        public Em8000ScissorsPropsBreakAttack(GameObject target,
                                              float turnRate)
            : base(target)
        {
            {
                // set target object
                Target = target;
                // set arm action rate with stick
                MyTurnRate = MathEx.clamp01(val: turnRate);
            }
            return;
        }
        public override bool precondition()
        {
            {
                // Both null checks come before base.precondition, so a missing status or knockable
                // object rejects the goal outright.
                if (MyAction.Em8000ActionStatus == null)
                {
                    return false;
                }
                if (MyAction.CurrentKnockableObject == null)
                {
                    return false;
                }
            }
            return base.precondition();
        }
        // override method (setup method)
        protected override void doSetup()
        {
            {
                base.doSetup();
            }
            {
                // Set after base.doSetup, so BreakPhisicsProps is the value left in
                // AttackActionType.
                AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.BreakPhisicsProps;
            }
            return;
        }
        // override method (activateOwn method)
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // make target
            AITarget ai_target = new AITarget
            {
                TargetObj = MyAction.CurrentKnockableObject
            };
            // Prop type comes from an Em8000PropsBreakTarget component on the object; a missing
            // component gives TargetType.None, which matches no case below, so no sub-goal is
            // added.
            Em8000PropsBreakTarget prts = MyAction.CurrentKnockableObject != null ? MyAction.CurrentKnockableObject.getComponent<Em8000PropsBreakTarget>() : null;
            Em8000PropsBreakTarget.TargetType type = prts != null ? prts.Type : Em8000PropsBreakTarget.TargetType.None;
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.Step;
            // Step mode with the Permitted cycle, the same pair the cutting-head grapple uses.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            // incertion of sub goals
            switch (type)
            {
                        // Stretcher gets action (28, 18); the IronShelf case below differs only in
                        // using (28, 19).
                        case Em8000PropsBreakTarget.TargetType.Stretcher:
                            {
                                ActionTargetWithStick sub_goal = new ActionTargetWithStick
                                {
                                    CancelableEnd = false,
                                    DoWaitPermitted = true,
                                    ActionCode = new ActionCode(28, 18),
                                    Target = MyAction.CurrentKnockableObject,
                                    RequestTargetDirectionOnExecute = true
                                };
                                // The action's success or failure is passed up as this goal's own
                                // success or failure event.
                                sub_goal.SuccessHandler += () =>
                                    {
                                        sendSuccessEvent();
                                        return;
                                    };
                                sub_goal.FailHandler    += () =>
                                    {
                                        sendFailEvent();
                                        return;
                                    };
                                // InRange is measured against the prop wrapped in ai_target, using
                                // the short distance from the scissors battle parameters.
                                sub_goal.evaluation.addEvaluator(new InRange(ai_target,
                                                                                   MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort,
                                                                                   false));
                                SubGoalUpdater.addBasicGoal(sub_goal);
                            }
                            break;
                        case Em8000PropsBreakTarget.TargetType.IronShelf:
                            {
                                ActionTargetWithStick sub_goal = new ActionTargetWithStick
                                {
                                    CancelableEnd = false,
                                    DoWaitPermitted = true,
                                    ActionCode = new ActionCode(28, 19),
                                    Target = MyAction.CurrentKnockableObject,
                                    RequestTargetDirectionOnExecute = true
                                };
                                sub_goal.SuccessHandler += () =>
                                    {
                                        sendSuccessEvent();
                                        return;
                                    };
                                sub_goal.FailHandler    += () =>
                                    {
                                        sendFailEvent();
                                        return;
                                    };
                                sub_goal.evaluation.addEvaluator(new InRange(ai_target,
                                                                                   MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort,
                                                                                   false));
                                SubGoalUpdater.addBasicGoal(sub_goal);
                            }
                            break;
            }
            return;
        }
    }
    /// <summary>
    /// Short-range attack tagged Short_PainStream that plays action (28, 20) toward Context.Target,
    /// with the stick value set to MyTurnRate.
    /// </summary>
    public class Em8000ScissorsShortPainStreamAttack : Em8000ScissorsAttackBase
    {
        public Em8000ScissorsShortPainStreamAttack(GameObject target)
            : this(target,
                   1.0f)
        {
            return;
        }
        // constructor
        public Em8000ScissorsShortPainStreamAttack(GameObject target,
                                                   float turnRate)
            : base(target)
        {
            {
                // set target object
                Target = target;
                // set arm action rate with stick
                MyTurnRate = MathEx.clamp01(val: turnRate);
            }
            return;
        }
        public override bool precondition()
        {
            {
                // hasTarget is tested before base.precondition, so a goal without a target is
                // rejected before the base checks run.
                if (!hasTarget())
                {
                    return false;
                }
            }
            return base.precondition();
        }
        // override method (setup method)
        protected override void doSetup()
        {
            {
                base.doSetup();
            }
            {
                AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_PainStream;
            }
            return;
        }
        // override method (activateOwn method)
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // make target
            AITarget ai_target = new AITarget();
            ai_target.TargetObj = Context.Target;
            // set uses sequence to subgoals
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
            // FirstScore with the Permitted cycle, unlike the props attack's Step mode.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            // incertion of sub goals
            {
                // StickValue carries the clamped turn rate, so a rate of 0.5 passes 0.5 here; the
                // props attack leaves StickValue unset.
                ActionTargetWithStick sub_goal = new ActionTargetWithStick
                {
                    CancelableEnd = false,
                    DoWaitPermitted = true,
                    ActionCode = new ActionCode(28, 20),
                    Target = Context.Target,
                    StickValue = MyTurnRate,
                    RequestTargetDirectionOnExecute = true
                };
                // Outcome is forwarded the same way as in the props attack, written as short
                // lambdas.
                sub_goal.SuccessHandler += () => sendSuccessEvent();
                sub_goal.FailHandler    += () => sendFailEvent();
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
    }
    /// <summary>
    /// Tagged Short_Swing and plays action (28, 21); otherwise it matches
    /// Em8000ScissorsShortPainStreamAttack step for step.
    /// </summary>
    public class Em8000ScissorsShortFrontBlowAttack : Em8000ScissorsAttackBase
    {
        public Em8000ScissorsShortFrontBlowAttack(GameObject target)
            : this(target,
                   1.0f)
        {
            return;
        }
        // constructor
        public Em8000ScissorsShortFrontBlowAttack(GameObject target,
                                                  float turnRate)
            : base(target)
        {
            {
                // set target object
                Target = target;
                // set arm action rate with stick
                MyTurnRate = MathEx.clamp01(val: turnRate);
            }
            return;
        }
        public override bool precondition()
        {
            {
                if (!hasTarget())
                {
                    return false;
                }
            }
            return base.precondition();
        }
        // override method (setup method)
        protected override void doSetup()
        {
            {
                base.doSetup();
            }
            {
                AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_Swing;
            }
            return;
        }
        // override method (activateOwn method)
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // make target
            AITarget ai_target = new AITarget();
            ai_target.TargetObj = Context.Target;
            // set uses sequence to subgoals
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            // incertion of sub goals
            {
                ActionTargetWithStick sub_goal = new ActionTargetWithStick
                {
                    CancelableEnd = false,
                    DoWaitPermitted = true,
                    ActionCode = new ActionCode(28, 21),
                    Target = Context.Target,
                    StickValue = MyTurnRate,
                    RequestTargetDirectionOnExecute = true
                };
                sub_goal.SuccessHandler += () => sendSuccessEvent();
                sub_goal.FailHandler    += () => sendFailEvent();
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
    }
}
