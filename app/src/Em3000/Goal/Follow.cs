/*
 * Chase goal. Activation caches the context target, restores normal model scale unless the enemy
 * is grappling, and adds a MoveToTarget sub-goal that sends success on arriving within 0.4, plus
 * an OpenDoor interrupt gated by CurrentRouteNearDoor and an inverted IsOpenDoor. Each update sets
 * the walk speed and fails once the context target changes.
 */
using via;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 追跡ゴールクラス
	/// </summary>
	public class Follow : Base
	{
		public override bool precondition()
		{
			return hasTarget();
		}

		protected override void doSetup()
		{
			base.doSetup();
		}

		/// <summary>
		/// 有効化時に呼ばれる関数
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
			Target = this.Context.Target;
			
			// The weapon scale change and the uniform ModelScale from the common directive are
			// applied together, and both are skipped while grappling.
			if (false == MyStatus.IsGrapple)
			{
				MyAction.changeScaleWeapon();
				
				GameObject.Transform.LocalScale = new vec3(
					MyThink.BattleDirective.common.ModelScale,
					MyThink.BattleDirective.common.ModelScale,
					MyThink.BattleDirective.common.ModelScale);
			}

			var mov = new MoveToTarget()
			{
				target = Target,
				startupWaitForNav = true,
				endDistance = 0.4f
			};
			mov.SuccessHandler += (() =>
			{
				sendSuccessEvent();
			});
			SubGoalUpdater.addBasicGoal(mov);
			MyAction.IsDamageEnd = false;
			var door = new OpenDoor();
			door.evaluation.addEvaluator(new app.AI.CommonEvaluator.CurrentRouteNearDoor());
			door.evaluation.addEvaluator(new app.Em3000.Evaluator.IsOpenDoor()
			{
				IsInverse = true
			});
			SubGoalUpdater.addInterruptGoal(door);
		}

		protected override bool processOwn()
		{
			if(isChangeTarget())
			{
				sendFailEvent();
				return true;
			}
			MyAction.setWalkSpeed();
			return false;
		}

		/// <summary>
		/// 無効化時に呼ばれる関数
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
