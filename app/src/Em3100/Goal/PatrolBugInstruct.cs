/*
 * Patrol goal that walks toward a given object and keeps MyStatus.HasDoorInPath updated from
 * navigation path queries. On activation it hooks a navigation-update handler, starts navigation
 * to the target, and adds a stick-driven walk action. On termination it clears the think's outer
 * target, unhooks the handler and stops navigation. It is eligible only with a target while the
 * think type is Patrol or Birthday_Patrol.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Collision;
using app.Em3100.Action;
using app.Em3100.Message;
using app.AI.CommonEvaluator;
using app.Em3100.Evaluator;
using via.navigation;

namespace app.Em3100.Goal
{
	/// <summary>
	/// パトロール中にターゲットへ向かって移動し、
	/// 経路上にドアがあるかをステータスに記録するGoalです
	/// </summary>
	public class PatrolBugInstruct : Base
	{
		/// <summary>
		/// constructor
		/// </summary>
		public PatrolBugInstruct(via.GameObject target) : this(target, 1.0f)
		{ }
		private float TurnRate = 1.0f;


		/// <summary>
		/// constructor
		/// </summary>
		public PatrolBugInstruct(via.GameObject target, float turnRate)
		{
			Target = target;
			// Clamps into 0 to 1, so 1.5 becomes 1.0 and -0.2 becomes 0.0.
			TurnRate = MathEx.clamp01(turnRate);
		}

		protected override void doSetup()
		{
			base.doSetup();
		}

		/// <summary>
		/// 有効チェック
		/// </summary>
		/// <returns>true : 有効</returns>
		public override bool precondition()
		{
			return hasTarget()
				&& ((Context.currentThinkType == ThinkState.Patrol)
				|| Context.currentThinkType == ThinkState.Birthday_Patrol);
		}

		/// <summary>
		/// アクティベート
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			// Sub-goals run in Step mode.
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			MyStatus.HasDoorInPath = false;
			AITarget aiTarget = new AITarget()
			{
				TargetObj = Target
			};
			MyStatus.HasDoorInPath = false;

			// The handler is attached before navigation starts, so the first navigation update
			// already sets the status flag.
			via.navigation.NavigationDelegateHandle Handle = Context.navigation.delegateHandle;
			Handle.NavigationUpdateDelegate += handlerNavigationUpdate;
			Context.navigation.start(aiTarget);
			ActionTargetWithStick setStickAction = new ActionTargetWithStick();
			setStickAction.ActionCode = new ActionCode((int)Action.Walk.Type.Char3_2_5);
			// The stick action steers toward the think's current target at full stick, with the
			// walk code for Char3_2_5.
			setStickAction.Target = Context.Target;
			setStickAction.StickValue = 1.0f;
			setStickAction.RequestTargetDirectionOnExecute = true;
			SubGoalUpdater.addBasicGoal(setStickAction);
		}

		/// <summary>
		/// ゴール非アクティベート
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Context コンテキストのターゲットを null
			Context.setTarget(null, EnemyThinkBase.ReasonType.Outer);

			// The handler is removed only while a delegate is registered, and navigation is
			// stopped afterwards in every case.
			if (Context.navigation.delegateHandle.NavigationUpdateDelegate != null)
			{
				via.navigation.NavigationDelegateHandle delegateNavHandle_ = Context.navigation.delegateHandle;
				delegateNavHandle_.NavigationUpdateDelegate -= handlerNavigationUpdate;

			}
			Context.navigation.stop();
		}

		private void handlerNavigationUpdate(via.navigation.NavigationInfo info)
		{
			via.navigation.PathQueryReport path = info.queryPath();
			// A found path sets the flag when its squared distance exceeds 9, that is when it is
			// longer than 3 units. Without a path the flag is set to true.
			if (path.Exist)
				MyStatus.HasDoorInPath = path.PathInfo.calcDistanceSq() > 3 * 3;
			else
				MyStatus.HasDoorInPath = true;
		}
	}
}
