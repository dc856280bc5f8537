/*
 * Em8550 strike controller that adds nothing to the base behaviour.
 */
using via;
using via.attribute;
using app;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8550/")]
    public class Em8550StrikeController : EnemyStrikeController
    {
    }
}
