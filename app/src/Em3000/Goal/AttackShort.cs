/*
 * Maps the current short action type to one action code and runs it through a single
 * ActionTargetWithStick sub-goal aimed at the target. Types 5, 1, 6 and 2 switch to a second code
 * when a step-in has just ended. Types 17 and 7 switch when a combo is set. IsPreCombo, raised
 * during activation, is turned into IsCombo on termination, which links one short attack to the
 * next.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    /// <summary>
    /// Plays the short attack for the current short type, choosing the step-in or combo variant.
    /// </summary>
    public class AttackShort : Base
    {
        ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // Cleared first, so only types 5, 1 and 6 arm a combo for the next attack.
            this.MyAction.IsPreCombo = false;

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

            // Types 3, 4 and anything unlisted leave the action code from an earlier activation,
            // or the default if none.
            switch (this.MyAction.ActionShortType)
            {
                case 5:
                    this.MyAction.IsPreCombo = true;
                    this._ActionCode = new ActionCode(11, 0);
                    if (this.MyAction.IsStepInEnd)
                    {
                        // Example: type 5 after a step-in gives (11, 9) instead of (11, 0).
                        // IsPreCombo stays true either way, so a combo is armed in both cases.
                        this._ActionCode = new ActionCode(11, 9);
                    }
                    break;
                case 17:
                    this._ActionCode = new ActionCode(11, 1);
                    if (this.MyAction.IsCombo)
                    {
                        // Type 17 reads IsCombo. An earlier AttackShort of type 5, 1 or 6 sets
                        // that flag when it terminates. Example: type 5 followed by type 17 plays
                        // (11, 0) and then (11, 10).
                        this._ActionCode = new ActionCode(11, 10);
                    }
                    break;
                case 1:
                    this.MyAction.IsPreCombo = true;
                    this._ActionCode = new ActionCode(11, 2);
                    if (this.MyAction.IsStepInEnd)
                    {
                        this._ActionCode = new ActionCode(11, 11);
                    }
                    break;
                case 6:
                    this.MyAction.IsPreCombo = true;
                    this._ActionCode = new ActionCode(11, 3);
                    if (this.MyAction.IsStepInEnd)
                    {
                        this._ActionCode = new ActionCode(11, 12);
                    }
                    break;
                case 18:
                    // Type 18 has a single code and reads neither the step-in flag nor the combo
                    // flag.
                    this._ActionCode = new ActionCode(11, 4);
                    break;
                case 2:
                    this._ActionCode = new ActionCode(11, 5);
                    if (this.MyAction.IsStepInEnd)
                    {
                        // Type 2 takes its step-in variant but does not arm a combo, unlike 5, 1
                        // and 6.
                        this._ActionCode = new ActionCode(11, 13);
                    }
                    break;
                case 7:
                    this._ActionCode = new ActionCode(11, 6);
                    if (this.MyAction.IsCombo)
                    {
                        this._ActionCode = new ActionCode(11, 14);
                    }
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }

            ActionTargetWithStick ActionTargetWithStick = new ActionTargetWithStick()
            {
                ActionCode = this._ActionCode,
                Target = this.Context.Target,
                StickValue = 1f,
                DoWaitPermitted = true,
                RequestTargetDirectionOnExecute = true,
            };
            this.SubGoalUpdater.addBasicGoal(ActionTargetWithStick);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // Set on termination, so the following short attack uses its combo variants for types
            // 17 and 7.
            if (this.MyAction.IsPreCombo)
            {
                // This class only ever sets IsCombo and never clears it. The value then lasts
                // until code elsewhere resets it.
                this.MyAction.IsCombo = true;
            }
        }
    }
}
