/*
 * Declares a component whose settings are all read and written through InternalCall extern
 * accessors, so every value lives on the native side and the class has no managed fields. The
 * properties cover shape (Radius, Length), force (InnerForceRatio, Radial, Force, ForceJitter) and
 * density (Density, DensityJitter), plus a DebugDraw toggle. No managed code checks their ranges.
 */
namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// emitter for GridFluid2D
	/// </summary>
	[via.attribute.NativeType]
	public class GridFluid2DEmitter : via.Component
	{
		
		/// <summary> Radius</summary>
		public extern float Radius{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Length</summary>
		public extern float Length{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Inner force ratio</summary>
		public extern float InnerForceRatio{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Radial</summary>
		public extern bool Radial{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Force</summary>
		public extern float Force{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Deviation of force</summary>
		public extern float ForceJitter{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Density</summary>
		public extern float Density{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Deviation of density</summary>
		public extern float DensityJitter{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DebugDraw</summary>
		public extern bool DebugDraw{
			// Each read or write is its own native call and nothing is cached here, so reading a
			// property repeatedly in a loop crosses into the runtime every time.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
	
	}
	
}
