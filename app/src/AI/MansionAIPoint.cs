/*
 * Component for an appear point that switches itself active or inactive through a small goal
 * updater. On awake it gathers child set infos, finds its parent zone, and prepares working memory
 * and two basic goals: Activate, gated by evaluators built from its parameters, and Deactivate.
 * Each update refreshes memory first, suspends the updater while the player is outside the zone,
 * then runs it.
 */
namespace app.AI
{
	using System.Collections.Generic;

	using via;

	// 出現ポイント
	[via.attribute.UpdateOrder(-80)]
	public class MansionAIPoint : DoomsBehavior, IDrawDebugText
	{
		#region メンバ

		/// <summary>
		/// The nearest ancestor zone; it stays null when no ancestor has one.
		/// </summary>
		private MansionAIZone MyZone;

		[via.attribute.DataMember]
		private MansionAIEvaluationParameter EvaluationParam = new MansionAIEvaluationParameter();
		[via.attribute.DataMember]
		private EnemyMansionAIEvaluationParameter EnemyEvaluationParam = new EnemyMansionAIEvaluationParameter();
		[via.attribute.DataMember]
		private CheckDestructMansionAIEvaluationParameter DestructEvaluationParam = new CheckDestructMansionAIEvaluationParameter();

		private List<MansionAISetInfo> SetInfoList = new List<MansionAISetInfo>();
		private GoalUpdater Activator = new GoalUpdater();
		private WorkingMemory Memory = new WorkingMemory();

		#endregion

		#region プロパティ

		public IEnumerable<MansionAISetInfo> setInfos
		{
			get
			{
				return SetInfoList;
			}
		}

		public MansionAIEvaluationParameter evaluationParam
		{
			get
			{
				return EvaluationParam;
			}
		}

		public EnemyMansionAIEvaluationParameter enemyEvaluationParam
		{
			get
			{
				return EnemyEvaluationParam;
			}
		}

		public CheckDestructMansionAIEvaluationParameter destructEvaluationParam
		{
			get
			{
				return DestructEvaluationParam;
			}
		}

		public bool isActive { get; private set; }

		public bool isSleep
		{
			get
			{
				return Memory.isSleep;
			}
		}

		#endregion

		#region 公開関数

		// 出現位置がすべてカメラ外であること
		public bool checkAppearPosOutCameraView(GameObject enemyObj)
		{
			// An empty set info list passes. For each set info, points 0.2 and 1.8 above the
			// appear position are tested, and any visible one fails.
			foreach (MansionAISetInfo setInfo in setInfos)
			{
				vec3 appearPos;
				Quaternion appearRot;
				setInfo.getAppearCoord(enemyObj, out appearPos, out appearRot);

				if (SingletonBehavior<CameraManager>.Instance.isInCameraView(appearPos + vec3.AxisY * 0.2f, 1.0f, 1.0f, true))
				{
					return false;
				}

				if (SingletonBehavior<CameraManager>.Instance.isInCameraView(appearPos + vec3.AxisY * 1.8f, 1.0f, 1.0f, true))
				{
					return false;
				}
			}

			return true;
		}

		#endregion

		#region override

		protected override void doAwake()
		{
			base.doAwake();

			Util.getComponentsInChildren<MansionAISetInfo>(GameObject, SetInfoList);

			GameObject zoneObj = Util.findParent(GameObject, go => go.getComponent<MansionAIZone>() != null);
			if (zoneObj != null)
			{
				MyZone = zoneObj.getComponent<MansionAIZone>();
			}

			Memory.setup(GameObject);
			Activator.setup(this, Memory);
			// Goals are chosen by the FirstScore mode on every frame.
			Activator.basicGoalSelectSetting = new GoalArbitrator.Setting()
			{
				selectMode = GoalArbitrator.Mode.FirstScore,
				selectCycle = GoalArbitrator.Cycle.EveryFrame,
			};

			Activate activate = new Activate();
			if (evaluationParam.Enable)
			{
				// The minimum and maximum distances bound a band: with 5 and 20, a player 10 away
				// passes both checks.
				activate.evaluation.addEvaluator(new MansionAIEvaluator.FarCondition() { CheckDistance = evaluationParam.DistanceMin });
				activate.evaluation.addEvaluator(new MansionAIEvaluator.NearCondition() { CheckDistance = evaluationParam.DistanceMax });
				activate.evaluation.addEvaluator(new MansionAIEvaluator.InFront() { RangeY = evaluationParam.RangeY, AngleY = evaluationParam.AngleY });
				activate.evaluation.addEvaluator(new MansionAIEvaluator.VisibleCondition() { isIgnoreCheckRangeY = MyZone.param.IsIgnoreVisibleRangeY });
			}

			if (enemyEvaluationParam.Enable)
			{
				if (!enemyEvaluationParam.CheckInZone.Equals(string.Empty))
				{
					activate.evaluation.addEvaluator(new MansionAIEvaluator.IsEnemyInZone() { TargetEnemyID = MyZone.enemyID, CheckZone = enemyEvaluationParam.CheckInZone });
				}

				if (enemyEvaluationParam.CheckIsNotInSameZone)
				{
					// Inverted, so it passes only when the player and the enemy share no zone
					// group.
					activate.evaluation.addEvaluator(new MansionAIEvaluator.IsEnemyInSameZone() { TargetEnemyID = MyZone.enemyID, IsInverse = true });
				}
			}

			if (destructEvaluationParam.Enable)
			{
				activate.evaluation.addEvaluator(new MansionAIEvaluator.IsBroken() { TargetID = destructEvaluationParam.TargetID });
			}

			// Activate is added first; Deactivate has no evaluators of its own.
			Activator.addBasicGoal(activate);
			Activator.addBasicGoal(new Deactivate());

			// Left disabled after setup; doOnEnable resets isActive and memory each time the
			// component is enabled.
			Enabled = false;
		}

		protected override void doStart()
		{
			base.doStart();
		}

		public override void update()
		{
			base.update();
			updateInternal();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			Memory.cleanReference();
		}

		protected override void doOnEnable()
		{
			base.doOnEnable();
			isActive = false;
			Memory.clear();
		}

		#endregion

		#region 内部関数

		private void updateInternal()
		{
			// Memory is refreshed before the updater runs, so evaluators see this frame's
			// distance.
			Memory.update();

			// While the player is outside the zone the updater is suspended, though memory keeps
			// updating.
			if (MyZone.isPlayerInZone)
			{
				Activator.resume();
			}
			else
			{
				Activator.suspend();
			}

			Activator.update();
		}

		#endregion

		#region WorkingMemory

		/// <summary>
		/// Per-point data read by goals and evaluators: validity, the cached player, the squared
		/// player distance and a sleep timer.
		/// </summary>
		public class WorkingMemory
		{
			private TinyTimer SleepTimer = new TinyTimer();

			public bool isValid { get; private set; }
			public GameObject ownerObj { get; private set; }
			public GameObject playerObj { get; private set; }

			public bool isSleep
			{
				get
				{
					return SleepTimer.isMove;
				}
			}

			public float distanceSqToPlayer { get; private set; }

			public void setup(GameObject ownerObj)
			{
				this.ownerObj = ownerObj;
			}

			public void update()
			{
				// Valid from the first update after clear; clear makes it invalid again.
				isValid = true;

				// The player is looked up until found and then cached; the distance keeps its last
				// value while no player is known.
				if (playerObj == null)
				{
					playerObj = SingletonBehavior<ObjectManager>.Instance.getPlayer();
				}

				if (playerObj != null)
				{
					distanceSqToPlayer = MathEx.distanceSq(ownerObj.Transform.Position, playerObj.Transform.Position);
				}

				SleepTimer.update();
			}

			public void clear()
			{
				isValid = false;
				SleepTimer.clear();
			}

			public void cleanReference()
			{
				ownerObj = null;
				playerObj = null;
			}

			public void setSleep(float sec)
			{
				SleepTimer.set(sec, false, TinyTimer.Mode.Up);
			}
		}

		#endregion

		#region Goal

		private class Base : AIGoal<MansionAIPoint, WorkingMemory>
		{
		}

		// 実行中にする
		private class Activate : Base
		{
			/// <summary>
			/// Runs only when the point is inactive and not sleeping.
			/// </summary>
			public override bool precondition()
			{
				if (Context.isActive)
				{
					return false;
				}

				if (Memory.isSleep)
				{
					return false;
				}

				return true;
			}

			protected override void activateOwn()
			{
				base.activateOwn();
				Context.isActive = true;
			}

			/// <summary>
			/// Finishes once something has made the point inactive again.
			/// </summary>
			protected override bool processOwn()
			{
				if (!Context.isActive)
				{
					return true;
				}

				return false;
			}
		}

		// 停止中にする
		private class Deactivate : Base
		{
			public override bool precondition()
			{
				if (Memory.isSleep)
				{
					return false;
				}

				return true;
			}

			protected override void activateOwn()
			{
				base.activateOwn();
				Context.isActive = false;
			}

			/// <summary>
			/// Never reports done. With DissatisfySleep on, the point sleeps for DissatisfySleepSec
			/// when the player is within 2.5 vertically, under DissatisfySleepDistance
			/// horizontally, and the ray from the point to 0.5 above the player returns false. E.g.
			/// with a distance setting of 3, a player 2 away and 1 below puts the point to sleep.
			/// </summary>
			protected override bool processOwn()
			{
				if (Context.MyZone.param.DissatisfySleep && Memory.playerObj != null && math.abs(Context.GameObject.Transform.Position.y - Memory.playerObj.Transform.Position.y) < 2.5f)
				{
					float distanceSq = MathEx.distanceXZSq(Context.GameObject, Memory.playerObj);
					if (distanceSq < MathEx.sq(Context.evaluationParam.DissatisfySleepDistance))
					{
						vec3 from = Context.GameObject.Transform.Position;
						vec3 to = Memory.playerObj.Transform.Position + vec3.AxisY * 0.5f;
						if (!SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(from, to, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, false))
						{
							Memory.setSleep(Context.MyZone.param.DissatisfySleepSec);
						}
					}
				}

				return false;
			}
		}

		#endregion
	}
}
