/*
 * Em3100's strike controller; it adds nothing to EnemyStrikeController beyond its menu category.
 */
using via.attribute;
using via.fsm;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em3100/")]
    public class Em3100StrikeController : EnemyStrikeController
    {
    }
}
