/*
 * Em8540 strike controller that adds nothing to the base behaviour.
 */
using via;
using via.attribute;
using app;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8540/")]
    public class Em8540StrikeController : EnemyStrikeController
    {
    }
}
