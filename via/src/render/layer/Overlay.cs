/*
 * Declares an overlay layer that adds only a read-only Size to RenderLayer.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class Overlay : RenderLayer
{

public extern Size Size
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

};

}
