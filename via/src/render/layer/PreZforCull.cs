/*
 * Exposes a layer's occlusion-culling switch, two debug flags with matching draw calls, a
 * preExecute step and a query for indirect draw argument offsets.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer
{
[via.attribute.NativeType]
public class PreZforCull : RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void drawDebugDepth();

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void drawObjectAABB();

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void preExecute();

/// <summary>
/// Takes an argument count and returns a uint offset from the runtime, with no managed limit on
/// argumentsCount.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public extern uint queryDrawIndirectArgumentOffset( uint argumentsCount );

public extern bool DisableOcclusionCulling
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool DebugDepth
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool DebugObjectAABB
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

};

}
