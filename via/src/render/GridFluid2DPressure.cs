/*
 * Declares a component laid out like the obstacle: native update and postUpdate methods plus the
 * Radius, Length, Pressure, MovingOnly and DebugDraw properties. Every member is an InternalCall
 * extern, so values are stored and used on the native side and no managed fields exist.
 */
namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// pressure source for GridFluid2D
	/// </summary>
	[via.attribute.NativeType]
	public class GridFluid2DPressure : via.Component
	{
		
		/// <summary> postUpdate</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void postUpdate();
		
		/// <summary> update</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void update();
		
		/// <summary> Radius</summary>
		public extern float Radius{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Length</summary>
		public extern float Length{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Pressure</summary>
		public extern float Pressure{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> MovingOnly</summary>
		public extern bool MovingOnly{
			// MovingOnly is a plain stored toggle. No managed code reads it.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DebugDraw</summary>
		public extern bool DebugDraw{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
	
	}
	
}
