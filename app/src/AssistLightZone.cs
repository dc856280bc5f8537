/*
 * Declares a memberless DoomsZone subclass, hidden from browsing and tied to a zone group.
 */
using via.attribute;
using via.render;

namespace app
{
    [ZoneGroupDependComponent("app.AssistLightZoneGroup")]
    [Browsable(false)]
    public class AssistLightZone : DoomsZone
    {
        
    }
}
