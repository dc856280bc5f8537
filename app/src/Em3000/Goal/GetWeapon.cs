/*
 * Plays the weapon pickup action once the enemy has reached a weapon. Activation marks
 * GetWeaponStatus as GetWeapon and queues one action for the weapon type given at construction,
 * which defaults to the fire axe. GotoWeapon moves the status from GotoWeapon to CanGetWeapon
 * before this goal, and this goal takes it one step further.
 */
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
    /// 武器を持つ
    /// </summary>
    public class GetWeapon : Base
    {
        /// <summary>
        /// 被害者との状態
        /// </summary>
        private ActionCode _ActionCode;

        /// <summary>
        /// 武器種類
        /// </summary>
        public WeaponID _WeaponID;

        /// <summary>
        /// The weapon type is fixed here and is read only at activation.
        /// </summary>
        public GetWeapon( WeaponID weaponID = WeaponID.FireAxe )
        {
            this._WeaponID = weaponID;
        }

        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            MyAction.GetWeaponStatus = GetWeaponStatus.GetWeapon;
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // Only the fire axe has a pickup action. Any other weapon leaves _ActionCode at its default.
            switch (_WeaponID)
            {
                case WeaponID.FireAxe:
                    this._ActionCode = new ActionCode((int)Action.ActionNo.GetWeapon, (int)Action.GetWeapon.Type.FirAxe);
                    break;
            }

            AI.CommonGoal.Action goal = new AI.CommonGoal.Action()
            {
                ActionCode = this._ActionCode,
            };

            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
