/*
 * Fallback goal whose precondition is always true. It idles with a single Idle action and sends a
 * fail event once MyThink.BattleMode is no longer Chapter3Battle1FinalEnd.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 何もしない
	/// </summary>
	public class Chapter3Battle1FinalEnd : Base
	{
		public override bool precondition()
		{
			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

            // Step mode, with the Idle action as the only basic goal.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            var act = new AI.CommonGoal.Action
            {
                ActionCode = new ActionCode((int)app.Em3000.Action.ActionNo.Idle)
            };
            SubGoalUpdater.addBasicGoal(act);
		}

		protected override bool processOwn()
		{
            // Both branches return true; only the fail event distinguishes them.
            if (MyThink.BattleMode != Em3000Think.Mode.Chapter3Battle1FinalEnd)
            {
                sendFailEvent();
                return true;
            }
			return true;
		}
    }
}
