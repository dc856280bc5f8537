/*
 * Exposes a natively implemented render entity to managed code. Each member is an InternalCall
 * extern, so releaseAll, releaseCache and the read-only Initialized property all run in the
 * runtime, and this class keeps no managed state.
 */
namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// compute skinning<br></br>
	/// RenderEntity</summary>
	[via.attribute.NativeType]
	public class ComputeSkinning : via.render.RenderEntity
	{
		
		/// <summary> release all caches</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void releaseAll();
		
		/// <summary> release cache</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void releaseCache();
		
		/// <summary> Initialized</summary>
		public extern bool Initialized{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
	
	}
	
}
