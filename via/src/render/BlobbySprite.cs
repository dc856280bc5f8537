/*
 * Gives script access to a sprite component's shading, alpha and blur parameters, a linked light
 * object and a resize call. Every member is an internal call, so nothing is stored or validated on
 * the managed side.
 */
using System.Runtime.CompilerServices;

namespace via.render
{
[via.attribute.NativeType]
public class BlobbySprite : Component
{

/// <summary>
/// Width and height are signed ints passed straight through, and no managed check rejects zero or
/// negative sizes.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public extern void resize( int w, int h );

public extern bool Enabled
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Takes and returns a GameObject reference, and the class keeps no copy of it.
/// </summary>
public extern GameObject LightGameObject
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Albedo and all the float properties after it go to the runtime unchanged, and this class applies
/// no clamping to their ranges.
/// </summary>
public extern float Albedo
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float Metallic
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float Roughness
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float SpecularControl
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float DistanceFromCamera
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float SharpLightShape
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float SharpenNormal
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float AlphaLinearWeight
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float AlphaControl
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float AlphaEdge
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float AlphaThreshold
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float BlurRadius
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

};

}
