/*
 * Attack goals for this enemy. Each goal refuses to start while an attack is running and needs a
 * target. On activation it queues one action sub-goal in Step mode, whose handlers feed attack
 * commands to the command requester. GrappleAttack re-aims at the target on the horizontal plane
 * during execution, while GrappleSneakAttack only pushes along its current facing. Each goal
 * reports success when its action sub-goal succeeds.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Em3600.Action;
using via;
using Action = app.AI.CommonGoal.Action;

namespace app.Em3600.Goal
{
	public class Attack : Goal.Base
	{
		/// <summary>
		/// Used as the sub-index of action code 14 built in activateOwn.
		/// </summary>
		public app.Em3600.Action.Attack.Type AttackType;


		/// <summary>
		/// Refuses to start while an attack or grapple attack is already in progress; otherwise it
		/// needs a target.
		/// </summary>
		public override bool precondition()
		{
			if(MyStatus.IsAttack || MyStatus.IsGrappleAttack)
			{
				return false;
			}

			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
			goal.ActionCode = new ActionCode(14, (int)AttackType);
			goal.DoWaitPermitted = true;
			goal.CancelableEnd = true;

			goal.RequestHandler += (ActionCode code) =>
			{
				// For action types other than 5 and 11, the attack is requested along the
				// character's own forward axis, not toward the target.
				if(code.Type != 5 && code.Type != 11)
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.Attack, 1.0f, MyGameObject.Transform.AxisZ);
				}
			};

			goal.ExecuteHandler += (ActionCode code) =>
			{
				// Homing: while the status allows it and a target still exists, each execute
				// re-aims the attack at the target's current position.
				if(MyStatus.IsHomingable && hasTarget())
				{
					MyAction.myCommandRequester.addRequestWithStickTargetPos(app.Command.CommonID.Attack, 1.0f, Context.Target.Transform.Position);
				}
			};
			
			
			goal.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};
			
			SubGoalUpdater.addBasicGoal(goal);
		}

		protected override bool processOwn()
		{
			return false;
		}
	}

	public class GrappleAttack : Goal.Base
	{
		public app.Em3600.Action.GrappleAttack.Type AttackType;

		public override bool precondition()
		{
			if(MyStatus.IsAttack || MyStatus.IsGrappleAttack)
			{
				return false;
			}

			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			app.AI.CommonGoal.ActionTargetWithStick goal = new ActionTargetWithStick();
			goal.ActionCode = new ActionCode(18, (int)AttackType);
			goal.StickValue = 1.0f;
			goal.Target = Context.Target;
			goal.DoWaitPermitted = true;
			goal.RequestTargetDirectionOnExecute = false;
			goal.CancelableEnd = true;

			goal.ExecuteHandler += (ActionCode code) =>
			{
				// The height difference is dropped so the grapple direction stays horizontal; for
				// example, a target at (4,3,0) seen from (0,0,0) gives (4,0,0).
				vec3 dir = goal.Target.Transform.Position - Context.MyGameObject.Transform.Position;
				dir.y = 0;

				dir.normalize();

				MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.Em3600CommandID.GrappleAttack, 1.0f, dir);
			};

			goal.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};

			SubGoalUpdater.addBasicGoal(goal);
		}

		protected override bool processOwn()
		{
			return false;
		}
	}

	public class GrappleSneakAttack : GrappleAttack
	{
		/// <summary>
		/// Replaces the parent setup without calling it: a plain action with no target tracking
		/// that pushes the grapple along the current facing.
		/// </summary>
		protected override void activateOwn()
		{
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
			goal.ActionCode = new ActionCode(18, (int)AttackType);
			goal.DoWaitPermitted = true;

			goal.RequestHandler += (ActionCode code) =>
			{
				MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.Em3600CommandID.GrappleAttack, 1.0f, MyGameObject.Transform.AxisZ);
			};

			goal.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};

			SubGoalUpdater.addBasicGoal(goal);
		}
	}
}
