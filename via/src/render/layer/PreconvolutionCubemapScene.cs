/*
 * Exposes a cubemap bake layer: beginBake takes a camera position, Done is read-only, and saveFile
 * takes a name string.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class PreconvolutionCubemapScene : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void beginBake( vec3 campos );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void saveFile( string name );

public extern bool Done
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

};

}
