/*
 * Exposes a native ray-cast result: a read-only uint contact count, a read-only Finished flag, two
 * per-index getters for contact points and collidables, and clear().
 */
namespace via.physics {
    [via.attribute.NativeType]
    public class CastRayResult {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void clear();
        /// <summary>
        /// index has the uint type of NumContactPoints, and both getters take the same index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.physics.Collidable getContactCollidable(uint index);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.physics.ContactPoint getContactPoint(uint index);

        public extern bool Finished { get; }
        public extern uint NumContactPoints { get; }
    }
}
