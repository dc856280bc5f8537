/*
 * Grapple goal that differs from Battle4GrappleBase only in its Chapter1Battle4RunSlashGrapple
 * action number and in requesting the Chapter1Battle4Grapple message once the base activation has
 * run.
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
    public class Battle4RunSlashGrapple : Battle4GrappleBase {
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4RunSlashGrapple; } }

        protected override void activateOwn() {
            base.activateOwn();

            Context.requestMessage(Message.Chapter1Battle4Grapple);
        }

    } // class
} // namespace
