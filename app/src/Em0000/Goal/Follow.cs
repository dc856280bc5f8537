/*
 * Follows the context target by running a pooled MoveToTarget sub goal, which here resolves to the
 * Em0000 version in this namespace. Activation points the sub goal at the target with a 1.0 end
 * distance and a startup wait, and forwards its success as this goal's success. A change of target
 * during processing fails the goal, and only a successful follow puts it to sleep for 3.0.
 */
namespace app.Em0000.Goal
{
    /// <summary>
    /// 追跡する
    /// </summary>
    public class Follow : Base
    {
        public enum GoalId
        {
            MoveTo,
        }

        public Follow()
        {
            this.SubGoalPool.pull((int)GoalId.MoveTo, new MoveToTarget());
        }

        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            //--移動
            this.Target = this.Context.target;
            var moveToGoal = this.SubGoalPool.clearFetch<MoveToTarget>();
            if (moveToGoal != null)
            {
                moveToGoal.target = this.Target;
                moveToGoal.startupWaitForNav = true;
                // An end distance of 1.0 gives a squared threshold of 1.0 in checkMoveEnd.
                moveToGoal.endDistance = 1.0f;

                // Success of the move sub goal is relayed as this goal's success, which then
                // triggers the sleep in terminateOwn.
                moveToGoal.SuccessHandler += () => { this.sendSuccessEvent(); };
                this.SubGoalUpdater.addBasicGoal(moveToGoal);
            }
        }

        protected override bool processOwn()
        {
            //--ターゲットが変わったら終了
            if (this.isChangeTarget())
            {
                this.sendFailEvent();
                return true;
            }

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            //--追跡が完了したら、しばらく待って追跡やめる
            if (this.isSuccess)
            {
                this.toSleep(3.0f);
            }
        }
    }
}
