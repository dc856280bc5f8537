/*
 * Em0000 strike controller; it inherits all StrikeController processing and overrides no hooks.
 */
using app.Collision;
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em0000/")]
    public class Em0000StrikeController : StrikeController
    {
    }
}
