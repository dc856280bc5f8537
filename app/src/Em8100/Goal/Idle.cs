/*
 * Fallback goal whose precondition always holds. On activation it runs one action in Step mode,
 * picked from the battle status. Front, Right and Left use ActionCode(0, 0), (0, 1) and (0, 2),
 * shifted to (0, 3), (0, 4) and (0, 5) when the tremors-end flag is set. Grab uses ActionCode(1).
 */
using app.AI;
using app.AI.CommonGoal;
using via;

namespace app.Em8100.Goal
{
    using Action = app.AI.CommonGoal.Action;
    public class Idle : Base
    {
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // For example, Right with IsTremorsEnd true yields ActionCode(0, 4). Any other status
            // leaves _ActionCode at its earlier or default value.
            switch (MyThink.BattleStatus)
            {
                case Em8100Think.Status.Front:
                    _ActionCode = new ActionCode(0, 0);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(0, 3);
                    break;

                case Em8100Think.Status.Right:
                    _ActionCode = new ActionCode(0, 1);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(0, 4);
                    break;

                case Em8100Think.Status.Left:
                    _ActionCode = new ActionCode(0, 2);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(0, 5);
                    break;

                case Em8100Think.Status.Grab:
                    _ActionCode = new ActionCode(1);
                    break;
            };

            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }
    }
}
