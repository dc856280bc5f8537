/*
 * Em8940's status component; its only change to EnemyStatus is pinning the damage reaction switch
 * on, whatever the base would decide.
 */
using app;
using app.AI;
using app.Em8940;
using via;
using via.attribute;

namespace app
{
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8940/")]
    public class Em8940Status : EnemyStatus, IEm8940Status
    {
        /// <summary>
        /// Damage reactions are always turned on.
        /// </summary>
        public override bool isEnableDamageReaction
        {
            get
            {
                return true;
            }
        }
    }
}
