/*
 * Turn attack goal that picks a variant of action 6 from where the target sits relative to this
 * character: front 0, back 3, left 2 or right 1, each tested over 90 degrees. The chosen code
 * plays as the only step-mode sub-goal.
 */
using via;
using app.Em3000.Evaluator;
using app.Command;
using via.motion;

namespace app.Em3000.Goal
{
	/// <summary>
	/// ターン攻撃（イベント発生のための方向転換）ゴールクラス
	/// </summary>
	public class TurnAttack : Base
	{
		private ActionCode _ActionCode;

		public bool _IsAttack;
		
		public override bool precondition()
		{
			return hasTarget();
		}
		
		/// <summary>
		/// 有効化時に呼ばれる関数
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			// The tests run in order, so a position that passes several takes the first match; if
			// none pass, _ActionCode keeps its earlier value.
			if(MathEx.isFrontDeg(GameObject.Transform, Context.Target.Transform.Position, 90.0f))
			{
				_ActionCode = new ActionCode(6 /* ターン攻撃 */, 0);
			}
			else if (MathEx.isBackDeg(GameObject.Transform, Context.Target.Transform.Position, 90.0f))
			{
				_ActionCode = new ActionCode(6 /* ターン攻撃 */, 3);
			}
			else if (MathEx.isLeftDeg(GameObject.Transform, Context.Target.Transform.Position, 90.0f))
			{
				_ActionCode = new ActionCode(6 /* ターン攻撃 */, 2);
			}
			else if (MathEx.isRightDeg(GameObject.Transform, Context.Target.Transform.Position, 90.0f))
			{
				_ActionCode = new ActionCode(6 /* ターン攻撃 */, 1);
			}

			
			var mov = new app.AI.CommonGoal.Action()
			{
				ActionCode = _ActionCode
			};
			SubGoalUpdater.addBasicGoal(mov);
			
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
