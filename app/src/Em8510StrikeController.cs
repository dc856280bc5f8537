/*
 * Em8510's strike controller; adds only an editor menu category to EnemyStrikeController.
 */
using via.attribute;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8510/")]
    public class Em8510StrikeController : EnemyStrikeController
    {
    }
}
