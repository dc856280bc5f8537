/*
 * Exposes a component that owns an indexed list of Collider objects, with every operation carried
 * out by a native call. The list length is set with setCollidersCount and read back with
 * getCollidersCount or the NumColliders property. Entries are read and written by a UInt32 index
 * with getColliders and setColliders. Enabled, DevelopDraw and onDirty come from CollidableBase.
 */
using System;

namespace via.physics {
	[via.attribute.NativeType]
	public class Colliders : via.physics.CollidableBase
	{
		/// <summary>
		/// Marked obsolete, so any call still compiles and binds to the native implementation, but
		/// with a compiler warning.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ObsoleteAttribute("前回フレームからEnabledの値が変わっている場合は自動で更新処理が入るようになりましたので不要になりました")]
		extern public void disable();
		
		/// <summary>
		/// This getter and getColliders below both take a UInt32 index and return a Collider, so a
		/// signed int index must be cast first.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public via.physics.Collider getCollider(global::System.UInt32 index);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public via.physics.Collider getColliders(global::System.UInt32 index);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.UInt32 getCollidersCount();
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void setColliders(global::System.UInt32 index, via.physics.Collider value);
		
		/// <summary>
		/// Length setter that pairs with getCollidersCount; setColliders writes individual slots by
		/// index.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void setCollidersCount(global::System.UInt32 value);
		
		/// <summary>
		/// Takes no arguments, unlike RequestSetCollider, which also has an overload that takes a
		/// request set id.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void updatePose();
		
		/// <summary>via::physics::Colliders::get_Static()</summary>
		/// <returns>system::Boolean&#xA;</returns>
		extern public global::System.Boolean Static {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Colliders::get_NumColliders()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 NumColliders {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::Colliders::get_BoundingAabb()</summary>
		/// <returns>via::AABB&#xA;</returns>
		extern public via.AABB BoundingAabb {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::Colliders::Colliders()</summary>
		public Colliders()
		{
			/* Native method */
		}
	}
}
