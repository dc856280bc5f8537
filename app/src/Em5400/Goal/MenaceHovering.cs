/*
 * Hovers facing the target for a set time. Every process step it requests the Hovering action and
 * steers both move and body direction toward the target. It succeeds when the timer expires. An
 * interrupt strike attack is also added, gated by InRange and Front evaluators on an aim point 1
 * unit above the target; it sends a fail event for this goal when it activates.
 */
using System;
using app.AI;
using app.AI.CommonEvaluator;
using app.Command;

namespace app.Em5400.Goal
{
    public class MenaceHovering : Base
    {
        private CommandActionController CommandAction;
        private CommandRequester CommandRequester;
        private ActionCode ActionCode;
        private TinyTimer HoveringTimeTimer = new TinyTimer();
        /// <summary>
        /// Duration in seconds, defaulting to 1. It is read only in activateOwn, so a change made
        /// mid-hover applies from the next activation.
        /// </summary>
        private float HoveringTime = 1f;

        public float hoveringTime { get { return HoveringTime; } set { HoveringTime = value; } }

        protected override void doSetup()
        {
            base.doSetup();
            // The components are fetched once here, and processOwn uses them without checks.
            CommandAction = Context.GameObject.getComponent<CommandActionController>();
            CommandRequester = Context.GameObject.getComponent<CommandRequester>();
            ActionCode = new ActionCode(Em5400.Movement.Hover.Type.Hovering);
        }
        public override bool precondition() {
            return hasTarget();
        }
        protected override void activateOwn() {
            base.activateOwn();

            HoveringTimeTimer.set(HoveringTime);

            {
                // The aim target stores the Context.Target present at activation.
                AITarget TargetAAT = new AITarget();
                TargetAAT.TargetObj = Context.Target;
                TargetAAT.OffsetPos = new via.vec3(0, 1, 0);
                var act = new StrikeAttack();
                {
                    InRange evaluater = new InRange(TargetAAT, 1f, false);
                    act.evaluation.addEvaluator(evaluater);
                }
                {
                    var evaluater = new Front(TargetAAT, 90);
                    act.evaluation.addEvaluator(evaluater);
                }
                act.ActivateHandler += () => {
                    // Taking the strike interrupt ends the hover with a fail event, not a success.
                    sendFailEvent();
                };
                this.SubGoalUpdater.addInterruptGoal(act);
            }
        }
        protected override bool processOwn()
        {
            if (Context.Target)
            {
                CommandAction.requestCommandAction(ActionCode);
                CommandRequester.addRequestWithStickTargetPos(CommonID.MoveDirection, 1, Context.Target.Transform.Position);
                CommandRequester.addRequestWithStickTargetPos(CommonID.BodyDirection, 1, Context.Target.Transform.Position);
            }
            // The timer is set at activation. For example, with hoveringTime 1, success comes
            // about one second later, and steering is still requested on that final step.
            if (HoveringTimeTimer.checkUpdate())
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }
    }
}
