/*
 * Declares an irradiance filter layer whose only member overrides RenderLayer.resize.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class IrradianceFilter : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public override extern void resize();

};

}
