/*
 * Static entry points for a compute-shader primitive pass. begin and end take no arguments, and
 * three availability checks each take a cshd.Type and return the runtime's bool. RequireUpdate is
 * read-only, and every member is an InternalCall extern.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class PrimitiveComputeShader
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void begin();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void end();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    /// <summary>
    /// All three checks take cshd.Type, a different type from the System.Type that TypeInfo
    /// returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool isLightingPipelineStateCSAvailable(cshd.Type type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool isPipelineStateAvailable(cshd.Type type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool isPipelineStateCSAvailable(cshd.Type type);

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    public extern static bool RequireUpdate {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
}

}
