/*
 * Holds render counters that are read and written through internal calls, with reset() as the only
 * bulk operation. Every counter is a uint with a setter, so script can overwrite any value
 * directly. Six counters have a Max partner (Draw, Dispath, UpdateBuffer, Clear, CommandBuffer and
 * Joint), while CopyResource, MultiDraw, AsyncDispatch, Fence and Marker have none.
 */
using System.Runtime.CompilerServices;

namespace via.render
{
[via.attribute.NativeType]
public class Statistics
{

/// <summary>
/// Takes no arguments, and the counters it affects are not listed in this class.
/// </summary>
[MethodImpl( MethodImplOptions.InternalCall )]
public extern void reset();

public extern uint DrawCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Spelled Dispath here and in MaxDispathCount, while AsyncDispatchCount uses Dispatch; callers
/// must use these names as written.
/// </summary>
public extern uint DispathCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint UpdateBufferCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint CopyResourceCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint MultiDrawCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint AsyncDispatchCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint FenceCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint MarkerCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint ClearCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint JointCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint CommandBufferCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// The Max counters are separate properties from their plain partners, so setting DrawCount does
/// not touch MaxDrawCount in this class.
/// </summary>
public extern uint MaxDrawCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint MaxDispathCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint MaxUpdateBufferCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint MaxClearCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint MaxCommandBufferCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern uint MaxJointCount
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}
};

}
