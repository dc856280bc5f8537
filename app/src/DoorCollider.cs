/*
 * Reports both first contact and each later overlap callback to the parent DoorPush as pushing
 * calls, so a push is signalled for as long as something touches this collider; separation is
 * ignored.
 */
using via;
using via.motion;
using via.physics;


namespace app
{
	[via.attribute.MenuCategory("Behavior/Props/Door/")]
	public class DoorCollider : DoomsBehavior, via.physics.IColliders
	{
		private DoorPush DoorPush;
	
		protected override void doAwake()
		{
			base.doAwake();
			this.gatherComponents();
		}
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			this.releaseComponents();
		}
		public void onContact(CollisionInfo collisionInfo)
		{
			if(null != this.DoorPush)
			{
				this.DoorPush.pushing(collisionInfo);
			}
		}
		public void onOverlapping(CollisionInfo collisionInfo)
		{
			if(null != this.DoorPush)
			{
				this.DoorPush.pushing(collisionInfo);
			}
		}
		public void onSeparate(CollisionInfo collisionInfo)
		{
		}
	
	
		#region components
		/// <summary>
		/// Uses Util.getComponentInParent, not the plural lookup the other door colliders use; with
		/// no DoorPush found, every callback does nothing.
		/// </summary>
		private void gatherComponents()
		{
			this.DoorPush = Util.getComponentInParent<DoorPush>(this.GameObject);
		}
		private void releaseComponents()
		{
			this.DoorPush = null;
		}
		#endregion
	}
}
