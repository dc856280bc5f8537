/*
 * Stab grapple goal that changes only the action number, to Chapter1Battle4StabGrapple, and keeps
 * all other Battle4GrappleBase behaviour.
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
    public class Battle4StabGrapple : Battle4GrappleBase {
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4StabGrapple; } }

    } // class
} // namespace
