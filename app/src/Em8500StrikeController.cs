/*
 * Em8500's strike controller; adds only an editor menu category to EnemyStrikeController.
 */
using via.attribute;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8500/")]
    public class Em8500StrikeController : EnemyStrikeController
    {
    }
}
