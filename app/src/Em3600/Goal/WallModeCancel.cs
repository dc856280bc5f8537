/*
 * Leaves the wall state. When the mode is Wall, activation switches it to Escape and reports
 * success at once, so processOwn never has work to do.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Action;
using app.Em3600.Evaluator;
using app.Collision;
using app.Command;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 壁にいる状態を解除
    /// </summary>
    public class WallModeCancel : Base
    {
        public override bool precondition()
        {
            return Context.currentMode == Em3600Think.Mode.Wall;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            Context.currentMode = Em3600Think.Mode.Escape;
            sendSuccessEvent();              
        }

        protected override bool processOwn()
        {
            return false;
        }
    }
}
