/*
 * Exposes a transparent layer with two read-only sizes, an overdraw debug flag, a call that
 * returns an int id, and enums for segment order and luminance bleed.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class Transparent : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern int requestLightFogControlOwnerShipId();

/// <summary>
/// Values run from 0 (PreTransparent) to 7 (TransparentOverlay) in declaration order.
/// </summary>
[via.attribute.NativeType]
public enum SegmentOrder
{
PreTransparent,
Transparent,
PreparePostTransparent,
PostTransparent,
Distortion,
PostDistortion,
Primitive2D,
TransparentOverlay,
}

public extern Size Size
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern Size ReducedSize
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern bool OverdrawDebug
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

[via.attribute.NativeType]
public enum LuminanceBleedType
{
Pre,
Post,
}
};

}
