/*
 * Static entry points for entity rendering: every method and the TypeInfo getter are InternalCall
 * externs, so their bodies come from the runtime, not from C#. The paired beginScene/endScene and
 * prepareDraw/waitForDraw names are the only hint of call order, and the managed side checks none.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class EntityRenderer
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void beginScene();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void endScene();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void prepareDraw();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void waitForDraw();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
}

}
