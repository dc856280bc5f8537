/*
 * Static bridge to a mesh renderer. Meshes are registered under a scene id, re-keyed with
 * updateInstanceKey and removed with unregisterMesh. prepareUpdate, waitPrepareUpdate and
 * dirtyInstancingList take no arguments and act on runtime-held state. The properties are
 * runtime-held switches for instancing, CPU and GPU culling, indirect draw and the Z prepass.
 * Every member is an InternalCall extern, so none of this state is stored in C#.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public static class MeshRenderer
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void dirtyInstancingList();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void prepareUpdate();

    /// <summary>
    /// registerMesh takes a scene id but unregisterMesh does not, so removal names the mesh only by
    /// its Mesh object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void registerMesh(uint sceneId, Mesh mesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void terminate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void unregisterMesh(Mesh mesh);

    /// <summary>
    /// Passes the scene id and mesh again, as registerMesh does, and returns the runtime's bool
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool updateInstanceKey(uint sceneId, Mesh mesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void waitPrepareUpdate();

    public extern static Type TypeInfo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    public extern static bool UseInstancingDraw {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// UseFrustumCullingOnCPU, FrustumCullingInScene and FrustumCullingInShadow are three separate
    /// flags, and the runtime decides how they combine.
    /// </summary>
    public extern static bool UseFrustumCullingOnCPU {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool FrustumCullingInScene {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool FrustumCullingInShadow {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool UseIndirectDraw {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// GPU frustum and occlusion culling have their own flags, separate from the CPU culling
    /// switches above.
    /// </summary>
    public extern static bool UseGpuFrustumCulling {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool UseGpuOcclusionCulling {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Because the type is byte, values run from 0 to 255, and the setter passes them on unchecked.
    /// </summary>
    public extern static byte UseInstancingCount {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// ForceZPrepass and ZPrepassDisable are independent flags, and nothing in C# stops both from
    /// being true at the same time.
    /// </summary>
    public extern static bool ForceZPrepass {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool AlphaTestZPrepassFirst {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    public extern static bool ZPrepassDisable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }
}

}
