/*
 * Builds movement goals that steer an agent toward either a game object or a fixed position. The
 * shared base registers climb, descend and door-opening interrupt goals, chosen in FirstScore
 * mode. Each subclass then adds one basic goal, MoveToTarget or MoveToPosition, that carries the
 * base's move behavior, end distance and EndHandler. precondition fails until both the destination
 * and a move behavior are set, so goals made with the parameterless constructors fail it as these
 * classes stand.
 */
using app.AI;
using app.AI.CommonGoal;
using System;

namespace app.Em3600.Goal
{
	public class DefaultMoveToBase : Base
	{
		/// <summary>
		/// Copied into the basic move goal during activation, so it must be assigned before
		/// activateOwn runs; assigning it later does not reach a move goal that already exists.
		/// </summary>
		public Func<MoveToTarget.MoveInfo, bool> EndHandler;
		protected MoveBehaviorBase MoveGoal;
		/// <summary>
		/// Passed on as the basic goal's end distance; the constructors default it to 1.0.
		/// </summary>
		protected float EndDistance;
		public DefaultMoveToBase() { }

		public DefaultMoveToBase(MoveBehaviorBase moveGoal, float endDistance = 1.0f)
		{
			MoveGoal = moveGoal;
			EndDistance = endDistance;
		}

		public override bool precondition()
		{
			return MoveGoal != null;
		}
		protected override void activateOwn()
		{
			base.activateOwn();

			// Sets the arbitration mode for the interrupt goals added below, which are registered
			// in the order climb, descend, door open.
			SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			var climb = new Climb() { MoveGoal = MoveGoal };
			SubGoalUpdater.addInterruptGoal(climb);

			var decend = new Descend() { MoveGoal = MoveGoal };
			SubGoalUpdater.addInterruptGoal(decend);

			var doorOpen = new DoorOpen();
			// Besides DoorOpen's own precondition, this evaluator ties the door goal to the
			// current route being near a door.
			doorOpen.evaluation.addEvaluator(new AI.CommonEvaluator.CurrentRouteNearDoor());
			SubGoalUpdater.addInterruptGoal(doorOpen);
		}
	}

	public class DefaultMoveToTarget : DefaultMoveToBase
	{
		protected via.GameObject Target;

		public DefaultMoveToTarget() { }

		public DefaultMoveToTarget(via.GameObject target, MoveBehaviorBase moveGoal, float endDistance = 1.0f) : base(moveGoal, endDistance)
		{
			Target = target;
		}

		public override bool precondition()
		{
			if (Target == null)
			{
				return false;
			}
			return base.precondition();
		}
		protected override void activateOwn()
		{
			// The base call comes first, so the interrupt goals exist before the single basic goal
			// is added.
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			var video = new MoveToTarget(Target);
			video.moveGoal = MoveGoal;
			video.endDistance = EndDistance;
			video.EndHandler = EndHandler;
			SubGoalUpdater.addBasicGoal(video);
		}
	}


	public class DefaultMoveToPosition : DefaultMoveToBase
	{
		private via.vec3? TargetPos = null;

		public DefaultMoveToPosition() { }

		public DefaultMoveToPosition(via.vec3 targetPos, MoveBehaviorBase moveGoal, float endDistance = 1.0f) : base(moveGoal, endDistance)
		{
			TargetPos = targetPos;
		}

		public override bool precondition()
		{
			if (TargetPos == null)
			{
				return false;
			}
			return base.precondition();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// Casting the nullable throws when TargetPos is null; precondition returns false in
			// that case.
			var video = new MoveToPosition((via.vec3)TargetPos);
			video.moveGoal = MoveGoal;
			video.endDistance = EndDistance;
			video.EndHandler = EndHandler;
			SubGoalUpdater.addBasicGoal(video);
		}
	}
}
