/*
 * Goal for the time when no target is known. Activation adds sub-goals chosen by the think mode,
 * and each update raises the anger rate by UnDiscoveryPerSec scaled by the elapsed seconds
 * whenever anger parameters exist.
 */
using via;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 未発見ゴールクラス
	/// </summary>
	public class UnDiscovery : Base
	{
		/// <summary>
		/// 有効化時に呼ばれる関数
		/// </summary>
		protected override void activateOwn()
		{
			// Only the default branch calls base.activateOwn. The Em8000 modes and the retired
			// mode add no sub-goal.
			switch(MyThink._Mode)
			{
				case Em3000Think.Mode.Idle:
					SubGoalUpdater.addBasicGoal(Pool.fetch((int)GoalId.Idle));
					break;
				case Em3000Think.Mode.Chapter3Battle1:
				case Em3000Think.Mode.Chapter3Battle2:
					// Search is added only when a SearchPos exists and is gated on remaining
					// nodes, while Wander uses the inverted check of the same evaluator.
					if (null != MyAction.SearchPos)
					{
						var se = new Search();
						se.evaluation.addEvaluator(new app.Em3000.Evaluator.IsRemainNode());
						SubGoalUpdater.addBasicGoal(se);
					}

					var wa = new Wander();
					wa.evaluation.addEvaluator(new app.Em3000.Evaluator.IsRemainNode()
					{
						IsInverse = true,
					});
					SubGoalUpdater.addBasicGoal(wa);
					break;
				case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
					// ChapterBattle2Finalは廃止
					via.debug.errorLine("[" + (this.ToString() + "]Old ThinkMode Seted !!"));
					break;
				case Em3000Think.Mode.Chapter3Battle1FinalEnd:
					SubGoalUpdater.addBasicGoal(Pool.fetch((int)GoalId.Chapter3Battle1FinalEnd));
					break;
				case Em3000Think.Mode.Em8000Hand:
				case Em3000Think.Mode.Em8000Axe:
				case Em3000Think.Mode.Em8000Scissors:
					break;
				default:
					base.activateOwn();

					SubGoalUpdater.addBasicGoal(new Wander());
					break;
			}
		}

		protected override bool processOwn()
		{
			if (null != MyThink.AngerParam)
			{
				// For example, a rate of 2 per second over a 0.5-second frame adds 1.
				MyStatus.AngerRate += MyThink.AngerParam.UnDiscoveryPerSec * Application.ElapsedSecond;
			}

			return true;
		}
	}
}
