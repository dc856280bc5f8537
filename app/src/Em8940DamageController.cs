/*
 * Damage calculation for Em8940 that can never die and ignores bullets fired from any weapon other
 * than Handgun_Albert.
 */
using app.Collision;
using via.attribute;

namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em8940/")]
    public class Em8940DamageController : EnemyDamageController
    {
        /// <summary>
        /// Returns false regardless of damage taken.
        /// </summary>
        public override bool isEnableDie
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Example: a bullet whose ownerWeapon has another weaponID yields 0.0f. A Handgun_Albert
        /// bullet, a bullet with no owner weapon, or a non-bullet attack goes to base.calcDamage.
        /// </summary>
        protected override float calcDamage(HitController.DamageInfo info)
        {
            //"弓矢当たっても無敵
            BulletBase BulletBase = info.AttackGameObject.getComponent<BulletBase>();
            if (BulletBase != null)
            {
                WeaponGun ArrowGun = BulletBase.ownerWeapon;
                if (ArrowGun != null && ArrowGun.weaponID != WeaponID.Handgun_Albert)
                {
                    return 0.0f;
                }
            }

            return base.calcDamage(info);
        }
    }
}
