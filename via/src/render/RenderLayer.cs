/*
 * Base type for render layers. It exposes a layer's id, parent, child layers and priority. It
 * declares resize, Enable and Independent as virtual so that derived layer types can override
 * them.
 */
using System.Runtime.CompilerServices;

namespace via.render {
[via.attribute.NativeType]
public class RenderLayer
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern Priority getPriority();

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void removeLayer( RenderLayer layerPtr );

[MethodImpl( MethodImplOptions.InternalCall )]
public virtual extern void resize();

public extern uint ID
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern RenderLayer Parent
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern RenderLayer[] Layers
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

/// <summary>
/// GBuffer and ShadowCast override this getter, and no setter is declared for it.
/// </summary>
public virtual extern bool Enable
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public virtual extern bool Independent
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

/// <summary>
/// Nested enum with values 0 (TopMost) to 4 (BottomMost) in declaration order.
/// </summary>
[via.attribute.NativeType]
public enum Priority
{
TopMost,
Top,
Default,
Bottom,
BottomMost,
}

}

}
