/*
 * Exposes a scene layer's camera, background colour, distortion type and image quality settings,
 * along with read-only sizes, regions and frame data reported by the runtime.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class Scene : RenderLayer
{

/// <summary>
/// Size, FilterSize and PostSize are three separate read-only sizes, and none of them can be set
/// from script.
/// </summary>
public extern Size Size
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern Size FilterSize
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern Size PostSize
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern Camera Camera
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern vec3 BackgroundColor
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// The property and its type share the name DistortionType, which C# allows; inside this class the
/// name can refer to either.
/// </summary>
public extern DistortionType DistortionType
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint SharedTag
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern uint ResizeFrame
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern bool LodDebug
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float ImageQuality
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// HorizontalScreenScale is settable, while UpdateHorizontalScreenScale below is a separate
/// read-only bool.
/// </summary>
public extern float HorizontalScreenScale
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool Interleave
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// ImageQualityRegion and Region are read-only Rects, separate from the settable ImageQuality
/// float.
/// </summary>
public extern Rect ImageQualityRegion
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern Rect Region
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern bool UpdateHorizontalScreenScale
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

};

}
