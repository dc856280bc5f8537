/*
 * Walks the enemy to the nearest weapon of the requested type. Activation clears slow walking,
 * sets GetWeaponStatus to GotoWeapon, looks up the nearest weapon and queues a move that ends
 * within 1 unit of it. Reaching the weapon sets CanGetWeapon, the status GetWeapon continues from.
 */
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 武器に近づく
    /// </summary>
    public class GotoWeapon : Base
    {
        /// <summary>
        /// 武器種類
        /// </summary>
        public WeaponID _WeaponID;

        public GotoWeapon( WeaponID weaponID = WeaponID.FireAxe )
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

            MyAction.IsWalkSlow = false;
            MyAction.GetWeaponStatus = GetWeaponStatus.GotoWeapon;
            MyAction.GetWeaponObj = MyAction.getNearWeapon(this.GameObject, this._WeaponID);
            if ( MyAction.GetWeaponObj == null )
            {
                // With no weapon found, the goal fails at once and queues no move, leaving
                // GetWeaponStatus at GotoWeapon.
                this.sendFailEvent();
                return;
            }


            // 武器に近づく
            this.Target = MyAction.GetWeaponObj;
            var move = new MoveToTarget()
            {
                target = this.Target,
                startupWaitForNav = true,
                endDistance = 1f,
            };
            move.SuccessHandler += () =>
            {
                // The status is set before the success event, so anything reacting to that event
                // already sees CanGetWeapon.
                MyAction.GetWeaponStatus = GetWeaponStatus.CanGetWeapon;
                this.sendSuccessEvent();
            };

            this.SubGoalUpdater.addBasicGoal(move);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

        }
    }
}
