/*
 * Sequential layout, packed at 16. It holds two Collidable values, a worker id and a contact
 * point. WorkerID and the three padding uints together take 16 bytes ahead of ContactPoint, so
 * field order and count must stay as declared for the layout to hold.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 16)]
    public struct CollisionInfo {
        public via.physics.Collidable CollidableA;
        public via.physics.Collidable CollidableB;
        public uint WorkerID;
        /// <summary>
        /// Private and not referenced anywhere in the struct; they exist only to take up layout
        /// space.
        /// </summary>
        private uint padding1, padding2, padding3;
        public via.physics.ContactPoint ContactPoint;
    }
}
