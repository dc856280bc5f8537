/*
 * Exposes a light-shaft filter component to script through internal calls, with an explicit
 * update() call alongside its settings.
 */
using System.Runtime.CompilerServices;

namespace via.render
{
[via.attribute.NativeType]
public class LightShaftFilterControl : Component
{
/// <summary>
/// This is a C# const, so its value 8 is compiled into each caller, and nothing in this class
/// compares ShaftCompCount against it.
/// </summary>
public const uint MAX_ACTIVE_LIGHTSHAFT = 8;

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void update();

public extern bool Enabled
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float FilterEdgeSharpness
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint FilterScale
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool MaskBeforeBlurring
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Read-only and signed: script can observe this count but not assign it.
/// </summary>
public extern int ShaftCompCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

};

}
