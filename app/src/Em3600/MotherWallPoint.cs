/*
 * Describes one wall point in a graph of linked points; each link resolves lazily to another
 * MotherWallPoint and carries jump and ExMove settings. getNearLink picks the link nearest to a
 * target object. getHightPriorityLink picks the link whose point has the lowest priority counter
 * and then increments that counter, so repeated calls spread choices across the linked points. The
 * wall position, including its local offset, is fixed once in doAwake.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;

namespace app.Em3600
{
	public class MotherWallPoint : DoomsBehavior
	{
		// リンク情報
		[System.Serializable]
		public class LinkInfo
		{
			public GameObjectRef LinkPointRef;
			private MotherWallPoint LinkPoint;
			public bool IsExMove;
			public Action.ExMove.Type ExMoveType;
			public bool IsJump;

			/// <summary>
			/// Resolved on first read and cached; it stays null, and is retried, while the
			/// reference is empty or its target is missing.
			/// </summary>
			public MotherWallPoint linkPoint
			{
				get
				{
					if (LinkPoint == null && !LinkPointRef.IsEmpty && LinkPointRef.Target != null)
					{
						LinkPoint = LinkPointRef.Target.getComponent<MotherWallPoint>();
					}
					return LinkPoint;
				}
			}
		}

		[DataMember]
		private int AreaNo;
		[DataMember]
		private string AreaAlias = string.Empty;
		[DataMember]
		private List<LinkInfo> LinkList = new List<LinkInfo>();
		[DataMember]
		private vec3 ArrivalOffset = vec3.Zero;
		[DataMember]
		private float ArrivalDistance = 1.5f;
		private int TargetPriority;

		// 描画処理を呼ぶか
		[VolatileDataMember]
		private bool IsDebugDraw;

		private vec3 WallPointPos;

		public int areaNo
		{
			get { return AreaNo; }
		}

		public string areaAlias
		{
			get { return AreaAlias; }
		}

		public List<LinkInfo> linkList
		{
			get { return LinkList; }
		}

		public int priority
		{
			get { return TargetPriority; }
			set { TargetPriority = value; }
		}

		public float arriveDist
		{
			get { return ArrivalDistance; }
		}

		public vec3 arriveOffset
		{
			get { return ArrivalOffset; }
		}

		public vec3 wallPointPos
		{
			get { return WallPointPos; }
		}

		/*-------------------------------- 
		|	GetNearLink                |
		--------------------------------*/
		public LinkInfo getNearLink(GameObject target)
		{
			LinkInfo nearLink = null;

			// Links with no resolvable point are skipped. The first valid link is always taken
			// through the nearLink null check, and later links replace it only when strictly
			// closer, so the earliest of equal distances wins.
			float far = MathEx.sq(float.MaxValue);
			foreach (LinkInfo linkInfo in LinkList)
			{
				if (linkInfo.linkPoint == null)
				{
					continue;
				}

				float dist = MathEx.distanceSq(linkInfo.linkPoint.GameObject, target);
				if (nearLink == null || dist < far)
				{
					nearLink = linkInfo;
					far = dist;
				}
			}

			return nearLink;
		}	// getNearLink()

		/*-------------------------------- 
		|	GetPriorityLink            |
		--------------------------------*/
		public LinkInfo getHightPriorityLink(MotherWallPoint exceptionWallPoint = null)
		{
			LinkInfo priorityLink = null;

			foreach (LinkInfo linkInfo in LinkList)
			{
				if (linkInfo.linkPoint == null)
				{
					continue;
				}

				if (exceptionWallPoint != null)
				{
					if (linkInfo.linkPoint == exceptionWallPoint)
					{
						continue;
					}
				}

				// A lower priority value wins and a tie is settled by a random draw. For example,
				// with candidates at priorities 2, 1 and 1, the 2 is taken first, the first 1
				// replaces it, and the random draw decides between the two 1s.
				if (priorityLink == null)
				{
					priorityLink = linkInfo;
					continue;
				}
				else
				{
					int targetPriority = priorityLink.linkPoint.priority;
					if (targetPriority > linkInfo.linkPoint.priority)
					{
						priorityLink = linkInfo;
						continue;
					}
					else if (targetPriority == linkInfo.linkPoint.priority)
					{
						if (Util.getRandI(0, 1) == 0)
						{
							priorityLink = linkInfo;
							continue;
						}
					}
				}
			}

			// The chosen point's counter grows by one, so the next call from any wall point
			// linking to it leans toward another point.
			if (priorityLink != null)
			{
				priorityLink.linkPoint.priority = priorityLink.linkPoint.priority + 1;
			}

			return priorityLink;
		}	// getPriorityLink()

		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		protected override void doAwake()
		{
			// super呼び出し
			base.doAwake();

			// 壁上配置オフセットを適用
			WallPointPos = GameObject.Transform.Position
				+ GameObject.Transform.AxisX * ArrivalOffset.x
				+ GameObject.Transform.AxisY * ArrivalOffset.y
				+ GameObject.Transform.AxisZ * ArrivalOffset.z;

			Primitive prim = GameObject.getComponent<Primitive>();
			if (prim != null)
			{
				via.Component.destroy(prim);
			}
		}	// doAwake()

		/*-------------------------------- 
		|	EditUpdate                 |
		--------------------------------*/
		protected override void doEditUpdate()
		{
			// super呼び出し
			base.doEditUpdate();
		}	// doEditUpdate()
	}
}
