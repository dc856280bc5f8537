/*
 * Climax-phase behaviour for this enemy. Chapter3Battle1FinalClimax applies while
 * MyAction.IsClimax holds and installs one basic goal, Chapter3Battle1FinalClimaxBase. That goal
 * draws a message, follows the target and registers interrupt goals: a grapple, a turn attack, and
 * Zero, Short and Mid attacks separated by their range evaluators. Each of Zero, Short and Mid
 * wraps its own base goal behind IsAttackDelayEnd. The goals share state through MyAction:
 * MessageHandle, ActionShortType, ActionMidType and IsMoveDaveEnd, and the Short base goal also
 * turns the car's auto explosion off and back on.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// クライマックス
	/// </summary>
	public class Chapter3Battle1FinalClimax : OrderBase
	{
        /// <summary>
        /// The order only qualifies while MyAction.IsClimax is set; ClimaxBase reports success once
        /// that flag clears.
        /// </summary>
        public override bool precondition()
        {
			return MyAction.IsClimax;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // The outer order reselects every frame, while ClimaxBase, Zero and Mid use the
            // Permitted cycle.
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			// The single basic goal is gated by inverted IsDead and IsPLDead, the same two death
			// conditions that ClimaxBase.processOwn checks directly before it reports failure.
			var sub = new Chapter3Battle1FinalClimaxBase();
            sub.evaluation.addEvaluator(new IsDead { IsInverse = true });
            sub.evaluation.addEvaluator(new IsPLDead {IsInverse = true});
            SubGoalUpdater.addBasicGoal(sub);
        }

        protected override bool processOwn()
        {
            return true;
        }
    }

	/// <summary>
	/// クライマックス基礎部分
	/// </summary>
	public class Chapter3Battle1FinalClimaxBase : Base
    {
        /// <summary>
        /// Written only in activateOwn and passed straight to drawMessage.
        /// </summary>
        private System.Guid MessageID;

		protected override void activateOwn()
		{
			base.activateOwn();

		    // One AITarget wraps Context.Target as it is at activation, and every angle and range
		    // evaluator below shares this instance.
		    var targetObj = new AITarget
		    {
		        TargetObj = Context.Target
		    };

            MessageID = via.gui.MsgID.c31_em3050_6190;
            var parm = new DrawMessageParam(Context.GameObject,null);
            // The handle goes into MyAction.MessageHandle, which ShortBase overwrites when it
            // draws its own message.
            MyAction.MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(MessageID,parm,true);

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

		    // Follow is the only basic goal, and every other behaviour here is registered as an
		    // interrupt.
		    SubGoalUpdater.addBasicGoal(new Follow());

            // Gated by IsHitAttackToGrapple, which Zero, Short and Mid each carry in inverted
            // form.
            var grabInterrupt = new GrappleFromAttack();
            grabInterrupt.evaluation.addEvaluator(new IsHitAttackToGrapple());
            SubGoalUpdater.addInterruptGoal(grabInterrupt);

            // Requires IsAttackEnd, while Zero, Short and Mid each require it inverted.
            var turnInterrupt = new TurnAttack();
            turnInterrupt.evaluation.addEvaluator(new AI.CommonEvaluator.Back(targetObj, 180));
            turnInterrupt.evaluation.addEvaluator(new IsWalk());
            turnInterrupt.evaluation.addEvaluator(new IsDamage {IsInverse = true});
            turnInterrupt.evaluation.addEvaluator(new IsDead { IsInverse = true });
			turnInterrupt.evaluation.addEvaluator(new IsAttackEnd());
            SubGoalUpdater.addInterruptGoal(turnInterrupt);

			// 近い
			{
				// The nested braces only scope variables: Zero, Short and Mid all go into the same
				// interrupt list, added in that order.
				var zero = new Chapter3Battle1FinalClimaxZero();
				// Zero uses DistanceZero and an inverted IsTargetFront, with no Front angle
				// evaluator and no IsFirstExplosionEnd check, unlike Short and Mid.
				zero.evaluation.addEvaluator(new AI.CommonEvaluator.InRange(targetObj,MyThink.BattleDirectiveAxe.DistanceZero,true));
                zero.evaluation.addEvaluator(new IsTargetFront {IsInverse = true});
                zero.evaluation.addEvaluator(new IsWalkStepIn());
                zero.evaluation.addEvaluator(new IsDamage {IsInverse = true});
                zero.evaluation.addEvaluator(new IsDead { IsInverse = true });
                zero.evaluation.addEvaluator(new IsHitAttackToGrapple { IsInverse = true });
                zero.evaluation.addEvaluator(new IsObstacle());
                zero.evaluation.addEvaluator(new IsAttackEnd { IsInverse = true });
                SubGoalUpdater.addInterruptGoal(zero);

                // 短
                {
                    // Short needs Front at 90, InRange on DistanceShort and IsTargetFront, plus an
                    // inverted IsFirstExplosionEnd that ties it to the explosion state read again
                    // in processOwn.
                    var act = new Chapter3Battle1FinalClimaxShort();
                    act.evaluation.addEvaluator(new AI.CommonEvaluator.Front(targetObj, 90));
                    act.evaluation.addEvaluator(new AI.CommonEvaluator.InRange(targetObj,MyThink.BattleDirectiveAxe.DistanceShort,true));
                    act.evaluation.addEvaluator(new IsTargetFront());
                    act.evaluation.addEvaluator(new IsWalkStepIn());
                    act.evaluation.addEvaluator(new IsDamage {IsInverse = true});
                    act.evaluation.addEvaluator(new IsDead { IsInverse = true });
                    act.evaluation.addEvaluator(new IsHitAttackToGrapple { IsInverse = true });
                    act.evaluation.addEvaluator(new IsObstacle());
                    act.evaluation.addEvaluator(new IsAttackEnd {IsInverse = true});
                    act.evaluation.addEvaluator(new IsFirstExplosionEnd { IsInverse = true });
                    SubGoalUpdater.addInterruptGoal(act);

                    // 中 
                    {
                        var act2 = new Chapter3Battle1FinalClimaxMid();
                        act2.evaluation.addEvaluator(new AI.CommonEvaluator.Front(targetObj, 90));
                        // Pairs InRange on DistanceMid with OutRange on DistanceShort, the
                        // distance Short checks with InRange.
                        act2.evaluation.addEvaluator(new AI.CommonEvaluator.InRange(targetObj,MyThink.BattleDirectiveAxe.DistanceMid,true));
                        act2.evaluation.addEvaluator(new AI.CommonEvaluator.OutRange(targetObj,MyThink.BattleDirectiveAxe.DistanceShort,true));
                        act2.evaluation.addEvaluator(new IsTargetFront());
                        // Mid uses IsWalk and an inverted IsNearFrontKnockable where Short uses
                        // IsWalkStepIn and IsObstacle.
                        act2.evaluation.addEvaluator(new IsWalk());
                        act2.evaluation.addEvaluator(new IsDamage {IsInverse = true});
                        act2.evaluation.addEvaluator(new IsDead { IsInverse = true });
                        act2.evaluation.addEvaluator(new IsHitAttackToGrapple { IsInverse = true });
                        act2.evaluation.addEvaluator(new IsNearFrontKnockable { IsInverse=true});
                        act2.evaluation.addEvaluator(new IsAttackEnd {IsInverse = true});
                        act2.evaluation.addEvaluator(new IsFirstExplosionEnd { IsInverse = true });
                        SubGoalUpdater.addInterruptGoal(act2);
                    }
				}
			}



        }

		/// <summary>
		/// Death is checked first, and it fails and returns at once. The climax-end branch sends
		/// success but does not return, so the block below is still evaluated in the same call.
		/// </summary>
		protected override bool processOwn()
		{
			if (MyStatus.IsDead || MyAction.isPLDead())
			{
                sendFailEvent();
                return true;
			}

			if (!MyAction.IsClimax)
			{
                sendSuccessEvent();
			}

            // The interaction starts at most once. IsMoveDaveEnd is set only after startInteract
            // is called, so if the object or its component is missing, the attempt repeats on
            // later calls while IsFirstExplosionEnd stays true.
            if (!MyAction.IsMoveDaveEnd && MyAction.IsFirstExplosionEnd)
            {
                // Looks the object up by Group.Prop and its name string.
                via.GameObject event1 = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop,"AttackDaveEvent"));
                if (event1 != null)
                {
                    InteractEventAction act = event1.getComponent<InteractEventAction>();
                    if (act != null)
                    {
                        act.startInteract("em3000_MoveDave");
                        MyAction.IsMoveDaveEnd = true;
                    }
                }
            }
			return true;
		}
    }

	/// <summary>
	/// クライマックス 近
	/// </summary>
	public class Chapter3Battle1FinalClimaxZero : Base
    {
		public override bool precondition()
		{
			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // The base goal is only eligible behind IsAttackDelayEnd; Short and Mid wrap their
            // base goals the same way.
            var zero = new Chapter3Battle1FinalClimaxZeroBase();
            zero.evaluation.addEvaluator(new IsAttackDelayEnd());
            SubGoalUpdater.addBasicGoal(zero);
		}

		protected override bool processOwn()
		{
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
    }
	/// <summary>
	/// クライマックス 近
	/// </summary>
	public class Chapter3Battle1FinalClimaxZeroBase : Base
    {
		protected override void activateOwn()
		{
			base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // A fresh AITarget is built from Context.Target at this activation, separate from the
            // one ClimaxBase holds.
            var targetObj = new AITarget
            {
                TargetObj = Context.Target
            };

            // The grapple is gated only by Front with 180 on that target.
            var grab = new Grapple(0);
            grab.evaluation.addEvaluator(new AI.CommonEvaluator.Front(targetObj, 180));
            SubGoalUpdater.addBasicGoal(grab);
        }

		protected override bool processOwn()
		{
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
    }
	/// <summary>
	/// クライマックス 短
	/// </summary>
	public class Chapter3Battle1FinalClimaxShort : Base
    {
		public override bool precondition()
		{
			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
			// Short reselects every frame, where Zero and Mid use Permitted.
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            var zero = new Chapter3Battle1FinalClimaxShortBase();
            zero.evaluation.addEvaluator(new IsAttackDelayEnd());
            SubGoalUpdater.addBasicGoal(zero);
		}

		protected override bool processOwn()
		{
			return true;
		}
    }

	/// <summary>
	/// クライマックス 短 基礎部分
	/// </summary>
	public class Chapter3Battle1FinalClimaxShortBase : Base
	{
        /// <summary>
        /// Kept from activateOwn until terminateOwn so that auto explosion is switched back on for
        /// the same component it was disabled on.
        /// </summary>
        private CarInGarage MyCarInGarage;
        private System.Guid MessageID;

		protected override void activateOwn()
		{
			base.activateOwn();
            // ActionShortType becomes 15 only before IsStepInEnd is set. The grapple below checks
            // for 15, so once IsStepInEnd is true it depends on whatever value ActionShortType
            // already held.
            if (!MyAction.IsStepInEnd)
            {
                MyAction.ActionShortType = 15;
            }
            MessageID = via.gui.MsgID.c31_em3050_6200;
            var parm = new DrawMessageParam(Context.GameObject,null);
            // Replaces the MessageHandle that ClimaxBase stored.
            MyAction.MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(MessageID,parm,true);

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // Registered as the sole basic goal, not as an interrupt, and eligible only while
            // IsTargetFront holds and ActionShortType is in the list {15}.
            var grabInterrupt = new AttackToGrapple();
            grabInterrupt.evaluation.addEvaluator(new IsTargetFront());
		    var actionShortTypes = new System.Collections.Generic.List<int>();
		    actionShortTypes.Add(15);
		    grabInterrupt.evaluation.addEvaluator(new IsCheckActionShort(actionShortTypes));
            SubGoalUpdater.addBasicGoal(grabInterrupt);

            // Auto explosion is disabled only if CarObj has a CarInGarage component; otherwise
            // MyCarInGarage stays null and terminateOwn does nothing to the car.
            if (MyAction.CarObj != null)
            {
                MyCarInGarage = MyAction.CarObj.getComponent<CarInGarage>();
                if (MyCarInGarage != null)
                {
                    MyCarInGarage.setEnableAutoExplosion(false);
                }
            }
		}

		protected override bool processOwn()
		{
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
            // Auto explosion is restored only when IsHitAttackToGrapple is false, so after a
            // grapple hit it stays disabled. The reference is cleared in both cases.
            if (!MyAction.IsHitAttackToGrapple)
            {
                if (MyCarInGarage != null)
                {
                    MyCarInGarage.setEnableAutoExplosion(true);
                }
            }
            MyCarInGarage = null;
		}
    }

	/// <summary>
	/// クライマックス 中
	/// </summary>
	public class Chapter3Battle1FinalClimaxMid : Base
    {
		public override bool precondition()
		{
			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // The base goal is added behind IsAttackDelayEnd.
            var act = new Chapter3Battle1FinalClimaxMidBase();
            act.evaluation.addEvaluator(new IsAttackDelayEnd());
            SubGoalUpdater.addBasicGoal(act);
        }

		protected override bool processOwn()
		{
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
    }
	/// <summary>
	/// クライマックス 中 基礎部分
	/// </summary>
	public class Chapter3Battle1FinalClimaxMidBase : Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();

			// Set on every activation and matched by the list {3} below, so StepIn's
			// IsCheckActionMid evaluator sees the value written here.
			MyAction.ActionMidType = 3;

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

			var interrupt = new StepIn();
            var actionMidTypes = new System.Collections.Generic.List<int>();
            actionMidTypes.Add(3);
            interrupt.evaluation.addEvaluator(new IsCheckActionMid(actionMidTypes));
            SubGoalUpdater.addBasicGoal(interrupt);
        }

		protected override bool processOwn()
		{
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
