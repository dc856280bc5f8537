/*
 * Static controls for primitive meshes. releaseAttributes takes no arguments, and EnableInstancing
 * is a read/write bool whose value the runtime holds, not C#.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class PrimitiveMesh
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void releaseAttributes();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Setting this flag goes straight to the runtime, with no managed check in between.
    /// </summary>
    public extern static bool EnableInstancing {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }
}

}
