/*
 * Exposes deferred lighting switches as internal-call properties: three feature flags, one bool
 * per lighting-path debug view and a debug light count.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class DeferredLighting : RenderLayer
{

/// <summary>
/// Values run from 0 (Albedo) to 8 (SSR), and Max is 9, the number of views declared before it.
/// </summary>
[via.attribute.NativeType]
public enum LightingPathDebug
{
Albedo,
Diffuse,
Specular,
DirectLight,
Probe,
SSAO,
LocalCubeMap,
IBL,
SSR,
Max,
}

/// <summary>
/// SphericalLightEnable, ScreenSpaceReflectionEnable and ScreenSpaceSubSurfaceScatteringEnable are
/// independent toggles, each with a getter and a setter.
/// </summary>
public extern bool SphericalLightEnable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool ScreenSpaceReflectionEnable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool ScreenSpaceSubSurfaceScatteringEnable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Each debug view has its own bool, and nothing here ties these bools to LightingPathDebug values.
/// Their declaration order also differs from the enum, with IBL placed before SSAO.
/// </summary>
public extern bool LightingPathDebugAlbedo
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugDiffuse
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugSpecular
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugDirectLight
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugProbe
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugIBL
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugSSAO
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugLocalCubeMap
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool LightingPathDebugSSR
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// A uint, so it cannot be negative, and this class applies no upper bound.
/// </summary>
public extern uint DebugLightNum
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}
};

}
