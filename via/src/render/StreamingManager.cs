/*
 * Static type exposing only hasInstance and the TypeInfo getter, both of them InternalCall
 * externs.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class StreamingManager
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
}

}
