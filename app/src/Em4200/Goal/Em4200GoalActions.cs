using via;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em4200.Goal
{
	/// <summary>
	/// 登場: runs the appear action once while an appear type is set and the creature has not
	/// appeared yet.
	/// </summary>
	public class Appear : Base
	{
		public Appear()
		{
			evaluation.addEvaluator(new Enemy.Evaluator.IsAppeared { IsInverse = true });
			evaluation.addEvaluator(new Em4200.Evaluator.IsAppearSpecified());
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.addBasicGoal(new app.AI.CommonGoal.Action
			{
				ActionCode = new ActionCode((int)Em4200.Action.ActionNo.Appear),
				DoWaitPermitted = false
			});
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			// Set on any termination, so the appear action is never retried.
			myStatus.isAppeared = true;
		}
	}

	/// <summary>
	/// 待機 (action 0); Type 1 is the wait after the target was lost. Weighted low so any other
	/// scoring goal wins.
	/// </summary>
	public class Idle : Base
	{
		private readonly bool IsForLostTarget;

		public Idle(bool isForLostTarget)
		{
			IsForLostTarget = isForLostTarget;
			scoreWeight = 0.1f;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.addBasicGoal(new app.AI.CommonGoal.Action
			{
				ActionCode = new ActionCode(0, IsForLostTarget ? 1 : 0),
				DoWaitPermitted = true
			});
		}
	}

	/// <summary>
	/// 固定: stays where it was placed (the Fixed think state) until a target turns up.
	/// </summary>
	public class Fixed : Base
	{
		public Fixed()
		{
			evaluation.addEvaluator(new Enemy.Evaluator.HasTarget { IsInverse = true });
			evaluation.addEvaluator(new Enemy.Evaluator.IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Fixed));
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.addBasicGoal(new Idle(false));
		}

		protected override bool processOwn()
		{
			base.processOwn();
			if (Context.Target != null)
			{
				sendFailEvent();
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// 徘徊: walks the waypoints of wayPointName while in the Wanderer state with no target; fails
	/// as soon as a target appears.
	/// </summary>
	public class Wander : Base
	{
		private via.navigation.map.NodeInfo CurrentNode;
		private app.AI.CommonGoal.MoveToTarget MoveToGoal;
		private CommandActionController CommandAction;
		private TinyTimer RestartTimer = new TinyTimer();

		public Wander()
		{
			evaluation.addEvaluator(new Enemy.Evaluator.HasTarget { IsInverse = true });
			evaluation.addEvaluator(new Enemy.Evaluator.IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Wanderer));
		}

		public override bool precondition()
		{
			return Context.wander.isValid;
		}

		protected override void doSetup()
		{
			base.doSetup();
			MoveToGoal = new app.AI.CommonGoal.MoveToTarget();
			MoveToGoal.aiTarget = new AITarget();
			CommandAction = Context.GameObject.getComponent<CommandActionController>();
			Context.wander.mapName = Context.wayPointName;
			Context.wander.evaluateType = AIWanderHelper.EvaluateType.Nearest;
			Context.wander.isPassedNodeRecordInfluence = true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			Context.wander.start();
			CurrentNode = Context.wander.nextNode;
			MoveToGoal.endDistance = Context.wander.agentDetectRadius;
			SubGoalUpdater.addBasicGoal(MoveToGoal);
		}

		protected override bool processOwn()
		{
			if (CurrentNode == null)
			{
				CommandAction.requestCommandAction(new ActionCode(0));
			}
			else
			{
				CommandAction.requestCommandAction(new ActionCode(3), 1.0f, MathEx.xzAngleDeg(Context.navigation.navigationVector));
			}

			if (Context.Target != null)
			{
				sendFailEvent();
				return true;
			}

			CurrentNode = Context.wander.nextNode;

			if (RestartTimer.isSet && RestartTimer.checkUpdate())
			{
				Context.wander.start();
				RestartTimer.clear();
			}

			// With no next node, wait 0.5 s and start the wander again.
			if (CurrentNode == null)
			{
				if (!RestartTimer.isSet)
				{
					RestartTimer.set(0.5f, false, TinyTimer.Mode.Up);
				}
				return true;
			}

			MoveToGoal.aiTarget.TargetPos = CurrentNode.Pos;
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			Context.wander.stop();
		}
	}

	/// <summary>
	/// Navigates to outerTarget, moving (action 3) along the path and waiting (action 0) while no
	/// path is usable; succeeds on arrival. A failed search is retried after 0.5 s.
	/// </summary>
	public class MoveToTarget : Base
	{
		private CommandActionController CommandAction;
		private TinyTimer RestartTimer = new TinyTimer();
		private float MoveAngle;
		private bool IsTargeting;

		protected override void doSetup()
		{
			base.doSetup();
			CommandAction = Context.GameObject.getComponent<CommandActionController>();
		}

		public override bool precondition()
		{
			return myTarget != null;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			IsTargeting = true;
			MoveAngle = MathEx.xzAngleDeg(Context.GameObject.Transform.AxisZ);
			Context.navigation.delegateHandle.NavigationUpdateDelegate += navUpdate;
			Context.navigation.delegateHandle.NavigationCompleteDelegate += navComplete;
			Context.navigation.delegateHandle.NavigationFailDelegate += navFailed;
			Context.navigation.start(myTarget.Transform.Position);
		}

		protected override bool processOwn()
		{
			base.processOwn();
			if (myTarget == null)
			{
				sendFailEvent();
				return true;
			}

			Context.navigation.targetPos = myTarget.Transform.Position;
			if (Context.navigation.aiTarget != null)
			{
				Context.navigation.aiTarget.TargetPos = myTarget.Transform.Position;
			}

			if (RestartTimer.isSet && RestartTimer.checkUpdate())
			{
				Context.navigation.restartNavi();
				RestartTimer.clear();
				IsTargeting = true;
			}

			if (!IsTargeting || !Context.navigation.valid || !Context.navigation.currentPathInfo.valid ||
				Context.navigation.result == AINavigationHelper.ResultType.Fail)
			{
				CommandAction.requestCommandAction(new ActionCode(0));
			}
			else
			{
				CommandAction.requestCommandAction(new ActionCode(3), 1.0f, MoveAngle);
			}
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			Context.navigation.stop();
			if (Context.navigation.delegateHandle != null)
			{
				Context.navigation.delegateHandle.NavigationUpdateDelegate -= navUpdate;
				Context.navigation.delegateHandle.NavigationCompleteDelegate -= navComplete;
				Context.navigation.delegateHandle.NavigationFailDelegate -= navFailed;
			}
		}

		private void navUpdate(via.navigation.NavigationInfo navInfo)
		{
			IsTargeting = true;
			MoveAngle = MathEx.xzAngleDeg(navInfo.NavigationVector);
		}

		private void navComplete()
		{
			IsTargeting = false;
			sendSuccessEvent();
		}

		private void navFailed(via.navigation.FailReport failReport)
		{
			IsTargeting = false;
			MoveAngle = 0.0f;
			RestartTimer.set(0.5f, false, TinyTimer.Mode.Up);
		}
	}

	/// <summary>
	/// 接敵: chases the target; a change of target fails the goal so it is chosen again for the new
	/// one.
	/// </summary>
	public class Follow : Base
	{
		private MoveToTarget MoveTo;

		public Follow(Em4200Think think)
		{
			evaluation.addEvaluator(new Enemy.Evaluator.HasTarget());
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			myTarget = Context.Target;
			MoveTo = new MoveToTarget { outerTarget = myTarget };
			MoveTo.SuccessHandler += () => { sendSuccessEvent(); };
			SubGoalUpdater.addBasicGoal(MoveTo);
		}

		protected override bool processOwn()
		{
			base.processOwn();
			if (isChangeTarget())
			{
				sendFailEvent();
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Shared form of the Em4200 interrupt goals: the given action aimed at the target, steering
	/// toward it when it starts.
	/// </summary>
	public abstract class TargetActionBase : Base
	{
		private readonly int ActionNo;
		private readonly int ActionType;

		protected TargetActionBase(Em4200.Action.ActionNo actionNo, int actionType = CommandAction.InvalidActionType)
		{
			ActionNo = (int)actionNo;
			ActionType = actionType;
			evaluation.addEvaluator(new Enemy.Evaluator.HasTarget());
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.addBasicGoal(new ActionTargetWithStick
			{
				ActionCode = new ActionCode(ActionNo, ActionType),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1.0f,
				RequestTargetDirectionOnExecute = true
			});
		}
	}

	/// <summary>掴み: follows an attack that hit with the grab, unless the grab is cooling down.</summary>
	public class Grapple : TargetActionBase
	{
		public Grapple(Em4200Think think)
			: base(Em4200.Action.ActionNo.Grapple)
		{
			evaluation.addEvaluator(new Enemy.Evaluator.CanGrapple());
			evaluation.addEvaluator(new Em4200.Evaluator.IsSucceededAttackToGrapple());
			evaluation.addEvaluator(new Em4200.Evaluator.IsGrappleInterval { IsInverse = true });
			scoreWeight = 10.0f;
		}
	}

	/// <summary>馬乗り: once the target has stayed in mounting range for the directive's stayTime.</summary>
	public class MountTry : TargetActionBase
	{
		public MountTry(Em4200Think think)
			: base(Em4200.Action.ActionNo.MountTry)
		{
			evaluation.addEvaluator(new Enemy.Evaluator.CanGrapple());
			evaluation.addEvaluator(new Em4200.Evaluator.MountStay());
			evaluation.addEvaluator(new Enemy.Evaluator.HasAttackRight());
			evaluation.addEvaluator(new Em4200.Evaluator.IsAttackInterval { IsInverse = true });
		}
	}

	/// <summary>突進: at a target in sight, unless the rush or the attacks are cooling down.</summary>
	public class Rush : TargetActionBase
	{
		public Rush(Em4200Think think)
			: base(Em4200.Action.ActionNo.Rush)
		{
			evaluation.addEvaluator(new Em4200.Evaluator.IsFoundSightToTarget());
			evaluation.addEvaluator(new Em4200.Evaluator.IsRushInterval { IsInverse = true });
			evaluation.addEvaluator(new Enemy.Evaluator.HasAttackRight());
			evaluation.addEvaluator(new Em4200.Evaluator.IsAttackInterval { IsInverse = true });
		}
	}

	/// <summary>
	/// The breaths: the single one while calm at a near target in sight; when angry the wide
	/// two-stage one at a near target and the aimed two-stage one (BreathForce) at a farther one.
	/// </summary>
	public abstract class BreathBase : TargetActionBase
	{
		protected BreathBase(Em4200.Action.ActionNo actionNo, int actionType, bool isAnger)
			: base(actionNo, actionType)
		{
			evaluation.addEvaluator(new Em4200.Evaluator.IsAnger { IsInverse = !isAnger });
			evaluation.addEvaluator(new Enemy.Evaluator.HasAttackRight());
			evaluation.addEvaluator(new Em4200.Evaluator.IsAttackInterval { IsInverse = true });
		}
	}

	public class BreathSimple : BreathBase
	{
		public BreathSimple(Em4200Think think)
			: base(Em4200.Action.ActionNo.Breath, (int)Em4200.Action.Breath.Type.Simple, false)
		{
			evaluation.addEvaluator(new Em4200.Evaluator.CanBreathOcculude());
		}
	}

	public class Breath : BreathBase
	{
		public Breath(Em4200Think think)
			: base(Em4200.Action.ActionNo.Breath, (int)Em4200.Action.Breath.Type.Horizontal, true)
		{
			evaluation.addEvaluator(new Em4200.Evaluator.CanBreathOcculude());
		}
	}

	public class BreathForce : BreathBase
	{
		public BreathForce(Em4200Think think)
			: base(Em4200.Action.ActionNo.BreathForce, CommandAction.InvalidActionType, true)
		{
			evaluation.addEvaluator(new Em4200.Evaluator.CanBreathForceOcculude());
			evaluation.addEvaluator(new Em4200.Evaluator.CanBreathOcculude { IsInverse = true });
		}
	}
}
