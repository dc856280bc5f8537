/*
 * Navigation-driven move goal. Setup caches the Em3600 status, think and action components.
 * Activation configures the navigator and adds the attached movement behaviour as a sub-goal
 * sharing the target. Each move step keeps navigation running and records the real destination.
 * Unless an interrupt sub-goal is active, it also requests the behaviour's move command and steers
 * it. An optional EndHandler can end the move early with success.
 */
using System;
using app.AI.CommonGoal;
using app.AI;
using via;
using via.navigation;

namespace app.Em3600.Goal
{
	public abstract class MoveToBase : app.AI.CommonGoal.MoveToTarget
	{
		/// <summary>
		/// Checked before the base end test; returning true ends the move with success.
		/// </summary>
		public Func<MoveInfo, bool> EndHandler;

		private ActionCode MoveActionCode;
		private IEm3600Status MyStatus;
		protected Em3600Think MyThink;
		private MoveBehaviorBase MoveGoal;

		protected Em3600ActionController MyAction;

		public ActionCode moveActionCode { get { return MoveActionCode; } set { MoveActionCode = value; } }

		public MoveBehaviorBase moveGoal{ get { return MoveGoal; } set { MoveGoal = value; } }

		protected override void doSetup()
		{
			base.doSetup();

			MyStatus = Util.getCharacterStatus<IEm3600Status>(MyGameObject);
			MyThink = (Em3600Think)Context;
			MyAction = MyGameObject.getComponent<Em3600ActionController>();
		}

		protected override void activateOwn()
		{
			// The navigator is reset to normal, ground-based pathing with no corner rounding;
			// moveProcess raises the radius when a wall is ahead.
			MyThink.myNavi.MapName = MyThink.normalModeMapName;
			MyThink.myNavi.CornerCloseRad = 0f;

			MyThink.myNavi.GroundBase = true;

			navigationStopOnTerminate = true;
			base.activateOwn();

			if(MoveGoal != null)
			{
				SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
				SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

				MoveGoal.AiTarget = aiTarget;

				SubGoalUpdater.addBasicGoal(MoveGoal);
			}
		}

		protected override void moveProcess(MoveInfo info)
		{
			if(MyThink.navigation.result != AINavigationHelper.ResultType.Update)
			{
				MyThink.navigation.restartNavi();
			}

			if(MyThink)
			{
				vec3 realDestination = Context.navigation.currentDestination;

				MyThink.moveTargetPos = realDestination;
			}

			if(SubGoalUpdater.isActiveInterrupt == false)
			{
				vec3 moveDir = new vec3();

				// Valid move info uses the navigation-corrected direction; otherwise the direction
				// is a straight line to the target.
				if(info.valid)
				{
					moveDir = MyThink.navigationCorrect.targetCorrectedDirection;
				}
				else
				{
					moveDir = aiTarget.getPosition() - Context.MyGameObject.Transform.Position;
				}

				MyAction.myCommandRequester.addRequest(MoveGoal.MoveComamndID);

				// Direction is steered only once the move command is the running action.
				if(MyAction.myCommandActionController.currentAction != null && MyAction.myCommandActionController.currentAction.commandID == MoveGoal.MoveComamndID)
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.MoveDirection, 1.0f, moveDir.normalize());

					if(MyStatus.IsStrafe)
					{
						vec3 bodyDir = moveDir;
			
						// When strafing, the body faces the target, flattened to the horizontal,
						// only if the target raycast reports no hit; otherwise it faces the move
						// direction.
						if(MyThink.Target != null)
						{
							Collision.CollisionSystem.HitResult result = new Collision.CollisionSystem.HitResult();
							if(SingletonBehavior<EnemyRayCastHolder>.Instance != null && SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref result) == false)
							{
								bodyDir = MyThink.Target.Transform.Position - Context.MyGameObject.Transform.Position;
								bodyDir.y = 0;
								bodyDir = bodyDir.normalize();
							}
						}
						MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.BodyDirection, 1.0f, bodyDir);
					}
				}

				if(MyAction.IsFowardWall)
				{
					MyThink.myNavi.CornerCloseRad = 1.0f;
				}
				else
				{
					MyThink.myNavi.CornerCloseRad = 0f;
				}
			}
		}

		protected override bool checkMoveEnd(MoveInfo info)
		{
			if(EndHandler != null)
			{
				if(EndHandler(info))
				{
					sendSuccessEvent();
					return true;
				}
			}

			return base.checkMoveEnd(info);
		}

	}
}
