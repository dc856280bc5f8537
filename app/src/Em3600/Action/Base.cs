using via;

namespace app.Em3600.Action
{
	/// <summary>
	/// Base of every Em3600 action: caches the controller, think, status and step components at
	/// setup, plays the motion at the current rank's speed while the action runs, and gives the
	/// attacks their homing parameter and one forward step.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		/// <summary>
		/// Category numbers as EnemyCommandActionBase.isPermitToNext reads them: 0 other, 1 move,
		/// 2 attack, 3 damage, 4 grab.
		/// </summary>
		public enum Category_
		{
			Action = 0,
			Move = 1,
			Attack = 2,
			Damage = 3,
			GrapplePhysical = 4,
			GrappleAttack = Attack,
		}

		/// <summary>Motion layer the actions play on.</summary>
		protected const int MOTION_LAYER = 0;

		protected Em3600ActionController MyAction { get; private set; }
		protected Em3600Think MyThink { get; private set; }
		protected IEm3600Status MyStatus { get; private set; }
		protected StepForward MyStepForward { get; private set; }

		/// <summary>Parameter of the attack that runs; set by the attack at start.</summary>
		protected Em3600Directive.AttackConditionParam UseAttackConditionParam;

		/// <summary>Set once the forward step of the running action has been issued.</summary>
		protected bool ForwardStepFlag;

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);

			MyAction = owner.getComponent<Em3600ActionController>();
			MyThink = owner.getComponent<Em3600Think>();
			MyStatus = Util.getCharacterStatus<IEm3600Status>(owner);
			MyStepForward = owner.getComponent<StepForward>();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);
			ForwardStepFlag = false;
		}

		public override void process()
		{
			base.process();
			MotionMgr.setMotionPlaySpeed(getCurrentRankMotionSpeed());
		}

		public override void end()
		{
			base.end();
			MotionMgr.resetMotionPlaySpeed();
		}

		/// <summary>
		/// Play speed of the motion for the enemy's current rank; actions scale it by their own rate.
		/// </summary>
		protected virtual float getCurrentRankMotionSpeed()
		{
			return enemyActionController.latestAnimationSpeedRateForRank;
		}

		/// <summary>
		/// Steps toward the target once per action when the status marks the step start, by the
		/// parameter's ForwardStepDist; a target closer than one step is the goal itself, so the
		/// step never overshoots.
		/// </summary>
		protected void updateForwardStep(Em3600Directive.AttackConditionParam param)
		{
			if (ForwardStepFlag || param == null || param.ForwardStepDist <= 0f) return;
			if (!MyStatus.isStepForwardStart) return;

			ForwardStepFlag = true;
			var diff = MyThink.Target.Transform.Position - Owner.Transform.Position;
			var normDiff = MathEx.normalize(diff);
			var goalPos = Owner.Transform.Position + (normDiff * param.ForwardStepDist);
			if (MathEx.distanceXZSq(MyThink.Target, Owner) <= MathEx.sq(param.ForwardStepDist))
			{
				goalPos = Owner.Transform.Position + diff;
			}
			MyStepForward.GoalPosition = goalPos;
			MyStepForward.GoalRotation = Owner.Transform.Rotation * via.quaternion.makeRotationArc(Owner.Transform.AxisZ, normDiff);
			MyStepForward.IsStart = true;
		}
	}

	/// <summary>
	/// Base of the Em3600 moves; they count as move actions for the cancel rule.
	/// </summary>
	public abstract class Move : Base
	{
		public override int Category { get { return (int)Category_.Move; } }
	}
}
