/*
 * Drives a cubemap capture layer. requestWrite hands over a view point and a bake option, Busy and
 * done() cover progress, and read-only properties report the basis, offset, capture point and
 * size.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class CubemapCapture : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void done();

/// <summary>
/// Option has no setter, so requestWrite is the only member here that passes a BAKEOPTION in.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public extern void requestWrite( vec3 virePoint, BAKEOPTION option );

[MethodImpl( MethodImplOptions.InternalCall )]
public override extern void resize();

/// <summary>
/// Sequential values 0 to 2 rather than powers of two.
/// </summary>
[via.attribute.NativeType]
public enum BAKEOPTION
{
NONE,
BOUNCE_PROBE_ENABLE,
FULL_ILLUMINATION_ENABLE,
};

[via.attribute.NativeType]
public enum BASIS
{
SH_ORDER1,
SH_ORDER2,
FC3_BASIS,
};

public extern bool Busy
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern BAKEOPTION Option
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern BASIS BasisType
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern uint BasisOffset
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern vec3 CapturePoint
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern float Size
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

};

}
