/*
 * Native-backed component holding a directional force and an OBB zone. The settable LocalDirection
 * and EffectedZone sit beside read-only GlobalDirection and GlobalEffectedZone, whose values come
 * only from the native getters, and update() is its one method.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class FluidDirectionalForce : Component
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        #endregion

        #region Properties

        public extern vec3 LocalDirection { get; set; }

        public extern vec3 GlobalDirection { get; }

        public extern float Force { get; set; }

        public extern OBB EffectedZone { get; set; }

        public extern bool UniformForce { get; set; }

        public extern OBB GlobalEffectedZone { get; }

        public extern OBB TransformedOBB { get; set; }

        public extern bool DebugDraw { get; set; }

        #endregion
    }
}
