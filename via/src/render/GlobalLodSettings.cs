/*
 * Wraps two projected-area thresholds of a native LOD settings object that does not derive from
 * Component. Both are plain float internal-call properties, and nothing here keeps
 * MinLodProjectedAreaSize below MaxLodProjectedAreaSize.
 */
using System.Runtime.CompilerServices;

namespace via.render
{
[via.attribute.NativeType]
public class GlobalLodSettings
{

public extern float MaxLodProjectedAreaSize
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float MinLodProjectedAreaSize
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

};

}
