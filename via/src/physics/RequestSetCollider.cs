/*
 * Exposes a collider component whose collidables are grouped into request sets keyed by UInt32
 * ids, with all behavior in native calls. Sets are added and dropped with registerRequestSet and
 * unregisterRequestSet and tested with isRegisteredRequestSet. Each set is read by id through
 * getNumCollidables, getCollidable and getRequestSetUserData. Groups are fetched by name hash and
 * list nested Shape entries that each expose a Collider.
 */
using System;

namespace via.physics {
	[via.attribute.NativeType]
	public class RequestSetCollider : via.physics.CollidableBase
	{
		/// <summary>
		/// Takes the request set id first and the position within that set second; it pairs with
		/// getNumCollidables for the same id.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public via.physics.Collidable getCollidable(global::System.UInt32 requestSetId, global::System.UInt32 collidableIndex);
		
		/// <summary>
		/// Looks up a group by a UInt32 name hash rather than by the name string, so callers must
		/// pass the hash.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public via.physics.RequestSetCollider.Group getGroup(global::System.UInt32 nameHash);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.UInt32 getNumCollidables(global::System.UInt32 requestSetId);
		
		/// <summary>
		/// Obsolete. Its attribute points callers to NumRequestSets together with
		/// isRegisteredRequestSet, and the obsolete NumRegisteredRequestSetIds property below does
		/// the same.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ObsoleteAttribute("NumRequestSetsとisRegisteredRequestSetで対応してください。")]
		extern public global::System.UInt32 getRegisteredRequestSetId(global::System.UInt32 index);
		
		/// <summary>
		/// Returns the RequestSetColliderUserData for one request set id, which carries a Name, its
		/// NameHash and a ParentUserData.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public via.physics.RequestSetColliderUserData getRequestSetUserData(global::System.UInt32 requestSetId);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public global::System.Boolean isRegisteredRequestSet(global::System.UInt32 requestSetId);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void registerRequestSet(global::System.UInt32 id);
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void unregisterRequestSet(global::System.UInt32 id);
		
		/// <summary>
		/// This overload takes no arguments, while the overload below takes a single request set
		/// id.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void updatePose();
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void updatePose(global::System.UInt32 requestSetId);
		
		/// <summary>via::physics::RequestSetCollider::get_NumRequestSets()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 NumRequestSets {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::RequestSetCollider::get_NumRegisteredRequestSetIds()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		[global::System.ObsoleteAttribute("NumRequestSetsとisRegisteredRequestSetで対応してください。")]
		extern public global::System.UInt32 NumRegisteredRequestSetIds {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::RequestSetCollider::get_SkipIdsMask()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 SkipIdsMask {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::RequestSetCollider::get_DisableLayerBits()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 DisableLayerBits {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::RequestSetCollider::RequestSetCollider()</summary>
		public RequestSetCollider()
		{
			/* Native method */
		}
		/// <summary>
		/// Group entry that exposes only a read-only Collider. Inside RequestSetCollider, an
		/// unqualified Shape means this nested class, so the base type must be written as
		/// via.physics.Shape.
		/// </summary>
		[via.attribute.NativeType]
		public class Shape
		{
			/// <summary>via::physics::RequestSetCollider::Shape::get_Collider()</summary>
			/// <returns>via::physics::Collider&#xA;</returns>
			extern public via.physics.Collider Collider {
				/* Native method */
				get;
			}
			
			/// <summary>via::physics::RequestSetCollider::Shape::Shape()</summary>
			public Shape()
			{
				/* Native method */
			}

		}
		/// <summary>
		/// Collection of nested Shape entries, returned by getGroup.
		/// </summary>
		[via.attribute.NativeType]
		public class Group
		{
			/// <summary>
			/// A shape can be fetched by name hash or by position; pair getShapeFromIndex with
			/// NumShapes when iterating.
			/// </summary>
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			extern public via.physics.RequestSetCollider.Shape getShape(global::System.UInt32 nameHash);
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			extern public via.physics.RequestSetCollider.Shape getShapeFromIndex(global::System.UInt32 index);
			
			/// <summary>via::physics::RequestSetCollider::Group::get_NumShapes()</summary>
			/// <returns>system::UInt32&#xA;</returns>
			extern public global::System.UInt32 NumShapes {
				/* Native method */
				get;
			}
			
			/// <summary>via::physics::RequestSetCollider::Group::Group()</summary>
			public Group()
			{
				/* Native method */
			}

		}

	}
}
