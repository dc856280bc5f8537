/*
 * Exposes an output preparation layer with a capture call, an sRGB disable flag, a CheckRawValue
 * flag and a read-only Float3 RawValue.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class PrepareOutput : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void capture();

public extern bool SRGBDisable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool CheckRawValue
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern Float3 RawValue
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}
};

}
