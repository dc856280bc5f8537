/*
 * Damage controller for Em8510 that keeps all base damage handling and overrides only whether
 * damage may kill the enemy.
 */
using via.attribute;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8510/")]
    public class Em8510DamageController : EnemyDamageController
    {
        /// <summary>
        /// Never dies from damage.
        /// </summary>
        public override bool isEnableDie { get { return false; } }
    }
}
