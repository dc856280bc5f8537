namespace app.Em8500.Goal
{
    public class LastBossBattle1Flow : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            AI.CommonGoal.Action move = new AI.CommonGoal.Action();
            move.ActionCode = new ActionCode((int)Action.ActionNo.Battle1Move);
            SubGoalUpdater.addBasicGoal(move);

            // Bites as an interrupt while the target is within 1.5 m of the nose, the reach
            // Em8520.Goal.BiteAttackFlow gives its bite.
            AI.CommonGoal.Action bite = new AI.CommonGoal.Action();
            bite.ActionCode = new ActionCode((int)Action.ActionNo.Battle1BiteAttack);
            bite.evaluation.addEvaluator(new Evaluator.InRange(target, 1.5f));
            SubGoalUpdater.addInterruptGoal(bite);
        }

        /// <summary>
        /// Never completes, so the flow stays active while the think state is Battle1.
        /// </summary>
        protected override bool processOwn()
        {
            return false;
        }
    }
}
