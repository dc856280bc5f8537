/*
 * Marks a hole location for the mother enemy and holds per-hole data read by other code. That data
 * covers the allowed hide, appear and sneak action types, the linked holes, positions and optional
 * spawn points. Positions and the connection list are computed on first read and cached, and
 * optional downward ray casts can snap a point to the terrain below. doStart resolves the
 * configured spawn point references into GeneratePoint entries and turns IsUseGeneratePoint off
 * when none resolves, so generatePointList is only filled after start.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;

namespace app.Em3600
{
	public class MotherHolePoint : DoomsBehavior
	{
		// 生成ポイント情報
		public class GeneratePoint
		{
			/// <summary>
			/// Bundles the spawn info, the Em5510 spawn option and the MotherGeneratePoint found on
			/// one spawn-point object. Entries from the single reference may hold a null option or
			/// point; entries from the list never do.
			/// </summary>
			private EnemySpawnInfo SpawnInfo;
			private EnemySpawnInfoOptionEm5510 Option;
			private MotherGeneratePoint MotherGeneratePoint;

			public EnemySpawnInfo spawnInfo
			{
				get { return SpawnInfo; }
			}

			public EnemySpawnInfoOptionEm5510 option
			{
				get { return Option; }
			}

			public MotherGeneratePoint motherGeneratePoint
			{
				get { return this.MotherGeneratePoint; }
			}

			public GeneratePoint(EnemySpawnInfo info, EnemySpawnInfoOptionEm5510 option, MotherGeneratePoint point)
			{
				SpawnInfo = info;
				Option = option;
				this.MotherGeneratePoint = point;
			}
		}

		// 接続先の穴
		[DataMember]
		public List<GameObjectRef> ConnectList = new List<GameObjectRef>();
		/// <summary>
		/// Built from ConnectList on the first successful connectList read; it stays null while a
		/// build fails.
		/// </summary>
		private List<MotherHolePoint> ConnectHoleList;

		public bool IsUseHide;
		public bool IsUseAppear;
		public bool IsUseSneak;
		public bool IsUseGeneratePoint;

		[DataMember]
		private List<Action.Hide.Type> MotherHideActionList = new List<Action.Hide.Type>();
		[DataMember]
		private List<Action.Appear.Type> MotherAppearActionList = new List<Action.Appear.Type>();
		[DataMember]
		private List<Action.Sneak.Type> MotherSneakActionList = new List<Action.Sneak.Type>();

		[DataMember]
		private GameObjectRef GeneratePointRef;
		private GameObject GenerateObj;
		private EnemySpawnInfo GenerateSpawnInfo;
		[DataMember]
		private List<GameObjectRef> GeneratePointRefList = new List<GameObjectRef>();
		private List<GeneratePoint> GeneratePointList = new List<GeneratePoint>();

		// 穴の座標
		private vec3 HolePointPos;
		/// <summary>
		/// Each flag is set before its ray cast, so a failed cast still caches the raw transform
		/// position and is never retried.
		/// </summary>
		private bool IsHolePointPosSet;
		// 潜みアクション開始座標
		private vec3 HideActionStartPos;
		private bool IsHideActionPosSet;
		[DataMember]
		private vec3 ArrivalOffset = vec3.Zero;

		// 下方向へレイキャストして位置を決めるか
		[DataMember]
		private bool IsHideActionPosRayCastUnder;
		[DataMember]
		private bool IsPosRayCastUnder;

		public Em3600Effect.IDAlias UseSneakHintEffectAlias = Em3600Effect.IDAlias.SneakHint_00;
		public int AreaNo = -1;

		// 描画処理を呼ぶか
		[VolatileDataMember]
		private bool IsDebugDraw;

		public List<Action.Hide.Type> HideList
		{
			get { return MotherHideActionList; }
		}

		public List<Action.Appear.Type> AppearList
		{
			get { return MotherAppearActionList; }
		}

		public List<Action.Sneak.Type> SneakList
		{
			get { return MotherSneakActionList; }
		}

		public EnemySpawnInfo generateSpawnInfo
		{
			get
			{
				// Returns null when generation is off; otherwise resolves GeneratePointRef lazily,
				// which covers a read before doStart has run.
				if (!IsUseGeneratePoint)
				{
					return null;
				}

				if (GenerateSpawnInfo == null && !GeneratePointRef.IsEmpty)
				{
					GenerateObj = GeneratePointRef.Target;
					GenerateSpawnInfo = GenerateObj != null ? GenerateObj.getComponent<EnemySpawnInfo>() : null;
				}
				return GenerateSpawnInfo;
			}
		}

		public List<GeneratePoint> generatePointList
		{
			get { return GeneratePointList; }
		}

		public List<MotherHolePoint> connectList
		{
			get
			{
				// An empty or null list yields null rather than an empty list, so callers must
				// check for null.
				if (ConnectList == null || ConnectList.Count == 0)
				{
					return null;
				}

				if (ConnectHoleList == null)
				{
					List<MotherHolePoint> holeList = new List<MotherHolePoint>();
					// Any empty or unresolved reference aborts the whole build and returns null
					// without caching, so every read retries. Targets without a MotherHolePoint
					// are merely skipped.
					foreach (GameObjectRef connectRef in ConnectList)
					{
						// 空の参照があれば無効
						if (connectRef.IsEmpty)
						{
							return null;
						}

						GameObject target = connectRef.Target;
						if (target == null)
						{
							return null;
						}

						MotherHolePoint hole = target.getComponent<MotherHolePoint>();
						if (hole != null)
						{
							holeList.Add(hole);
						}
					}
					ConnectHoleList = holeList;
				}
				return ConnectHoleList;
			}
		}

		public vec3 holePointPos
		{
			get
			{
				if (!IsHolePointPosSet)
				{
					IsHolePointPosSet = true;
					HolePointPos = GameObject.Transform.Position;
					// The ray starts 0.1 units above the transform along its own Y axis and runs
					// 10 units straight down in world space, so a floor up to about 9.9 units
					// below is found. With no hit, or no collision system, the transform position
					// is kept.
					if (IsPosRayCastUnder)
					{
						app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
						via.physics.FilterInfo filter = app.Collision.CollisionSystem.Filter.TerrainCheckDefault;
						// 真下の地形に合わせる
						if (SingletonBehavior<app.Collision.CollisionSystem>.Instance != null && SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(HolePointPos + GameObject.Transform.AxisY * 0.1f, -vec3.AxisY, 10f, ref hitResult, filter, false))
						{
							HolePointPos = hitResult.Position;
						}
					}
				}
				return HolePointPos;
			}
		}

		public vec3 hideActionStartPos
		{
			get
			{
				if (!IsHideActionPosSet)
				{
					IsHideActionPosSet = true;
					// Starts from the transform position, optionally snaps to the terrain, then
					// adds ArrivalOffset along the object's local axes. For example, an
					// ArrivalOffset of (0, 0, 1) moves the start point one unit along the object's
					// Z axis from the snapped point.
					vec3 startPos = GameObject.Transform.Position;
					if (IsHideActionPosRayCastUnder)
					{
						app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
						via.physics.FilterInfo filter = app.Collision.CollisionSystem.Filter.TerrainCheckDefault;
						// 真下の地形に合わせる
						if (SingletonBehavior<app.Collision.CollisionSystem>.Instance != null && SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(startPos + GameObject.Transform.AxisY * 0.1f, -vec3.AxisY, 10f, ref hitResult, filter, false))
						{
							startPos = hitResult.Position;
						}
					}

					// 到着オフセットを適用
					HideActionStartPos = startPos
						+ GameObject.Transform.AxisX * ArrivalOffset.x
						+ GameObject.Transform.AxisY * ArrivalOffset.y
						+ GameObject.Transform.AxisZ * ArrivalOffset.z;
				}
				return HideActionStartPos;
			}
		}

		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		protected override void doAwake()
		{
			// super呼び出し
			base.doAwake();

			Primitive prim = GameObject.getComponent<Primitive>();
			if (prim != null)
			{
				via.Component.destroy(prim);
			}
		}	// doAwake()

		/*-------------------------------- 
		|	Start                      |
		--------------------------------*/
		protected override void doStart()
		{
			// super呼び出し
			base.doStart();

			if (!IsUseGeneratePoint)
			{
				return;
			}

			// The single reference is added without requiring an option or point, unlike the list
			// below, and its spawn info is also what generateSpawnInfo returns.
			if (!GeneratePointRef.IsEmpty)
			{
				GenerateObj = GeneratePointRef.Target;
				if (GenerateObj != null)
				{
					GenerateSpawnInfo = GenerateObj.getComponent<EnemySpawnInfo>();
					EnemySpawnInfoOptionEm5510 option = GenerateObj.getComponent<EnemySpawnInfoOptionEm5510>();
					MotherGeneratePoint point = GenerateObj.getComponent<MotherGeneratePoint>();
					GeneratePointList.Add(new GeneratePoint(GenerateSpawnInfo, option, point));
				}
			}

			foreach (GameObjectRef pointRef in GeneratePointRefList)
			{
				if (pointRef.IsEmpty)
				{
					continue;
				}

				GameObject pointObj = pointRef.Target;
				if (pointObj == null)
				{
					continue;
				}

				EnemySpawnInfo info = pointObj.getComponent<EnemySpawnInfo>();
				EnemySpawnInfoOptionEm5510 option = pointObj.getComponent<EnemySpawnInfoOptionEm5510>();
				MotherGeneratePoint point = pointObj.getComponent<MotherGeneratePoint>();
				// List entries are kept only when all three components exist.
				if (info != null && option != null && point != null)
				{
					GeneratePointList.Add(new GeneratePoint(info, option, point));
				}
			}

			// 生成ポイントが一つも無い場合は使わない
			if (GeneratePointList.Count <= 0 && GenerateSpawnInfo == null)
			{
				// With no entry from either path, generation is switched off, so generateSpawnInfo
				// returns null from then on.
				IsUseGeneratePoint = false;
			}
		}	// doStart()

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
