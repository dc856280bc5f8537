/*
 * Chooses and runs the grapple attacks of the scissors enemy through the goal tree.
 * Em8000ScissorsGrappleAttackRoot registers candidate sub-goals under FirstScore selection when it
 * is activated. It adds a leg-cut grapple, then a saw contest and a shotgun-guard grapple only
 * while the enemy passes the camera view check, and last a finishing grapple gated on the previous
 * attack type. The leaf goals test flags on MyAction.Em8000ActionStatus in precondition. When
 * activated, each leaf adds one Grapple sub-goal whose number selects the grapple to play. Most
 * preconditions call base.precondition first and then reject IsDead and IsDeadAction.
 */
using System.Collections.Generic;
using via;
using static via.collision;
using via.hid;
using via.navigation;
using via.network;
using via.render;


using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em3000.Goal;
using app.Em8000.Evaluator;


namespace app.Em8000.Goal.Scissors
{
    /// <summary>
    /// Parent goal for the grapple phase; it queues no action of its own and only decides which
    /// grapple sub-goals are available for this activation.
    /// </summary>
    public class Em8000ScissorsGrappleAttackRoot : Em8000ScissorsBase
    {
        /// <summary>
        /// Attack types that unlock the finish: activateOwn passes this list to
        /// IsLastAttackExistIn, so Em8000ScissorsGrappleFinish is only scored when the last attack
        /// is one of these four.
        /// </summary>
        private List<Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType> FinalTriggerAttackTypeList = new List<Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType>
            {
                Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_Dash_Scissors,
                Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Scissors,
                Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_Scissors,
                Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Scissors
            };
        /// <summary>
        /// The root is entered only while the enemy is grapple-able and neither dead nor in its
        /// death action; the registered children repeat these checks in their own preconditions.
        /// </summary>
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            return MyAction.Em8000ActionStatus.IsGrappleAble &&
                   !MyAction.Em8000ActionStatus.IsDead       &&
                   !MyAction.Em8000ActionStatus.IsDeadAction;
        }
        protected override void activateOwn()
        {
            {
                // The camera check below is taken once per activation with a 3.0 by 3.0 range
                // around the enemy's position, and with no CameraManager it counts as out of view,
                // so the registered sub-goals depend on where the enemy was when this goal
                // started.
                base.activateOwn();
            }
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // incertion of sub goals
            bool is_situation_camera = SingletonBehavior<CameraManager>.Instance != null ? SingletonBehavior<CameraManager>.Instance.isInCameraView(checkPos: Context.GameObject.Transform.Position,
                                                                                                                                                   checkRangeX: 3.0f, checkRangeY: 3.0f) : false;
            {
                // Added unconditionally; its precondition needs IsLegCutAble and
                // IsHitLegCutAttack, which the other grapple leaves exclude by requiring
                // IsHitLegCutAttack to be false.
                Em8000ScissorsGrappleLegCut sub_goal = new Em8000ScissorsGrappleLegCut();
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            {
                if (is_situation_camera)
                {
                    // Saw contest, scored only when the player equips a weapon listed in
                    // SawIDList, on top of its own grapple-able and leg-cut checks.
                    Em8000ScissorsGrappleBattleOfSaw sub_goal = new Em8000ScissorsGrappleBattleOfSaw();
                    sub_goal.evaluation.addEvaluator(new IsPlayerEquip(weaponIDList: SawIDList));
                    SubGoalUpdater.addBasicGoal(sub_goal);
                    // Its precondition requires MyAction.IsAttackGuard while the finish requires
                    // it false, so a guarded attack leads here and not to the finish.
                    Em8000ScissorsGrappleShogGunGuard guard = new Em8000ScissorsGrappleShogGunGuard();
                    guard.evaluation.addEvaluator(new IsAttackGuarded());
                    guard.evaluation.addEvaluator(new IsPlayerEquip(weaponIDList: ShotgunIDList));
                    SubGoalUpdater.addBasicGoal(guard);
                }
            }
            {
                // Em8000ScissorsGrappleFinish
                Em8000ScissorsGrappleFinish sub_goal = new Em8000ScissorsGrappleFinish();
                // Added whatever the camera check gave; the finish repeats that check on its own
                // activation to choose between its two grapples.
                sub_goal.evaluation.addEvaluator(new IsLastAttackExistIn(typeList: FinalTriggerAttackTypeList));
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
    /// <summary>
    /// Final throw of the grapple phase: ensures a target exists, locks the player's camera
    /// control, then plays one of two grapples depending on camera view.
    /// </summary>
    public class Em8000ScissorsGrappleFinish : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            // Excluding IsHitLegCutAttack and IsAttackGuard keeps the finish out of the cases the
            // leg-cut and shotgun-guard grapples handle.
            return MyAction.Em8000ActionStatus.IsGrappleAble  &&
                   !MyAction.Em8000ActionStatus.IsHitLegCutAttack &&
                   !MyAction.IsAttackGuard                    &&
                   !MyAction.Em8000ActionStatus.IsDead        &&
                   !MyAction.Em8000ActionStatus.IsDeadAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // With no target yet, the player from ObjectManager becomes the target with reason
            // Outer. The enemy is then warped to the target's position minus its AxisZ, taking the
            // target's rotation. This places it one AxisZ length along that axis, facing the same
            // way for the grapple.
            if (Context.Target == null)
            {
                if (SingletonBehavior<ObjectManager>.Instance != null)
                {
                    MyThink.setTarget(target: SingletonBehavior<ObjectManager>.Instance.getPlayer(),
                                      reason: EnemyThinkBase.ReasonType.Outer);
                }
                MyAction.movementController.warp(position: Context.Target.Transform.Position - Context.Target.Transform.AxisZ,
                                                 rotation: Context.Target.Transform.Rotation);
            }
            // switch camera operatable for final attack 
            IPlayerOrder order = Util.getCharacterOrder<IPlayerOrder>(go: Context.Target);
            // Turns off the player's camera control on the Base layer for the finishing attack.
            order.switchCameraOperatable(isOperatable: false,
                                         layer: PlayerDefine.OperationLayer.Base);
            bool is_situation_camera = SingletonBehavior<CameraManager>.Instance != null ? SingletonBehavior<CameraManager>.Instance.isInCameraView(checkPos: Context.GameObject.Transform.Position,
                                                                                                                                                   checkRangeX: 3.0f, checkRangeY: 3.0f) : false;
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
            // EveryFrame re-runs sub-goal selection each frame, unlike most other goals here,
            // which leave the cycle unset.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            // incertion of sub goals
            if (is_situation_camera)
            {
                // In view at this moment gives grapple 13, otherwise 14; the check is taken again
                // here, so it can differ from the one the root made.
                Grapple sub_goal = new Grapple(_GrappleType: 13);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            else
            {
                Grapple sub_goal = new Grapple(_GrappleType: 14);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
    /// <summary>
    /// Grapple played when the leg-cut hit is absent and MyAction.IsAttackGuard is set; the root
    /// also ties it to the player's shotgun.
    /// </summary>
    public class Em8000ScissorsGrappleShogGunGuard : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            return MyAction.Em8000ActionStatus.IsGrappleAble  &&
                   !MyAction.Em8000ActionStatus.IsHitLegCutAttack &&
                   MyAction.IsAttackGuard                     &&
                   !MyAction.Em8000ActionStatus.IsDead        &&
                   !MyAction.Em8000ActionStatus.IsDeadAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // incertion of sub goals
            {
                Grapple sub_goal = new Grapple(_GrappleType: 15);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
    /// <summary>
    /// Saw contest started from the root; same checks as the finish minus the attack-guard test,
    /// and it shares grapple 16 with the chainsaw-sensing variant below.
    /// </summary>
    public class Em8000ScissorsGrappleBattleOfSaw : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            return MyAction.Em8000ActionStatus.IsGrappleAble  &&
                   !MyAction.Em8000ActionStatus.IsHitLegCutAttack &&
                   !MyAction.Em8000ActionStatus.IsDead        &&
                   !MyAction.Em8000ActionStatus.IsDeadAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // incertion of sub goals
            {
                Grapple sub_goal = new Grapple(_GrappleType: 16);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
    /// <summary>
    /// Saw contest triggered by sensing a chainsaw rather than by the grapple root; unlike the
    /// root's children it does not require IsGrappleAble.
    /// </summary>
    public class Em8000ScissorsGrappleBattleOfSawBySenseChainsaw : Em8000ScissorsBase
    {
        /// <summary>
        /// Reused as tempObj for doSomethingFromHighestWeightTrackObj on every precondition call
        /// instead of creating a new track each check.
        /// </summary>
        SequenceTrackObject.Em8000Track track = new SequenceTrackObject.Em8000Track();
        public override bool precondition()
        {
            bool is_desired_situation = false;
            // Checked before base.precondition so a missing sensor rejects at once, before
            // isSensedChainsaw is read at the end.
            if (MyAction.Em8000ChainsawDamageSensor == null)
            {
                return false;
            }
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            is_desired_situation = false;
            // Reads the highest-weight Em8000Track on layer 0; when that track is set, its
            // IsSenseChainsaw_GrappleBattleOfSaw flag is ORed in, and when the handler sees no set
            // track the result stays false and the goal is rejected.
            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em8000Track>(layer: 0,
                                                                                                               tempObj: track,
                                                                                                               handler: (obj) =>
                                                                                                                  {
                                                                                                                      if (obj.IsSet)
                                                                                                                      {
                                                                                                                          is_desired_situation |= obj.IsSenseChainsaw_GrappleBattleOfSaw;
                                                                                                                      }
                                                                                                                  });
            // Needs both the sequence track flag and a chainsaw currently sensed by the damage
            // sensor.
            return is_desired_situation &&
                   MyAction.Em8000ChainsawDamageSensor.isSensedChainsaw &&
                   !MyAction.Em8000ActionStatus.IsDead &&
                   !MyAction.Em8000ActionStatus.IsDeadAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // incertion of sub goals
            {
                Grapple sub_goal = new Grapple(_GrappleType: 16);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
    /// <summary>
    /// Leg-cut grapple: the only grapple leaf that requires IsHitLegCutAttack true, plus
    /// IsLegCutAble; it plays grapple 17.
    /// </summary>
    public class Em8000ScissorsGrappleLegCut : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            return MyAction.Em8000ActionStatus.IsGrappleAble  &&
                   MyAction.Em8000ActionStatus.IsLegCutAble   &&
                   MyAction.Em8000ActionStatus.IsHitLegCutAttack &&
                   !MyAction.Em8000ActionStatus.IsDead        &&
                   !MyAction.Em8000ActionStatus.IsDeadAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // incertion of sub goals
            {
                Grapple sub_goal = new Grapple(_GrappleType: 17);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
    /// <summary>
    /// Head-cutting grapple, allowed while IsCuttingHead is set and the enemy is not in its
    /// knee-down action; it plays grapple 18.
    /// </summary>
    public class Em8000ScissorsGrappleCuttingHead : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            return MyAction.Em8000ActionStatus.IsCuttingHead &&
                   !MyAction.Em8000ActionStatus.IsKneeDownAction &&
                   !MyAction.Em8000ActionStatus.IsDead &&
                   !MyAction.Em8000ActionStatus.IsDeadAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.Step;
            // Step mode with the Permitted cycle, unlike the FirstScore grapples above; the
            // props-break attack uses the same pair.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            // incertion of sub goals
            {
                Grapple sub_goal = new Grapple(_GrappleType: 18);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
    /// <summary>
    /// Final cutting grapple, available once health is at or below 1000.0, the chainsaw sensor has
    /// fired and the enemy is in its knee-down action.
    /// </summary>
    public class Em8000ScissorsGrappleCuttingFinal : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            {
                if (!base.precondition())
                {
                    return false;
                }
            }
            return MyStatus.health    <= 1000.0f  &&
                   MyAction.Em8000ChainsawDamageSensor.isSensedChainsaw       &&
                   MyAction.Em8000ActionStatus.IsKneeDownAction;
        }
        protected override void activateOwn()
        {
            {
                base.activateOwn();
            }
            // IsCloseCoreInActionEnd is cleared on every activation before grapple 19 is queued.
            MyAction.Em8000ActionStatus.IsCloseCoreInActionEnd = false;
            // set uses sequences to subgoals
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // incertion of sub goals
            {
                Grapple sub_goal = new Grapple(_GrappleType: 19);
                SubGoalUpdater.addBasicGoal(sub_goal);
            }
            return;
        }
        protected override void terminateOwn()
        {
            {
                base.terminateOwn();
            }
            return;
        }
    }
}
