/*
 * Moves the enemy by requesting command action 1 with value 1.0 toward info.angle on each
 * unfinished update.
 */
using via;

namespace app.Em0000.Goal
{
    /// <summary>
    /// ターゲットへ移動する
    /// </summary>
    public class MoveToTarget : AI.CommonGoal.MoveToTarget
    {
        protected override void moveProcess(MoveInfo info)
        {
            this.CommandAction.requestCommandAction(new ActionCode(1), 1.0f, info.angle);
        }
    }
}
