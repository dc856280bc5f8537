/*
 * Slash grapple goal whose precondition adds, after the base check, a query asking the command
 * action whether Chapter1Battle4SlashGrapple may come next.
 */
using via;
using via.attribute;
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.Collision;
using static app.Weapon;
using app.Em2000;
using app.Em2000.Action;
using app.Em2000.Evaluator;

namespace app.Em2000.Goal
{
    public class Battle4SlashGrapple : Battle4GrappleBase {
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4SlashGrapple; } }

        public override bool precondition() {
            if (!base.precondition()) {
                return false;
            }

            return Context.commandAction.isPermittedToNext(new ActionCode((int)ActionID));
        }
    } // class
} // namespace
