/*
 * Grapple goal that differs from Battle4GrappleBase only in reporting
 * Chapter1Battle4BackStabGrapple as its action; termination still starts the handicap timer.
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
    public class Battle4BackStabGrapple : Battle4GrappleBase {
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4BackStabGrapple; } }
    } // class
} // namespace
