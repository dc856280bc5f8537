/*
 * Idle goal that is always eligible and plays action code 0 as a step-mode sub-goal.
 */
using via;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 待機ゴールクラス
	/// </summary>
	public class Idle : Base
	{
		public override bool precondition()
		{
			return true;
		}
		
		/// <summary>
		/// 有効化時に呼ばれる関数
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;
			
			var mov = new app.AI.CommonGoal.Action()
			{
				ActionCode = new ActionCode(0)
			};
			SubGoalUpdater.addBasicGoal(mov);
		}
		
		protected override bool processOwn()
		{
			// The goal fails as soon as the battle mode is no longer Idle, and returns true in
			// both branches.
			if (MyThink.BattleMode != Em3000Think.Mode.Idle)
			{
				sendFailEvent();
				return true;
			}
			
			return true;
		}
	}
}
