/*
 * Goals for the scissors enemy's appearance, rest, engine stop, corpse-bag cutting and knee-down
 * state. The simple goals queue one Action sub-goal with a single-number ActionCode. In processOwn
 * they fail out when the state that allowed them ends or when IsHittedByProps is set.
 * Em8000ScissorsKneeDown registers three interrupt goals gated by range, height and
 * attack-parameter evaluators. The two knee-down attack goals defined here queue no sub-goal.
 * Instead they write KneeDownAttackType and AttackParameterUnit into Em8000ActionStatus, and the
 * plain swing also writes a direction. They fail once the type is changed elsewhere and clear
 * AttackParameterUnit on termination.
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
    /// Appearance goal: runs only in Em8000Hand battle mode with a scissors target present and
    /// IsAppear set, and plays action 35.
    /// </summary>
    public class Em8000ScissorsAppear : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            // This precondition does not call base.precondition, so only these three checks decide
            // it.
            if (MyThink.BattleMode != Em3000Think.Mode.Em8000Hand)
            {
                return false;
            }
            if (MyAction.Em8000ActionStatus.GetScissorsTarget == null)
            {
                return false;
            }
            return MyAction.Em8000ActionStatus.IsAppear;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            {
                app.AI.CommonGoal.Action sub_goal = new app.AI.CommonGoal.Action();
                sub_goal.ActionCode = new ActionCode(35);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
    }
    /// <summary>
    /// Rest goal, available in Em8000Scissors battle mode while IsRestAble is set; plays action 37
    /// until a prop hit cuts it short.
    /// </summary>
    public class Em8000ScissorsRest : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            return MyAction.Em8000ActionStatus.IsRestAble && MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            {
                app.AI.CommonGoal.Action sub_goal = new app.AI.CommonGoal.Action();
                sub_goal.ActionCode = new ActionCode(37);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        /// <summary>
        /// A prop hit sends the fail event and returns true; any other frame falls through to
        /// base.processOwn.
        /// </summary>
        protected override bool processOwn()
        { // goal is interrupted if you detected the props.
            if (MyAction.Em8000ActionStatus != null && MyAction.Em8000ActionStatus.IsHittedByProps)
            {
                sendFailEvent();
                return true;
            }
            return base.processOwn();
        }
    }
    /// <summary>
    /// Plays action 39 while the scissors weapon reports IsEngineStop, and fails out as soon as it
    /// no longer does.
    /// </summary>
    public class Em8000ScissorsEngineStop : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            if (!base.precondition())
            {
                return false;
            }
            // A missing WpScissors rejects the goal before IsEngineStop is read.
            if (MyAction.WpScissors == null)
            {
                return false;
            }
            return MyAction.WpScissors.IsEngineStop;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            {
                app.AI.CommonGoal.Action sub_goal = new app.AI.CommonGoal.Action();
                sub_goal.ActionCode = new ActionCode(39);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        /// <summary>
        /// Engine restart is checked before the prop hit, and either one ends the goal with a fail
        /// event; otherwise it returns false without calling base.processOwn.
        /// </summary>
        protected override bool processOwn()
        {
            if (!MyAction.WpScissors.IsEngineStop)
            {
                sendFailEvent();
                return true;
            }
            // goal is interrupted if you detected the props.
            if (MyAction.Em8000ActionStatus != null && MyAction.Em8000ActionStatus.IsHittedByProps)
            {
                sendFailEvent();
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Cuts a grasped corpse bag with action 40, requiring a GraspTarget and IsGraspAble; it fails
    /// once GraspTarget is cleared.
    /// </summary>
    public class Em8000ScissorsCuttingCorpsebag : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            if (!base.precondition())
            {
                return false;
            }
            if (MyAction.Em8000ActionStatus == null)
            {
                return false;
            }
            return MyAction.Em8000ActionStatus.GraspTarget != null && MyAction.Em8000ActionStatus.IsGraspAble;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            {
                app.AI.CommonGoal.Action sub_goal = new app.AI.CommonGoal.Action();
                sub_goal.ActionCode = new ActionCode(40);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override bool processOwn()
        {
            // Losing the grasp target mid-action ends the goal as a failure; IsGraspAble is not
            // re-checked here.
            if (MyAction.Em8000ActionStatus.GraspTarget == null)
            {
                sendFailEvent();
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Knee-down state goal: active in Em8000Scissors mode during the knee-down action, offering
    /// three attacks as interrupt goals meanwhile.
    /// </summary>
    public class Em8000ScissorsKneeDown : Em8000ScissorsBase
    {
        Em8000ScarController.PartType[] MyPartTypeArray = new Em8000ScarController.PartType[]
            {
                Em8000ScarController.PartType.LeftLeg,
                Em8000ScarController.PartType.RightLeg
            };
        public override bool precondition()
        {
            return MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors && MyAction.Em8000ActionStatus.IsKneeDownAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            {
                // Each interrupt candidate needs the target outside DistanceZero and inside
                // DistanceShort, within AttackHeightRange in height, and a matching attack action
                // parameter; this one checks Short_KneeBreak_Scissors.
                Em8000ScissorsKneeDownEndAttack sub_goal = new Em8000ScissorsKneeDownEndAttack();
                sub_goal.evaluation.addEvaluator(new OutRange(AITarget,
                                                                    MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero,
                                                                    false));
                sub_goal.evaluation.addEvaluator(new InRange(AITarget,
                                                                   MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort,
                                                                   false));
                sub_goal.evaluation.addEvaluator(new IsSameHeight(target: Context.Target,
                                                                        threashould: MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                sub_goal.evaluation.addEvaluator(new IsCheckAttackActionParameter(type: Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Scissors));
                SubGoalUpdater.addInterruptGoal(sub_goal);
            }
            {
                // The crazy swing adds IsCoreActive, matching its precondition's
                // Em8010Core.IsActive test; the plain swing below requires the core inactive, so
                // the two never both qualify.
                Em8000ScissorsKneeDownCrazyAttack sub_goal = new Em8000ScissorsKneeDownCrazyAttack();
                sub_goal.evaluation.addEvaluator(new OutRange(AITarget,
                                                                    MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero,
                                                                    false));
                sub_goal.evaluation.addEvaluator(new InRange(AITarget,
                                                                   MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort,
                                                                   false));
                sub_goal.evaluation.addEvaluator(new IsSameHeight(target: Context.Target,
                                                                        threashould: MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                sub_goal.evaluation.addEvaluator(new IsCoreActive());
                sub_goal.evaluation.addEvaluator(new IsCheckAttackActionParameter(type: Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Crazy_KneeBreak_Swing));
                SubGoalUpdater.addInterruptGoal(sub_goal);
            }
            {
                Em8000ScissorsKneeDownAttack sub_goal = new Em8000ScissorsKneeDownAttack();
                sub_goal.evaluation.addEvaluator(new OutRange(AITarget,
                                                                    MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero,
                                                                    false));
                sub_goal.evaluation.addEvaluator(new InRange(AITarget,
                                                                   MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort,
                                                                   false));
                sub_goal.evaluation.addEvaluator(new IsSameHeight(target: Context.Target,
                                                                        threashould: MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                sub_goal.evaluation.addEvaluator(new IsCheckAttackActionParameter(type: Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Swing));
                SubGoalUpdater.addInterruptGoal(sub_goal);
            }
            return;
        }
        protected override bool processOwn()
        {
            // When the knee-down action ends, the state goal sends its fail event and returns
            // true.
            if (!MyAction.Em8000ActionStatus.IsKneeDownAction)
            {
                sendFailEvent();
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Plain knee-down swing: plays no action itself but claims the knee-down attack slot in
    /// Em8000ActionStatus with type SwingAttack, the target's direction and the
    /// Short_KneeBreak_Swing parameter unit.
    /// </summary>
    public class Em8000ScissorsKneeDownAttack : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            // The slot must be empty, with KneeDownAttackType and KneeDownAttackDirection both
            // None, so a running knee-down attack blocks a second one; the core must also be
            // inactive and the enemy not taking knee-down damage.
            return hasTarget()              &&
                   MyAction.Em8000ActionStatus.IsKneeDownAction    &&
                   MyAction.Em8000ActionStatus.IsKneeDownAttackAble &&
                   !MyAction.Em8010Core.IsActive    &&
                   !MyAction.Em8000ActionStatus.IsKneeDownDamage    &&
                   MyAction.Em8000ActionStatus.KneeDownAttackType == Action.Em8000KneeDown.KneeDownAttackType.None &&
                   MyAction.Em8000ActionStatus.KneeDownAttackDirection == Action.Em8000ActionStatus.Direction.None;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // Writing SwingAttack marks the slot as taken; processOwn then watches for any other
            // value.
            MyAction.Em8000ActionStatus.KneeDownAttackType      = Action.Em8000KneeDown.KneeDownAttackType.SwingAttack;
            MyAction.Em8000ActionStatus.KneeDownAttackDirection = getTargetDirection();
            if (MyThink.Em8000BattleDirective != null)
            {
                // Without a battle directive, AttackParameterUnit keeps whatever value it had;
                // terminateOwn clears it either way.
                MyAction.Em8000ActionStatus.AttackParameterUnit = MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttacAction.getActionParameterUnit(type: Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Swing);
            }
            return;
        }
        protected override bool processOwn()
        {
            // If other code changes KneeDownAttackType away from SwingAttack, for example back to
            // None, the goal reports failure and returns true.
            if (MyAction.Em8000ActionStatus.KneeDownAttackType != Action.Em8000KneeDown.KneeDownAttackType.SwingAttack)
            {
                sendFailEvent();
                return true;
            }
            return false;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            // Cleared after base.terminateOwn so this attack's unit does not linger;
            // KneeDownAttackType and the direction are left as they are.
            MyAction.Em8000ActionStatus.AttackParameterUnit = null;
            return;
        }
        /// <summary>
        /// Tests Front with a 90 degree range first, then Left and Right with 180, so a target
        /// passing both the front and a side test is reported as Front; None when no test passes.
        /// </summary>
        private Action.Em8000ActionStatus.Direction getTargetDirection()
        {
            if (MathEx.isFrontDeg(basis: Context.GameObject.Transform,
                                  target: Context.Target.Transform.Position,
                                  rangeY: 90.0f))
            {
                return Action.Em8000ActionStatus.Direction.Front;
            }
            if (MathEx.isLeftDeg(basis: Context.GameObject.Transform,
                                 target: Context.Target.Transform.Position,
                                 rangeY: 180.0f))
            {
                return Action.Em8000ActionStatus.Direction.Left;
            }
            if (MathEx.isRightDeg(basis: Context.GameObject.Transform,
                                  target: Context.Target.Transform.Position,
                                  rangeY: 180.0f))
            {
                return Action.Em8000ActionStatus.Direction.Right;
            }
            return Action.Em8000ActionStatus.Direction.None;
        }
    }
    /// <summary>
    /// Crazy knee-down swing, possible only while Em8010Core is active and
    /// IsCrazyKneeDownAttackAble is set; it claims the slot as CrazyAttack without a direction.
    /// </summary>
    public class Em8000ScissorsKneeDownCrazyAttack : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            // Unlike the plain swing, the direction is not checked, and the
            // IsCrazyKneeDownAttackAble flag must be true.
            return hasTarget()              &&
                   MyAction.Em8000ActionStatus.IsKneeDownAction    &&
                   MyAction.Em8000ActionStatus.IsKneeDownAttackAble &&
                   MyAction.Em8000ActionStatus.IsCrazyKneeDownAttackAble &&
                   !MyAction.Em8000ActionStatus.IsKneeDownDamage    &&
                   MyAction.Em8010Core.IsActive     &&
                   MyAction.Em8000ActionStatus.KneeDownAttackType == Action.Em8000KneeDown.KneeDownAttackType.None;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // Only the type is written; KneeDownAttackDirection stays as it was.
            MyAction.Em8000ActionStatus.KneeDownAttackType = Action.Em8000KneeDown.KneeDownAttackType.CrazyAttack;
            if (MyThink.Em8000BattleDirective != null)
            {
                MyAction.Em8000ActionStatus.AttackParameterUnit = MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttacAction.getActionParameterUnit(type: Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Crazy_KneeBreak_Swing);
            }
            return;
        }
        protected override bool processOwn()
        {
            // Fails as soon as KneeDownAttackType stops being CrazyAttack.
            if (MyAction.Em8000ActionStatus.KneeDownAttackType != Action.Em8000KneeDown.KneeDownAttackType.CrazyAttack)
            {
                sendFailEvent();
                return true;
            }
            return false;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            // Same cleanup as the plain swing: only AttackParameterUnit is reset.
            MyAction.Em8000ActionStatus.AttackParameterUnit = null;
            return;
        }
    }
}
