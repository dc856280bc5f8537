/*
 * Static controls for the primitive system. initialize, terminate, begin, end and update take no
 * arguments and act on runtime-held state, while the properties expose context usage, the output
 * count and several bool switches. ContextNum is the only member defined in C#, and everything
 * else is an InternalCall extern.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class PrimitiveSystem
{
    /// <summary>
    /// A compile-time constant of 8, which is copied into each assembly that uses it, so changing
    /// it needs a rebuild of those assemblies.
    /// </summary>
    public const uint ContextNum = 8;

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void begin();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void end();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void initialize();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void terminate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void update();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The setter passes any uint straight to the runtime, and ContextNum (8) is not consulted
    /// here.
    /// </summary>
    public extern static uint UsedContext {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool ViewMetaBallTexture {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool DrawSingleThreaded {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Read-only, because unlike UsedContext it has no setter.
    /// </summary>
    public extern static uint OutputNum {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    public extern static bool ShadowRequiresCullObject {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }
}

}
