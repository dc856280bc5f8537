/*
 * Exposes an output layer: its scene view and viewport, begin and end layer indices set together
 * by setLayerIndex, a sub-pixel offset and a capture flag.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class Output : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void setLayerIndex( uint beginIdx, uint endIdx );

public extern SceneView SceneView
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern Rect Viewport
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

/// <summary>
/// BeginLayerIndex and EndLayerIndex are read-only; setLayerIndex takes both values in one call.
/// </summary>
public extern uint BeginLayerIndex
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern uint EndLayerIndex
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern Float2 SubPixelOffset
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool Capturing
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

};

}
