/*
 * Controls outline drawing for selected objects. Methods feed the selection (an object hash and a
 * selection count) and reset the fade-out timer. Properties set thickness, colour and fade-out
 * behaviour and report initialization and fade state.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer {
[via.attribute.NativeType]
public class OutlineRendering : RenderLayer
{

/// <summary>
/// Takes a GameObject, while the selection count is raised by the separate countupSelectObjectNum;
/// the class does not tie the two calls together.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public extern void calcSelectObjectAddressHash( GameObject objectPtr );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void countupSelectObjectNum();

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void fadeoutTimerReset();

public extern bool Initialized
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern bool FadeoutFinish
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern float OutlineThickness
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// HideOutlineTickness is spelled as declared and must be used that way.
/// </summary>
public extern float HideOutlineTickness
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float HideOutlineBlendRate
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float FarOutlineReductionRate
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern Color OutlineColor
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float FadeoutSec
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float FadeoutSpeed
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Read-only, as are Initialized and FadeoutFinish, so script can observe these values but not
/// assign them.
/// </summary>
public extern float FadeoutTimer
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

};

}
