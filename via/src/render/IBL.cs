/*
 * Declares a component whose draw method and all of whose properties are InternalCall externs, so
 * drawing and every setting are handled by the native runtime without managed state. The settings
 * cover exposure, rotation, per-frame updating, a Rect trim for 2D use, an offset, an additive
 * blend intensity and a further bool toggle.
 */
namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// IBL component.
	/// </summary>
	[via.attribute.NativeType]
	public class IBL : via.Component
	{
		
		/// <summary> draw IBL</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void draw();
		
		/// <summary> get set enabled</summary>
		public extern bool Enabled{
			// Enabled can be read and written, while Enable below has only a getter. They are
			// separate native accessors, and this code does not link one to the other.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Enable</summary>
		public extern bool Enable{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> Exposure</summary>
		public extern float Exposure{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set rotation</summary>
		public extern float Rotation{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set EveryFrameUpdate</summary>
		public extern bool EveryFrameUpdate{
			// EveryFrameUpdate is only a stored flag. The draw method takes no arguments, so it
			// does not receive this value from managed code.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TrimmingFor2DIBL</summary>
		public extern Rect TrimmingFor2DIBL{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> VirtualOffset</summary>
		public extern float VirtualOffset{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set AddBlendIntensity</summary>
		public extern float AddBlendIntensity{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set DetonemapEnable</summary>
		public extern bool DetonemapEnable{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
	
	}
	
}
