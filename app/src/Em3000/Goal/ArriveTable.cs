/*
 * Goal that always qualifies: when it starts, it shows a message on the enemy's game object and
 * then runs a single fixed action as its only sub-goal, in Step select mode.
 */
using System;
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;
using app.Collision;
using via;
using via.effect;
using via.gui;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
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
            // The returned handle is stored on the action controller rather than on this goal, so
            // it is still reachable from there after this goal ends.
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
