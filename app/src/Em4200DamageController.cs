/*
 * Damage filter for Em4200. Hits whose attack owner resolves to an Em4200 enemy are rejected, and
 * all other hits go to the base check. Accepted damage is always replaced by the hit's maximum
 * damage value.
 */
using System.Collections.Generic;
using app.AI;
using app.Collision;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em4200/")]
    public class Em4200DamageController : EnemyDamageController
    {
        public override bool isEnableDamageByDamageInfo(HitController.DamageInfo damageInfo)
        {
            System.Nullable<EnemyID> sAttackOwner = ObjectManager.getEnemyID(damageInfo.attackOwner);
            if (sAttackOwner.HasValue)
            {
                System.Nullable<EnemyID> sEnumValue = sAttackOwner;
                // GetValueOrDefault alone would give EnemyID's default for a null owner, so
                // HasValue is checked as well.
                if (sEnumValue.GetValueOrDefault() == EnemyID.Em4200 && sEnumValue.HasValue)
                {
                    return false;
                }
            }
            return base.isEnableDamageByDamageInfo(damageInfo);
        }

        protected override float adjustDamage(HitController.DamageInfo info, float value)
        {
            // The incoming computed value is ignored.
            return info.DamageMax;
        }
    }
}
