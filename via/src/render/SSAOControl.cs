/*
 * Exposes a component's screen-space ambient occlusion settings to script: an enable flag, five
 * float tuning values and three bool mode switches, every accessor an internal call.
 */
using System.Runtime.CompilerServices;

namespace via.render
{
[via.attribute.NativeType]
public class SSAOControl : Component
{
	public extern bool Enabled
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	/// <summary>
	/// The five float settings are forwarded unchanged, and managed code makes no range or sign
	/// check on them.
	/// </summary>
	public extern float AOBlurredIntensity
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	public extern float AOIntensity
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	public extern float AOBias
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	public extern float AORadius
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	public extern float AOProjectionScale
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	/// <summary>
	/// UseGBufferNormal, HalfResolution and Interleave are separate switches, each read and written
	/// on its own.
	/// </summary>
	public extern bool UseGBufferNormal
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	public extern bool HalfResolution
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}

	public extern bool Interleave
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		get;
		[MethodImpl( MethodImplOptions.InternalCall )]
		set;
	}
}
}
