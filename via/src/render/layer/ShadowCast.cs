/*
 * Exposes a shadow-casting layer: cache and dynamic-shadow controls, overrides of RenderLayer's
 * Enable and Independent, read-only state, and the ShadowCastSegment numbering.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class ShadowCast : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void cacheFlush();

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void setDrawDynamicShadow();

[MethodImpl( MethodImplOptions.InternalCall )]
public virtual extern void update();

public override extern bool Enable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public override extern bool Independent
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern bool CacheEnable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// StaticShadowingEnable is read-only, while DynamicShadowingEnable below has a setter.
/// </summary>
public extern bool StaticShadowingEnable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern bool DynamicShadowingEnable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern int Subresource
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern uint CastFlag
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

/// <summary>
/// Dynamic entries add 32 to the matching base value, for example DynamicShadowSolid = 32 + 4 = 36,
/// and Finalize is 48. The Static entries are aliases with the same values as ShadowSolid and the
/// rest, so ToString on such a value may return either name. For the same reason, a switch cannot
/// list both an alias and its base as case labels.
/// </summary>
[via.attribute.NativeType]
public enum ShadowCastSegment
{
StaticShadow = 0,
ShadowClear = 1,
ShadowSolid = 4,
ShadowTwoSide = 5,
ShadowTwoSideAlphaTest = 6,
ShadowAlphaTest = 7,
ShadowDitherCoverage = 8,
StaticShadowSolid = ShadowSolid,
StaticShadowTwoSide = ShadowTwoSide,
StaticShadowTwoSideAlphaTest = ShadowTwoSideAlphaTest,
StaticShadowAlphaTest = ShadowAlphaTest,
CacheCopy = 16,
DynamicShadow = 32,
DynamicShadowSolid = DynamicShadow + ShadowSolid,
DynamicShadowTwoSide = DynamicShadow + ShadowTwoSide,
DynamicShadowTwoSideAlphaTest = DynamicShadow + ShadowTwoSideAlphaTest,
DynamicShadowAlphaTest = DynamicShadow + ShadowAlphaTest,
DynamicShadowDitherCoverage = DynamicShadow + ShadowDitherCoverage,
Finalize = 48,

}

};

}
