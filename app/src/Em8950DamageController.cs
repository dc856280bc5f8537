/*
 * Damage controller for Em8950. When its parent object's name contains Em8940, it zeroes bullet
 * damage from any weapon other than Handgun_Albert. After both ordinary damage and death, it
 * passes the record's damage info to subscribers. Subscribers attach through the DoDamageHandler
 * event, whose add and remove accessors update the delegate field with a lock-free
 * compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using via;
using via.attribute;
using via.timeline;
using via.navigation;
using via.render;
using app;
using app.Collision;
using app.AI;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8950/")]
    public class Em8950DamageController : EnemyDamageController
    {
        public event Action<HitController.DamageInfo> DoDamageHandler
        {
            add
            {
                // Read, combine, then store only if the field still holds the value that was read;
                // if another thread changed it in the meantime, CompareExchange returns the newer
                // value and the loop retries from it.
                Action<HitController.DamageInfo> action = this.doDamageHandler;
                Action<HitController.DamageInfo> action2;
                do
                {
                    action2 = action;
                    Action<HitController.DamageInfo> newHandler = (Action<HitController.DamageInfo>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange<Action<HitController.DamageInfo>>(ref this.doDamageHandler, newHandler, action2);
                }
                while (action != action2);
            }
            remove
            {
                Action<HitController.DamageInfo> action = this.doDamageHandler;
                Action<HitController.DamageInfo> action2;
                do
                {
                    action2 = action;
                    Action<HitController.DamageInfo> newHandler = (Action<HitController.DamageInfo>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange<Action<HitController.DamageInfo>>(ref this.doDamageHandler, newHandler, action2);
                }
                while(action != action2);
            }
        }

        protected override float calcDamage(HitController.DamageInfo info)
        {
            // Requires a parent transform; the name test is a substring match, so any parent name
            // containing Em8940 qualifies.
            if (this.GameObject.Transform.Parent.GameObject.Name.Contains("Em8940"))
            {
                var BulletBase = info.AttackGameObject.getComponent<BulletBase>();
                if (BulletBase != null)
                {
                    var OwnerWeapon = BulletBase.ownerWeapon;
                    // Non-bullet attacks and bullets with no owner weapon fall through to the
                    // normal calculation; a bullet fired from any other weapon yields 0.
                    if ((OwnerWeapon != null) && (OwnerWeapon.weaponID != WeaponID.Handgun_Albert))
                    {
                        return 0;
                    }
                }
            }
            

            return base.calcDamage(info);
        }
        
        protected override void doDamage(DamageController.DamageRecord record)
        {
            base.doDamage(record);
            // Copied to a local so that a concurrent remove cannot change the field between the
            // null check and the call.
            Action<HitController.DamageInfo> action = this.doDamageHandler;
            if (action != null)
            {
                action(record.DamageInfo);
            }
        }

        protected override void doDie(DamageController.DamageRecord record)
        {
            // Death also notifies subscribers, with the same damage info as ordinary damage.
            base.doDie(record);
            Action<HitController.DamageInfo> action = this.doDamageHandler;
            if (action != null)
            {
                action(record.DamageInfo);
            }
        }

        /// <summary>
        /// Starts as a no-op delegate; outside code can only add or remove its own handlers, so
        /// this no-op stays in the chain and the field is never null.
        /// </summary>
        private Action<HitController.DamageInfo> doDamageHandler = delegate (HitController.DamageInfo param0)
		{
		};
    }
}
