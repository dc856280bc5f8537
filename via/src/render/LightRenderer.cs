/*
 * Static bridge to a light renderer whose every method and property accessor is an InternalCall
 * extern. Settings such as shadow resolution, filter and range scale are read and written through
 * the runtime rather than kept in C# fields. The methods come as initialize/terminate,
 * beginDraw/endDraw, beginUpdateLayer/endUpdateLayer and drawPerScene/waitDrawPerScene pairs, but
 * nothing on the managed side checks the order in which they are called.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class LightRenderer
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void ActiveCachingShadowGameObjects();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void ActiveLightGameObjects();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void ActiveShadowGameObjects();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void beginDraw();

    /// <summary>
    /// Takes the Scene for the layer update; endUpdateLayer takes no argument, so the scene is not
    /// passed again.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void beginUpdateLayer(Scene scenePtr);

    /// <summary>
    /// The bool result and bindIndex are both outputs of the runtime call. Because the index is
    /// passed by ref, the caller must supply an assigned int, and that variable may be changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool bindLocalCubemap(LocalCubemap component, ref int bindIndex);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void drawPerScene();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void endDraw();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void endUpdateLayer();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void initialize();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void invalidateShadowCache();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void terminate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void waitDrawPerScene();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Read-only uint with no setter, so managed code can only read this counter.
    /// </summary>
    public extern static uint Generation {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Area and punctual lights are counted separately, and both counts are read-only.
    /// </summary>
    public extern static uint AreaLightNum {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    public extern static uint PunctualLightNum {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    public extern static bool DebugMode {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Read-only flag; managed code cannot switch SDSM on or off through this class.
    /// </summary>
    public extern static bool SDSMEnable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Takes a LightImportantLevel, whose values run from Highest (0) to Lowest (4), with Level5 at
    /// 5.
    /// </summary>
    public extern static LightImportantLevel ForwardLightingtLevel {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// ShadowResolution values are the numbers 128 through 4096, doubling each step, so casting to
    /// int gives that number directly.
    /// </summary>
    public extern static ShadowResolution ShadowResolution {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Takes a ShadowFilter value from Custom (0) to Nearest (3), and the setter does no range
    /// check in C#.
    /// </summary>
    public extern static ShadowFilter ShadowFilter {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Read-only flag, like SDSMEnable, so it has no managed setter.
    /// </summary>
    public extern static bool ProjectionSpotLightEnable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Float scales are passed to the runtime as given, with no managed range check.
    /// </summary>
    public extern static float EffectiveRangeScale {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static float ShadowVarianceScale {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Because the type is uint, negative values cannot be passed, but 0 is accepted.
    /// </summary>
    public extern static uint MaxDynamicShadowUpdate {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }
}

}
