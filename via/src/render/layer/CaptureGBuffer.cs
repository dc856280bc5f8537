/*
 * Lets script choose which cube face a G-buffer capture layer works on and check whether that
 * layer is busy.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class CaptureGBuffer : RenderLayer
{

[via.attribute.NativeType]
public enum FACEINDEX
{
POSITIVE_X,
NEGATIVE_X,
POSITIVE_Y,
NEGATIVE_Y,
POSITIVE_Z,
NEGATIVE_Z,
};

/// <summary>
/// Typed as uint rather than FACEINDEX, so callers must cast: (uint)FACEINDEX.NEGATIVE_Y is 3,
/// since the six faces run 0 to 5.
/// </summary>
public extern uint FaceIndex
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool Busy
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

};

}
