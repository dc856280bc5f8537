/*
 * MapZone adds nothing to DoomsZone. MapZoneCollider adds its RoomId to MapManager when contact
 * starts and removes it on separation, and it ignores overlap updates in between.
 */
using via;
using via.attribute;

namespace app.cutin
{
    public class MapZone : DoomsZone
    {
    }    
    [Description("マップの部屋取得ゾーン用コライダー")]
    public class MapZoneCollider : Behavior, via.physics.IColliders
    {
        /// <summary>
        /// The same RoomId is used for both add and remove, so it must not change while the
        /// collider is in contact.
        /// </summary>
        public int RoomId = 0;
        public void onContact(via.physics.CollisionInfo collisionInfo)
        {
            SingletonBehavior<MapManager>.Instance.addMapZoneRoomId(RoomId);
        }

        public void onOverlapping(via.physics.CollisionInfo collisionInfo)
        {
        }

        public void onSeparate(via.physics.CollisionInfo collisionInfo)
        {
            SingletonBehavior<MapManager>.Instance.removeMapZoneRoomId(RoomId);
        }
    }
}
