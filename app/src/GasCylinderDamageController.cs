/*
 * Connects damage to the sibling GasCylinder: a player's bullet makes it spout at the hit position
 * and normal, while damage from an enemy, or from an owner carrying CarInGarage, only lets it be
 * pushed. Player damage from a non-bullet object does nothing, and owners labelled with another
 * group fall through to the car check.
 */
using via;
using via.attribute;

namespace app
{
    public class GasCylinderDamageController : DamageController
    {
        private GasCylinder Cylinder;

        protected override void doAwake()
        {
            base.doAwake();

            Cylinder = GameObject.getComponent<GasCylinder>();
        }

        protected override void doDamage(DamageController.DamageRecord damageRecord)
        {
            base.doDamage(damageRecord);

            GameObject attackOwner = damageRecord.DamageInfo.attackOwner;
            if (attackOwner == null)
            {
                return;
            }

            ObjectLabel label = attackOwner.getComponent<ObjectLabel>();
            if (label != null)
            {
                if (label.objectID.group == Group.Player)
                {
                    GameObject attackObject = damageRecord.DamageInfo.AttackGameObject;
                    if (attackObject == null)
                    {
                        return;
                    }

                    BulletBase bullet = attackObject.getComponent<BulletBase>();
                    if (bullet == null)
                    {
                        return;
                    }

                    // The damage normal is the direction activate flattens and stores for the
                    // force.
                    Cylinder.activate(damageRecord.DamageInfo.DamagePosition, damageRecord.DamageInfo.Normal);
                    return;
                }

                if (label.objectID.group == Group.Enemy)
                {
                    Cylinder.startPush();
                    return;
                }
            }

            // Reached when the owner has no label or belongs to neither group.
            CarInGarage car = attackOwner.getComponent<CarInGarage>();
            if (car != null)
            {
                Cylinder.startPush();
            }
        }
    }
}
