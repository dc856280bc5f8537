/*
 * Tracks which GameObjects currently touch this zone's colliders and exposes the action point
 * objects found under it. Collision callbacks add the other collidable's object on contact and
 * drop it on separation, and IsInTarget answers by a lookup in that list. useType lets Em3600Zone
 * filter groups by kind.
 */
using System.Collections.Generic;
using via.attribute;

namespace app
{
	[UpdateOrder(-80)]
	public class Em3600ZoneGroup : DoomsBehavior, via.physics.IColliders
	{
		// 公開フィールド
		[DataMember]
		private Em3600Zone.Type UseType;
		// 参照フィールド
		private List<via.GameObject> ActionPointList = new List<via.GameObject>();		// アクションオブジェクトリスト
		/// <summary>
		/// Objects currently in contact, with no duplicates; onContact and onSeparate change it
		/// under LockObject.
		/// </summary>
		private List<via.GameObject> HitObjs = new List<via.GameObject>();
		private object LockObject = new object();

		// プロパティ
		public Em3600Zone.Type useType
		{
			get { return UseType; }
		}

		// アクターオブジェクト
		public List<via.GameObject> actionPointList
		{
			get { return ActionPointList; }
		}

		/*-------------------------------- 
		|    Awake					     |
		--------------------------------*/
		protected override void doAwake()
		{
			// super呼び出し
			base.doAwake();

			List<ObjectLabel> labelList = new List<ObjectLabel>();
			Util.getComponentsInChildren<ObjectLabel>(GameObject, labelList);
			// Every object found under this one with an ObjectLabel becomes an action point; the
			// list built here replaces the field's starting empty list.
			ActionPointList = labelList.ConvertAll<via.GameObject>((ObjectLabel label) =>
			{
				return label.GameObject;
			});
		}	// doAwake()

		/*-------------------------------- 
		|	start				         |
		--------------------------------*/
		protected override void doStart()
		{
			// super呼び出し
			base.doStart();
		}	// doStart()

		/*-------------------------------- 
		|	isInTarget                 |
		--------------------------------*/
		public bool IsInTarget(via.GameObject target)
		{
			return HitObjs.Contains(target);
		}	// isInTarget()

		/*-------------------------------- 
		|	onContact                  |
		--------------------------------*/
		public void onContact(via.physics.CollisionInfo collisionInfo)
		{
			lock (LockObject)
			{
				// CollidableB is taken as the other party. Only its GameObject is recorded, so
				// several colliders on one object count as a single entry, and the first
				// separation removes it.
				via.GameObject hitObj = collisionInfo.CollidableB.GameObject;
				if (!HitObjs.Contains(hitObj))
				{
					HitObjs.Add(hitObj);
				}
			}
		}	// onContact()

		/*-------------------------------- 
		|	onOverlapping              |
		--------------------------------*/
		public void onOverlapping(via.physics.CollisionInfo collisionInfo)
		{
		}	// onOverlapping()

		/*-------------------------------- 
		|	onSeparate                 |
		--------------------------------*/
		public void onSeparate(via.physics.CollisionInfo collisionInfo)
		{
			lock (LockObject)
			{
				via.GameObject hitObj = collisionInfo.CollidableB.GameObject;
				if (HitObjs.Contains(hitObj))
				{
					HitObjs.Remove(hitObj);
				}
			}
		}	// onSeparate()
	}
}
