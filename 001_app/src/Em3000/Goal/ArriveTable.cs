using System;
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonGoal.Scheduler;
using app.AI.CommonGoal.State;
using app.AI.CommonGoal.Switch;
using app.Em3000.Evaluator;
using app.Collision;
using app.Collision.ShapeCast;
using Cpp;
using Cpp.Collections;
using via;
using via.drawframework;
using via.effect;
using via.gui;
using via.ik.action;
using via.@ik.puppet;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
    /// <summary>
    /// Shows a fixed message and plays one action; its precondition always passes.
    /// </summary>
    public class ArriveTable : Base
    {
        public override bool precondition()
        {
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            this.MessageID = MsgID.c32_em3050_0209;
            DrawMessageParam param = new DrawMessageParam(base.Context.GameObject, null);
            // The handle is kept on the action controller so other code can reach this message.
            this.MyAction.MessageHandle = MessageSystem.Instance.drawMessage(this.MessageID, param, true);
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            this._ActionCode = new ActionCode(27);
            app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action
            {
                ActionCode = this._ActionCode
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }

        private ActionCode _ActionCode;

        private Guid MessageID;
    }
}
