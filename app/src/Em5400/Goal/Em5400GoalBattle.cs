/*
 * Battle-loop goals for this enemy. Battle keeps a flying approach as its basic goal and offers
 * stab and grab attacks as weighted interrupts. A random timer, together with the action
 * controller's attack right, decides when IsAttackable is raised, and both attacks need that flag.
 * Each attack flies a random Hermite curve, hovers, closes on the target's chest within a time
 * limit and then strikes or lunges. Each attack clears IsAttackable when it ends. A grab hit
 * accepted by the strike controller lets the ToGrapple interrupt take over with the grab action.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using static app.AI.CommonGoal.MoveToTarget;
using app.AI.CommonEvaluator;
using app.Em5400.Evaluator;
using app.Em5400.Action;
namespace app.Em5400.Goal
{
	public class Battle : Base
	{
		/// <summary>
		/// Counts up to a random interval drawn from the directive's attack interval range, and is
		/// reset whenever either near attack terminates.
		/// </summary>
		TinyTimer AttackTimer = new TinyTimer();
		public override bool precondition()
		{
			return hasTarget();
		}
		protected override void activateOwn()
		{
			base.activateOwn();
			Em5400Directive dir = Context.CurrentDirective;
			// Without a directive there are no parameters to read, so the goal fails instead of
			// building sub-goals.
			if (dir == null)
			{
				sendFailEvent();
				return;
			}
			Em5400Directive.CommonParam param = dir.MyCommonParam;
			AITarget target = new AITarget();
			target.TargetObj = Context.Target;
			AttackTimer.set(Util.getRandF(param.AttackIntervalSecMin, param.AttackIntervalSecMax), false, TinyTimer.Mode.Up);
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			// 接近（遠距離）
			TargetApproach approach = new TargetApproach();
			SubGoalUpdater.addBasicGoal(approach);

			SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.Random;
			// Interrupt weights: the stab always gets 100, and the grab stays at 0 unless the
			// think state is UseGrapple, where it takes the directive's GrappleProbability, e.g.
			// 100 against 30.
			float nearAttackWeight = 100.0f;
			float grappleWeight = 0f;
			if (Context.currentThinkState == ThinkState.UseGrapple)
			{
				nearAttackWeight = 100.0f;
				grappleWeight = dir.MyCommonParam.GrappleProbability;
			}
			// 近距離刺し攻撃が作るサブゴール
			NearStabAttack nearAttack = new NearStabAttack();
			nearAttack.scoreWeight = nearAttackWeight;
			// However the attack ends, the next one has to wait for a fresh interval and for
			// IsAttackable to be raised again.
			nearAttack.TerminateHandler += () =>
			{
				AttackTimer.reset();
				MyStatus.IsAttackable = false;
			};
			SubGoalUpdater.addInterruptGoal(nearAttack);

			NearGrappleAttack nearGrappleAttack = new NearGrappleAttack();
			nearGrappleAttack.scoreWeight = grappleWeight;
			nearGrappleAttack.TerminateHandler += () =>
			{
				AttackTimer.reset();
				MyStatus.IsAttackable = false;
			};
			SubGoalUpdater.addInterruptGoal(nearGrappleAttack);
		}
		protected override bool processOwn()
		{
			// IsAttackable is raised only when the timer check passes and the action controller
			// also holds the attack right; otherwise the flag keeps its value.
			if (AttackTimer.checkUpdate(true))
			{
				if (MyAction.hasAttackRight)
				{
					MyStatus.IsAttackable = true;
				}
			}
			updateMoveDesire();
			// IsBattle turns false once the think component has no target, and that ends the
			// battle goal with a failure.
			if (!MyStatus.IsBattle)
			{
				sendFailEvent();
			}
			return base.processOwn();
		}
	}

	/// <summary>
	/// 空中からターゲットに向かって接近する
	/// </summary>
	public class TargetApproach : Base
	{
		public override bool precondition()
		{
            return hasTarget();
		}
		protected override void activateOwn()
		{
			base.activateOwn();
			Em5400Directive dir = Context.CurrentDirective;
			if (dir == null)
			{
				sendFailEvent();
				return;
			}
			Em5400Directive.CommonParam param = dir.MyCommonParam;
			AITarget target = new AITarget();
			target.TargetObj = Context.Target;
			// 通常移動
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			// Flies toward the target with an upward offset of 0.8 and an end distance of 0.2,
			// using action code 5 with sub-number 0.
			VolumeSpaceMoveToTarget fly = new VolumeSpaceMoveToTarget(target, new via.vec3(0, 0.8f, 0));
			fly.moveActionCode = new ActionCode(5, 0);
			fly.endDistance = 0.2f;
			SubGoalUpdater.addBasicGoal(fly);

			SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			GroundToFly ground = new GroundToFly();
			SubGoalUpdater.addInterruptGoal(ground);
			SideMove sideMove = new SideMove();
			// Side moves are gated by a range test against SideMoveStartDist plus a ray check
			// toward the target.
			sideMove.evaluation.addEvaluator(new InRange(target, param.SideMoveStartDist, false));
			// ターゲットを見失った時にも直線移動の為にサイドムーブを有効にする
			sideMove.evaluation.addEvaluator(new IsRayCheckTarget());
			sideMove.distRange = param.SideMoveRangeDist;
			SubGoalUpdater.addInterruptGoal(sideMove);
		}
	}

	/// <summary>
	/// 近距離刺し攻撃を仕掛ける
	/// </summary>
	public class NearStabAttack : Base
	{
        private float EndDist = 0.7f;
        private TinyTimer FailTimer = new TinyTimer();
        private float Speed;
        public override bool precondition()
        {
            // A target already under an external motion task is not stabbed, whatever IsAttackable
            // says.
            if (Context.targetStatus != null && Context.targetStatus.isSetMotionExternalTask)
            {
                return false;
            }
            return hasTarget() && MyStatus.IsAttackable;
        }
        protected override void activateOwn()
		{
			base.activateOwn();
            // The current speed is saved here and restored in terminateOwn, because the chest
            // approach below overwrites Context.moveSpeed.
            Speed = Context.moveSpeed;
            Em5400Directive dir = Context.CurrentDirective;
			if (dir == null)
			{
				sendFailEvent();
				return;
			}
			Em5400Directive.CommonParam currentParam = dir.MyCommonParam;
			via.GameObject target = Context.Target;
            // Em5400Status.IsAttack reports the think component's isAttackThink, and this goal
            // clears the flag again in terminateOwn.
            Context.isAttackThink = true;
            // The chest approach below fails the whole attack once this timer reaches
            // AttackFailTime.
            FailTimer.set(currentParam.AttackFailTime, false, TinyTimer.Mode.Up);
			// ターゲットの周りをホバリングしながらループする
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
			// The curve's end point is set in the target's local frame: 2 units along its Z axis,
			// at least 1 unit up plus a random extra, with a random sideways shift. transformCoord
			// then turns it into world space.
			via.vec3 localPos = new via.vec3(Util.getRandF(-1.5f, 1.5f), Util.getRandF(0.0f, 0.5f) + 1.0f, 2.0f);
			via.vec3 targetPos = via.vector.transformCoord(localPos, target.Transform.WorldMatrix);
            // Start and end tangents mix this object's forward and up axes with random scales. The
            // +1 shifts each draw, so a draw of -11 gives a forward factor of -10 and a draw of 4
            // gives an up factor of 5.
            HermiteCurveMove hermite = new HermiteCurveMove(Context.GameObject.Transform.Position, targetPos, Context.GameObject.Transform.AxisZ * (Util.getRandF(-11, 9) + 1) + Context.GameObject.Transform.AxisY * (Util.getRandF(-6, 4) + 1), Context.GameObject.Transform.AxisZ * (Util.getRandF(-11, 9) + 1) + Context.GameObject.Transform.AxisY * (Util.getRandF(-6, 4) + 1));
			hermite.ActionCode = new ActionCode(5, 1);
			SubGoalUpdater.addBasicGoal(hermite);
			
			// Basic goals are added in the order curve, hover, chest approach, strike; a hover
			// failure fails the whole attack, and its duration is drawn from the directive's
			// hovering range.
			MenaceHovering hovering = new MenaceHovering();
			// 脅威ホバリング（Failで終了）
            
			hovering.FailHandler += () =>
			{
				sendFailEvent();
			};
			hovering.hoveringTime = Util.getRandF(currentParam.AttackHoveringSecMin, currentParam.AttackHoveringSecMax);
			SubGoalUpdater.addBasicGoal(hovering);

			// The chest offset is measured once here, so the approach aims at the chest height
			// relative to the origin that the target had at activation.
			AITarget aiTarget = new AITarget
			{
				TargetObj = target,
				OffsetPos = target.Transform.getJointByHash(HumanJoint.Hash.Chest).Position - target.Transform.Position 
			};
			NoNavigationMoveToTarget touch = new NoNavigationMoveToTarget(aiTarget, EndDist, new  ActionCode(5, 1));
			// The handler always returns false; its only effect is to hand back the attack right
			// and fail the attack once FailTimer has run out.
			touch.EndHandler = () =>
			{
				if (FailTimer.checkUpdate(false))
				{
					MyAction.returnAttackRight();
					sendFailEvent();
				}
				return false;
			};
			// 水平移動時は移動速度を変える
			touch.ActivateHandler += () =>
			{
				// Road 接近開始時に移動速度を変更する
				Context.moveSpeed = currentParam.AttackSpeed;
			};
			touch.TerminateHandler += () =>
			{
				// Road 接近終了時に通常速度に戻す
				Context.moveSpeed = currentParam.DefaultSpeed;
			};
			SubGoalUpdater.addBasicGoal(touch);

			Attack attack = new Attack();
			attack.ActivateHandler += () =>
			{
				// Success is reported as soon as the strike activates, not when it finishes.
				sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal(attack);
		}
		protected override bool processOwn()
		{
			// Returns false, so the goal's outcome comes from the success and fail events raised
			// through its sub-goals.
			return false;
		}
		protected override void terminateOwn()
		{
			base.terminateOwn();
            // Restores the speed saved at activation, which can differ from the DefaultSpeed that
            // the approach's terminate handler set, and clears the attacking flag.
            Context.moveSpeed = Speed;
            Context.isAttackThink = false;
        }
	}

	public class StrikeAttack : Base
	{
		public override bool precondition()
		{
            return hasTarget();
		}
		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			Attack motion = new Attack();
			// Unlike the near attacks, this plays the strike directly, with no approach, timer or
			// attack-right handling of its own.
			motion.attackType = Attack.Type.Strike;
			SubGoalUpdater.addBasicGoal(motion);
		}
	}

	/// <summary>
	/// 近距離掴み攻撃を仕掛ける
	/// </summary>
	public class NearGrappleAttack : Base
	{
        /// <summary>
        /// Stop distance for the chest approach, wider than NearStabAttack's 0.7.
        /// </summary>
        private float EndDist = 1.0f;
        private TinyTimer FailTimer = new TinyTimer();
        private float Speed;
        public override bool precondition()
		{
            // Needs a known target status that is not already grappled, so a target that is being
            // held is not grabbed again.
            return hasTarget() && MyStatus.IsAttackable && (Context.targetStatus!=null && !Context.targetStatus.IsGrapple);
		}
		protected override void activateOwn()
		{
			base.activateOwn();
            Speed = Context.moveSpeed;
            Em5400Directive dir = Context.CurrentDirective;
			if (dir == null)
			{
				sendFailEvent();
				return;
			}
            Context.isAttackThink = true;
            Em5400Directive.CommonParam currentParam = dir.MyCommonParam;
			via.GameObject target = Context.Target;
            FailTimer.set(currentParam.AttackFailTime, false, TinyTimer.Mode.Up);
			// ターゲットの周りをホバリングしながらループする
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
			via.vec3 localPos = new via.vec3(Util.getRandF(-1.5f, 1.5f), Util.getRandF(0.0f, 0.5f) + 1.0f, 2.0f);
			via.vec3 targetPos = via.vector.transformCoord(localPos, target.Transform.WorldMatrix);
			HermiteCurveMove hermite = new HermiteCurveMove(Context.GameObject.Transform.Position, targetPos, Context.GameObject.Transform.AxisZ * (Util.getRandF(-11, 9) + 1) + Context.GameObject.Transform.AxisY * (Util.getRandF(-6, 4) + 1), Context.GameObject.Transform.AxisZ * (Util.getRandF(-11, 9) + 1) + Context.GameObject.Transform.AxisY * (Util.getRandF(-6, 4) + 1));
			hermite.ActionCode = new ActionCode(5, 1);
			SubGoalUpdater.addBasicGoal(hermite);
			
			// 脅威ホバリング（Failで終了）
			MenaceHovering hovering = new MenaceHovering();
			hovering.FailHandler += () =>
			{
				sendFailEvent();
			};
			hovering.hoveringTime = Util.getRandF(currentParam.AttackHoveringSecMin, currentParam.AttackHoveringSecMax);
			SubGoalUpdater.addBasicGoal(hovering);

			AITarget aiTarget = new AITarget
			{
				TargetObj = target,
				OffsetPos = target.Transform.getJointByHash(HumanJoint.Hash.Chest).Position - target.Transform.Position 
			};
			NoNavigationMoveToTarget touch = new NoNavigationMoveToTarget(aiTarget, EndDist, new  ActionCode(5, 1));
			touch.EndHandler = () =>
			{
				if (FailTimer.checkUpdate(false))
				{
					MyAction.returnAttackRight();
					sendFailEvent();
				}
				return false;
			};
			// 水平移動時は移動速度を変える
			touch.ActivateHandler += () =>
			{
				// Road 接近開始時に移動速度を変更する
				Context.moveSpeed = currentParam.AttackSpeed;
			};
			touch.TerminateHandler += () =>
			{
				// Road 接近終了時に通常速度に戻す
				Context.moveSpeed = currentParam.DefaultSpeed;
			};
			SubGoalUpdater.addBasicGoal(touch);

			// After the approach, GrappleToAttack plays the lunge; the grab itself is reached
			// through the ToGrapple interrupt below.
			GrappleToAttack motion = new GrappleToAttack();
			motion.SuccessHandler += () => {
				sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal(motion);

			// ToGrapple becomes eligible once Em5400StrikeController accepts a grab and raises
			// IsGrappleAttackHit; its activation alone counts as success for this attack.
			SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			// つかみ派生
			ToGrapple toGrapple = new ToGrapple();
			toGrapple.ActivateHandler += () =>
			{
				sendSuccessEvent();
			};
			SubGoalUpdater.addInterruptGoal(toGrapple);
		}
		protected override bool processOwn()
		{
			return false;
		}
		protected override void terminateOwn()
		{
			base.terminateOwn();
            Context.moveSpeed = Speed;
            Context.isAttackThink = false;
        }
	}

	public class ToGrapple : Base
	{
		public override bool precondition()
		{
			// Eligible only after a grab hit was accepted, and only while the target is not
			// already grappled.
			return MyStatus.IsGrappleAttackHit && (Context.targetStatus != null && !Context.targetStatus.IsGrapple);
		}
		protected override void activateOwn()
		{
			base.activateOwn();
            // Clearing the flag on activation keeps this interrupt from triggering again while the
            // grab plays, and the flag is cleared once more when the grab succeeds.
            MyStatus.IsGrappleAttackHit = false;
            Grapple grapple = new Grapple(app.Em5400.Action.Grapple.Type.Stab);
			grapple.SuccessHandler += () =>
			{
				sendSuccessEvent();
                MyStatus.IsGrappleAttackHit = false;
			};
			SubGoalUpdater.addBasicGoal(grapple);
		}
		protected override bool processOwn()
		{
			return false;
		}
	}
}
