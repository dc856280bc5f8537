namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// tessellation test
	/// </summary>
	[via.attribute.NativeType]
	public class TessTest : via.render.RenderEntity
	{
		
		/// <summary> subdivision factor / get/set</summary>
		public extern float SubdivitionFactor{
			// The subdivision factor, tile count and attenuation radius are stored and applied
			// natively.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> tile count / get/set</summary>
		public extern uint TileNum{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> tessellation attenuation radius / get/set</summary>
		public extern float TessAttenuationRadius{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
	
	}
	
}
