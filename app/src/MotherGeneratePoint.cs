/*
 * Spawn point that, once armed, waits for the player to be seen by a child vision sensor and then
 * asks EnemyGeneratorManager to spawn an enemy from this object's EnemySpawnInfo. spawnPointActive
 * arms the point and shows the placeholder mesh. update issues the request, hides the sensor and
 * mesh on success, and drops the waiting flag once the spawned enemy is alive. clear resets the
 * sensor and mesh and is run at awake.
 */
using via;
using via.render;
using app.AI;

namespace app
{
	public class MotherGeneratePoint : DoomsBehavior
	{
		private bool IsSpawnFlag;
		private AIVisionSensor VisionSensor;
		private EnemySpawnInfo SpawnInfo;
		private Mesh DummyMesh;
		private bool IsSuccess;

		/*-------------------------------- 
		|	IsSpawnWait                |
		--------------------------------*/
		public bool isSpawnWait
		{
			get { return IsSpawnFlag; }
		}	// isSpawnWait

		/*-------------------------------- 
		|	SpawnPointActive           |
		--------------------------------*/
		[via.attribute.Action]
		public void spawnPointActive()
		{
			// フラグが上がってない場合
			if (!IsSpawnFlag && SpawnInfo.EnemyInstance == null)
			{
				// Reached only when the point is not already waiting and no enemy instance exists
				// for this spawn info.
				IsSpawnFlag = true;
				VisionSensor.Enabled = true;
				DummyMesh.Enabled = true;
				IsSuccess = false;
			}
		}	// spawnPointActive()

		/*-------------------------------- 
		|	Clear                      |
		--------------------------------*/
		public void clear()
		{
			VisionSensor.Enabled = false;
			VisionSensor.GameObject.Transform.Rotation = Quaternion.Identity;
			VisionSensor.defaultOffsetPos = vec3.Zero;
			DummyMesh.Enabled = false;
			IsSuccess = false;
		}	// clear()

		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		protected override void doAwake()
		{
			// super呼び出し
			base.doAwake();

			VisionSensor = Util.getComponentInChildren<AIVisionSensor>(GameObject);
			SpawnInfo = GameObject.getComponent<EnemySpawnInfo>();
			DummyMesh = GameObject.getComponent<Mesh>();
			Primitive prim = GameObject.getComponent<Primitive>();
			if (prim != null)
			{
				via.Component.destroy(prim);
			}

			// 初期化
			clear();
		}	// doAwake()

		/*-------------------------------- 
		|	Start                      |
		--------------------------------*/
		protected override void doStart()
		{
			// super呼び出し
			base.doStart();
		}	// doStart()

		/*-------------------------------- 
		|	Update                     |
		--------------------------------*/
		public override void update()
		{
			// super呼び出し
			base.update();
			if (IsSpawnFlag)
			{
				if (VisionSensor != null)
				{
					// スポーン待機中
					if (SpawnInfo.EnemyInstance == null && !IsSuccess)
					{
						// プレイヤーが射程範囲内にいるかチェック
						via.GameObject target = GameManager.getPlayer();
						// A non-null node means the sensor sees the player. The request passes
						// IsSuccess by reference so the manager can report the outcome, and while
						// it stays false the check repeats each frame.
						VisionNode findNode = VisionSensor.findNode(target);
						// プレイヤーが射程範囲内にいたら
						if (findNode != null && SingletonBehavior<EnemyGeneratorManager>.Instance != null)
						{
							// レイキャストリストを空にする
							VisionSensor.clear();
							// スポーンを指示(座標指定ない)
							SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(SpawnInfo, ref IsSuccess, 0);
						}
					}
					// スポーンした場合
					if (IsSuccess)
					{
						VisionSensor.Enabled = false;
						DummyMesh.Enabled = false;
					}
				}

				// The flag stays up until the spawn info reports a living enemy, which also keeps
				// spawnPointActive from re-arming the point in the meantime.
				if (SpawnInfo.IsAlive && IsSpawnFlag)
				{
					IsSpawnFlag = false;
				}
			}
		}	// update()
	}
}
