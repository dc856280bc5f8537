/*
 * Static sampler access through initialize, terminate and hasInstance, plus a read/write
 * AutomaticSamplerQuality setting held by the runtime. Every member is an InternalCall extern.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class Sampler
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void initialize();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void terminate();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Values range from Bilinear (0) to Anisotropic16 (5), and the setter does no managed range
    /// check.
    /// </summary>
    public extern static SamplerQuality AutomaticSamplerQuality {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }
}

}
