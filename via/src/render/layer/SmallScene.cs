/*
 * Exposes a small scene layer with a uint Size and findFreeLayer, which returns a CubemapCapture
 * layer.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class SmallScene : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern CubemapCapture findFreeLayer();

public extern uint Size
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}
};

}
