/*
 * Exposes the draw and culling switches of a render component: per-pass Draw flags, occlusion
 * flags, bounding-volume queries and instancing state, each one an internal call.
 */
using System.Runtime.CompilerServices;

namespace via.render {
[via.attribute.NativeType]
public class RenderEntity : Component
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern bool enableFrustumCulling();

/// <summary>
/// The layer id is passed as a byte, so ids at this boundary are limited to 0..255.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public extern uint getInstancingType( byte layerId );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern bool hasBoundingVolume();

[MethodImpl( MethodImplOptions.InternalCall )]
public extern bool hasNoBoundingTranform();

/// <summary>
/// Declared virtual, so a derived class can override this bounding-box update.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public virtual extern void updateBoundingBox();

public extern bool Enabled
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool Occluder
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool OcclusionCulling
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// DrawDefault and the Draw flags after it each have their own getter and setter, and this class
/// does not combine them.
/// </summary>
public extern bool DrawDefault
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool DrawShadowCast
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool DrawFarCascadeShadowCast
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool DrawEnvmap
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool DrawVoxelize
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Instancing and ReadyToDraw have no setters, so their values come only from the runtime.
/// </summary>
public extern bool Instancing
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern bool ReadyToDraw
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

}

}
