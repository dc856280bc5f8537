/*
 * Three callbacks for contact, overlap and separation, each given one CollisionInfo. They mirror
 * IColliders, but with Sync-suffixed names.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public interface IColliderSetSync {
        void onContactSync(via.physics.CollisionInfo _collisionInfo);
        void onOverlappingSync(via.physics.CollisionInfo _collisionInfo);
        void onSeparateSync(via.physics.CollisionInfo _collisionInfo);
    }
}
