/*
 * Battle idle goal, eligible only while a target exists, that plays action code 1 as its single
 * step-mode sub-goal and defines no update or exit of its own.
 */
using via;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 待機（戦闘）ゴールクラス
	/// </summary>
	public class IdleBattle : Base
	{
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
			
			var mov = new app.AI.CommonGoal.Action()
			{
				ActionCode = new ActionCode(1)
			};
			SubGoalUpdater.addBasicGoal(mov);
		}
	}
}
