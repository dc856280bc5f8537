using System;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 組み技
    /// </summary>
    public class Grapple : Base
    {
        /// <summary>
        /// The grapple type is passed straight through as the sub-code of the Grapple action.
        /// </summary>
        public int _GrappleType;
        /// <summary>
        /// Grapples by the names the attack and throw goals give. None of them is a Type of the
        /// Grapple action; they follow its last, so the action refuses them.
        /// </summary>
        public enum GrappleType
        {
            NeckCutSingle = app.Em3000.Action.Grapple.Type.CommonFinishMove + 1,
            NeckCut2,
            NeckCutSmash,
            GrabAttack,
            Kubiori,
            Neckcut,
            Drag,
            Swing,
            ThrowOver,
            ThrowBehind,
        }

        public Grapple(int _GrappleType = 0)
        {
            this._GrappleType = _GrappleType;
        }

        /// <summary>
        /// Refuses to start while a grapple is already running, so grapples never nest.
        /// </summary>
        public override bool precondition()
        {
            if ( MyStatus.IsGrapple )
            {
                return false;
            }

            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            ActionTarget goal = new ActionTarget()
            {
                ActionCode = new ActionCode((int)Action.ActionNo.Grapple, this._GrappleType),
                Target = this.Context.Target,
                DoWaitPermitted = true,
            };

            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }


    }
}
