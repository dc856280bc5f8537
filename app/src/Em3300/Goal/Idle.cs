namespace app.Em3300.Goal
{
	/// <summary>
	/// Plays the idle action and keeps it; the only goal of Em3300, so it never ends.
	/// </summary>
	public class Idle : app.AI.AIGoal<Em3300Think>
	{
		public override bool precondition()
		{
			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;
			SubGoalUpdater.addBasicGoal(new app.AI.CommonGoal.Action() { ActionCode = new ActionCode(0) });
		}

		protected override bool processOwn()
		{
			return true;
		}
	}
}
