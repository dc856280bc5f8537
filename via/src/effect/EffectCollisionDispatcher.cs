/*
 * Declares a static InternalCall surface for collision queries in the effect system. Two dispatch
 * overloads take two vec3 points, a layer and a bit mask, with one also taking a Sphere, and each
 * returns an int. Results are read back by uint index through getRayResult, getShapeResult,
 * getClosestResult and getGroupIDHash. begin and end are declared alongside, but nothing in this
 * class ties dispatch or the getters to them or checks an index.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.effect
{
    [via.attribute.NativeType]
    public static class EffectCollisionDispatcher
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void begin();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static int dispatch(vec3 v0, vec3 v1, uint layer, uint bit_mask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static int dispatch(Sphere sphere, vec3 v0, vec3 v1, uint layer, uint bit_mask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void end();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static uint getClosestResult(uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static uint getGroupIDHash(uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static via.physics.CastRayResult getRayResult(uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static via.physics.ShapeCastResult getShapeResult(uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool hasInstance();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void setResourcePath(string path_ptr);





        public extern static Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// CollisionLayer and CollisionMask are read-only, while LayerName and MaskName also have
        /// setters; nothing in this class links a name to its numeric value.
        /// </summary>
        public extern static uint CollisionLayer { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern static uint CollisionMask { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern static string LayerName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern static string MaskName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern static uint CollisionEntryNum { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    }
}
