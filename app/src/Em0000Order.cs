/*
 * Em0000's enemy order, adding nothing to EnemyOrder beyond its interface list.
 */
namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em0000/")]
    public class Em0000Order : EnemyOrder, IEm0000Order, IEnemyOrder, ICharacterOrder
    {
        public Em0000Order()
        {
            return;
        }
    }
}
