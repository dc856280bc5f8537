/*
 * Three callbacks, one each for contact, overlap and separation, each receiving a CollisionInfo.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public interface IColliders {
        void onContact(CollisionInfo collision_info);
        void onOverlapping(CollisionInfo collision_info);
        void onSeparate(CollisionInfo collision_info);
    }
}
