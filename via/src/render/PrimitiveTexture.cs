/*
 * Static access to primitive textures. clearRenderTargets and reset take no arguments and act on
 * runtime state, and TextureTableSize is a read-only uint. Every member is an InternalCall extern.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class PrimitiveTexture
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void clearRenderTargets();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void reset();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// There is no setter, so managed code can read the table size but cannot change it.
    /// </summary>
    public extern static uint TextureTableSize {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
}

}
