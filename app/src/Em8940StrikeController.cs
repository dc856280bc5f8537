/*
 * Em8940 strike controller; it inherits EnemyStrikeController unchanged.
 */
using app;
using via.attribute;

namespace app
{
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8940/")]
    public class Em8940StrikeController : EnemyStrikeController
    {
    }
}
