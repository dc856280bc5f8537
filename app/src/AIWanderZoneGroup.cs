/*
 * Tracks which game objects are touching this object's colliders and asks a navigation map for the
 * nodes inside those colliders. Collision callbacks add and remove objects in a shared list, and
 * the zone queries search that list. doAwake must run first so the parent's AIWanderZone and this
 * object's Colliders are known.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;
using via.navigation;
using via.navigation.map;

namespace app
{
	namespace AI
	{
		[BrowsableAttribute(false)]
		public class AIWanderZoneGroup : DoomsBehavior, IColliders
		{
			/// <summary>
			/// Taken from the parent object in doAwake; it stays null when there is no parent.
			/// </summary>
			private AIWanderZone WanderZone;
			private Colliders Colliders;

			public void onContact(CollisionInfo collisionInfo)
			{
				GameObject target = collisionInfo.CollidableB.GameObject;

				lock (TargetObjects)
				{
					// A plain list add, so an object that makes contact twice before separating is
					// held twice; each onSeparate call removes one entry.
					TargetObjects.Add(target);
				}
			}

			public void onOverlapping(CollisionInfo collisionInfo)
			{
			}

			public void onSeparate(CollisionInfo collisionInfo)
			{
				GameObject target = collisionInfo.CollidableB.GameObject;

				lock (TargetObjects)
				{
					TargetObjects.Remove(target);
				}
			}

			public bool isPlayerInZone()
			{
				// Matches by tag, so any object tagged "Player" counts.
				return TargetObjects.Exists((GameObject go) => go.Tag == "Player");
			}

			public bool isInZone(GameObject obj)
			{
				if (obj == null)
				{
					return false;
				}

				return TargetObjects.Exists((GameObject go) => go == obj);
			}

			public List<NodeInfo> queryNodeInfoListInZone(MapHandle mapHadle)
			{
				List<NodeInfo> list = new List<NodeInfo>();

				if (Colliders == null)
				{
					return list;
				}

				if (mapHadle == null)
				{
					return list;
				}

				// Nodes from each collider are appended in collider order, so a node covered by
				// two colliders appears once for each.
				for (uint i = 0; i < Colliders.getCollidersCount(); ++i)
				{
					Collider collider = Colliders.getCollider(i);

					if (collider == null)
					{
						continue;
					}

					NodeInfoList nodeInfoList = queryNode(mapHadle, collider);
					if (nodeInfoList != null)
					{
						list.AddRange(nodeInfoList.Node);
					}
				}

				return list;
			}

			public List<NodeInfo> queryWayPointNodeInfoListInZone()
			{
				// The map is found by the parent zone's map name and the waypoint type; a null
				// handle makes the next call return an empty list.
				MapHandle mapHandle = AIUtil.findMapHandle(WanderZone.mapName, MapType.WayPoint);

				return queryNodeInfoListInZone(mapHandle);
			}

			protected override void doAwake()
			{
				base.doAwake();

				GameObject parent = Util.getParentObject(GameObject);

				if (parent != null)
				{
					WanderZone = parent.getComponent<AIWanderZone>();
				}

				Colliders = GameObject.getComponent<Colliders>();
			}

			protected override void doStart()
			{
				base.doStart();
			}

			private NodeInfoList queryNodeInShapeList(List<Shape> shapeList, MapHandle mapHandle)
			{
				foreach (Shape shape in shapeList)
				{
					BoxShape box = shape as BoxShape;

					if (box != null)
					{
						OBB obb = new OBB();
						obb.extent = box.Box.extent;
						// The box coordinates are local, so multiplying by the world matrix places
						// the query region in world space.
						obb.coord = box.Box.coord * GameObject.Transform.WorldMatrix;

						NodeQueryInfo query = new NodeQueryInfo();
						query.setRegion(obb);

						// Returns on the first box shape; later shapes are not queried, and a list
						// with no box gives null.
						return mapHandle.queryNode(query);
					}
				}

				return null;
			}

			private NodeInfoList queryNode(MapHandle mapHandle, Collidable collidable)
			{
				NodeQueryInfo query = new NodeQueryInfo();
				query.setRegion(collidable);

				return mapHandle.queryNode(query);
			}

			private void gatherShapeList(List<Shape> shapeList)
			{
				if (Colliders == null)
				{
					return;
				}

				for (uint i = 0; i < Colliders.getCollidersCount(); ++i)
				{
					Collider collider = Colliders.getCollider(i);

					if (collider == null)
					{
						continue;
					}

					// Only static compound shapes contribute, with one entry per instance.
					if (collider.Shape.ShapeType == ShapeType.StaticCompound)
					{
						StaticCompoundShape compound = (StaticCompoundShape)collider.Shape;

						for (int j = 0; j < compound.NumInstances; ++j)
						{
							shapeList.Add(compound.Instances[j].Shape);
						}
					}
				}
			}

			private List<GameObject> TargetObjects = new List<GameObject>();
		}
	}
}
