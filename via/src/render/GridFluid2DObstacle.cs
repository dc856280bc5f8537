/*
 * Declares a component with two parameterless native methods, update and postUpdate, and six
 * native properties: shape (Radius, Length), the density values FloorDensity and CuttedDensity,
 * PowerScale and a DebugDraw toggle. Every member is an InternalCall extern, so state lives in the
 * native object and this managed class holds none. Nothing here calls update or postUpdate or
 * fixes their order; callers decide that.
 */
namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// obstacle for GridFluid2D
	/// </summary>
	[via.attribute.NativeType]
	public class GridFluid2DObstacle : via.Component
	{
		
		/// <summary> postUpdate</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void postUpdate();
		
		/// <summary> update</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void update();
		
		/// <summary> Radius</summary>
		public extern float Radius{
			// Radius and Length have the same names as the emitter and pressure properties, but
			// each class reaches them through its own native accessors.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Length</summary>
		public extern float Length{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> FloorDensity</summary>
		public extern float FloorDensity{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> CuttedDensity</summary>
		public extern float CuttedDensity{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Scalar value multiplied by obstacle velocity</summary>
		public extern float PowerScale{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DebugDraw</summary>
		public extern bool DebugDraw{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
	
	}
	
}
