/*
 * Declares the G-buffer layer, which overrides only RenderLayer's Enable getter.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class GBuffer : RenderLayer
{
public override extern bool Enable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}
}
}
