/*
 * Exposes an atmospheric scattering component to script through internal calls only, so the class
 * keeps no managed state and each access reads from or writes to the runtime.
 */
using System.Runtime.CompilerServices;

namespace via.render
{
[via.attribute.NativeType]
public class AtmosphericScatteringControl : Component
{

/// <summary>
/// precompute and setPrecomputeEnd are separate calls, and nothing in this class enforces an order
/// between them.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public extern void precompute();

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void setPrecomputeEnd();

public extern bool Enabled
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern vec3 SunDirection
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float SunIntensity
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool UseTerrain
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

};

}
