/*
 * Goal that needs a target and a car object. It resets the player drive status, starts a fixed
 * action in Step mode and arms a timer at a quarter of the car's secEnemyWearingThin. Each
 * processing step then tries to show the player get-off message once the timer check passes, and
 * stops trying after the first success.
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
    public class Provoke : Base
    {
        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            this.MyAction.PLDriveStatus = Chapter3Battle1FinalDrivePL.PLDriveStatus.Non;
            if (this.MyAction.CarObj == null)
            {
                this.sendFailEvent();
                // Without a car, the goal fails before any action is added or any timer is armed.
                return;
            }
            CarInGarage component = this.MyAction.CarObj.getComponent<CarInGarage>();
            if (component != null)
            {
                this._IsMessageEnd = false;
                // For example, a secEnemyWearingThin of 8 gives a timer target of 2. Without a
                // CarInGarage component the timer stays unset.
                this._TimerEnemyWearingThin.set(component.secEnemyWearingThin / 4f, false, TinyTimer.Mode.Up);
            }
            this._ActionCode = new ActionCode(19);
            app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action
            {
                ActionCode = this._ActionCode
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            // setPlayerGetOffMessage is retried on later steps until it returns true, after which
            // _IsMessageEnd stops further attempts.
            if (!this._IsMessageEnd && this._TimerEnemyWearingThin.checkUpdate(false) && this.MyAction.setPlayerGetOffMessage())
            {
                this.MyAction.IsMessageDelayTimerSetEnd = false;
                this._IsMessageEnd = true;
            }
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }

        private TinyTimer _TimerEnemyWearingThin = new TinyTimer();

        private ActionCode _ActionCode;

        private bool _IsMessageEnd;
    }
}
