/*
 * Static bridge to a 2D fluid primitive. gatherComponents takes a Scene, getEmitterCount returns a
 * uint count, and begin, end, endDispatch and releaseAttributes take no arguments and act on
 * runtime-held state. Every member is an InternalCall extern.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class PrimitiveFluid2D
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void begin();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void end();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void endDispatch();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void gatherComponents(Scene scene_ptr);

    /// <summary>
    /// Returns a uint, so the count is never negative, though it can be zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static uint getEmitterCount();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void releaseAttributes();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
}

}
