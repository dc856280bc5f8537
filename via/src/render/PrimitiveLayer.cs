/*
 * Static access to primitive layers through hasInstance, reset and a read-only uint LayerNum. All
 * are InternalCall externs, and no state is kept in C#.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class PrimitiveLayer
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void reset();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// A uint count with no setter, so managed code only reads it.
    /// </summary>
    public extern static uint LayerNum {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
}

}
