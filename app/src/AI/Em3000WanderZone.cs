/*
 * Wander zone variant that adds nothing to AIWanderZone except its own type.
 */
using via;
using via.attribute;

namespace app.AI
{
    [BrowsableAttribute(false)]
    [ZoneGroupDependComponent("app.AI.AIWanderZoneGroup")]
    public class Em3000WanderZone : AIWanderZone
    {
    }
}
