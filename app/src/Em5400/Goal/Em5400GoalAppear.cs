/*
 * Two one-shot entry goals, each gated by a flag that Em5400Order.onAppear raises and each playing
 * a single action. Generate passes MyAction.GenerateType, set from 0 to 3 by onAppear, as the
 * action's second number.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
namespace app.Em5400.Goal
{
	public class Appear : Base
	{
		public override bool precondition()
		{
			return MyStatus.IsAppearSet;
		}
		protected override void activateOwn()
		{
			base.activateOwn();
			// Clearing the flag before the action starts makes the precondition false afterwards,
			// so the entry plays once per appear request; Generate does the same with its own
			// flag.
			MyStatus.IsAppearSet = false;
			app.AI.CommonGoal.Action act = new app.AI.CommonGoal.Action();
			act.ActionCode = new ActionCode(12);
			SubGoalUpdater.addBasicGoal(act);
		}
		protected override bool processOwn()
		{
			return true;
		}
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
	public class Generate : Base
	{
		public override bool precondition()
		{
			return MyStatus.IsGenerateSet;
		}
		protected override void activateOwn()
		{
			base.activateOwn();
			MyStatus.IsGenerateSet = false;
			app.AI.CommonGoal.Action act = new app.AI.CommonGoal.Action();
			act.ActionCode = new ActionCode(13, MyAction.GenerateType);
			SubGoalUpdater.addBasicGoal(act);
		}
		protected override bool processOwn()
		{
			return true;
		}
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
