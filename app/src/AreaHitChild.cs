/*
 * Forwards collision callbacks from a child collider to the AreaHitObj on its parent object.
 * Contact, overlap and separation map to HitEnter, HitStay and HitExit.
 */
using via;
using via.physics;

namespace app
{
	[via.attribute.MenuCategoryAttribute("Behavior/Level/")]
	public class AreaHitChild : Behavior,IColliders
	{
		//親オブジェクト
		private GameObject ParentObj;

		//----------------------------------------
		public override void awake()
		{
			var parent = GameObject.Transform.Parent;
			// With no parent, the object itself is used, so an AreaHitObj on the same object
			// receives the events.
			ParentObj = (parent != null) ? parent.GameObject : null;
			if (ParentObj == null)
				ParentObj = GameObject;
		}

		//親へのイベント送信
		public void onContact(CollisionInfo collisionInfo)
		{
			//親オブジェクトがnullの時用予備
			if (ParentObj == null)
				ParentObj = GameObject;

			// The lookup runs on every event. If the parent has no AreaHitObj, the event is
			// dropped.
			AreaHitObj script = ParentObj.getComponent<AreaHitObj>();
			if (script != null)
				script.HitEnter(collisionInfo);
		}

		public void onOverlapping(CollisionInfo collisionInfo)
		{
			//親オブジェクトがnullの時用予備
			if (ParentObj == null)
				ParentObj = GameObject;

			AreaHitObj script = ParentObj.getComponent<AreaHitObj>();
			if (script != null)
				script.HitStay(collisionInfo);
		}

		public void onSeparate(CollisionInfo collisionInfo)
		{
			//親や本体がnullの時用予備
			if (ParentObj == null)
				ParentObj = GameObject;

			AreaHitObj script = ParentObj.getComponent<AreaHitObj>();
			if (script != null )
				script.HitExit(collisionInfo);
		}
	}
}
