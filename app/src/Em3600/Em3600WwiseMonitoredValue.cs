/*
 * Mirrors the Em3600Think state into three Wwise-exposed properties each frame. The BGM mode
 * follows the think mode, and the phase follows the death, last-phase and first-discovery flags.
 * The two-level tension layer is lowered on entering Generate or Sneak and raised again when the
 * enemy is in view. Components are fetched in doAwake and starting values are set in doStart, so
 * update relies on both having run. Each layer change also fires a fixed trigger on the action
 * controller's Wwise container.
 */
using via;
using via.attribute;

namespace app.Em3600
{
	public class Em3600WwiseMonitoredValue : EnemyWwiseMonitoredValue
	{
		// Bgm変更用enum
		public enum PropertyBgmMode
		{
			Normal = 0,
			Wall,
			Generate,
			Sneak,
			Quick,
		}

		// レイヤー変更用enum
		public enum PropertyLayer
		{
			Low = 0,
			High,
		}

		// フェース変更用enum
		public enum PropertyPhase
		{
			Normal = 0,
			FirstDiscovery,
			Last,
		}

		[WwiseProperty]
		public PropertyBgmMode BgmModeProperty;
		[WwiseProperty]
		public PropertyPhase PhaseProperty;
		[WwiseProperty]
		public PropertyLayer TensionLayer;

		private Em3600Think MyThink;
		private Em3600ActionController MyAction;
		/// <summary>
		/// Last think mode seen; update compares against it so the BGM mode is only rewritten when
		/// the mode changes.
		/// </summary>
		private Em3600Think.Mode MonitorMode;
		private IEm3600Status MyStatus;

		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		protected override void doAwake()
		{
			base.doAwake();
			MyThink = GameObject.getComponent<Em3600Think>();
			MyAction = GameObject.getComponent<Em3600ActionController>();
			MyStatus = Util.getInterface<IEm3600Status>(GameObject);
		}	// doAwake()

		/*-------------------------------- 
		|	Start                      |
		--------------------------------*/
		protected override void doStart()
		{
			// super呼び出し
			base.doStart();
			BgmModeProperty = PropertyBgmMode.Normal;
			PhaseProperty = PropertyPhase.Normal;
			// The layer starts High, so a later switch into Generate or Sneak is able to lower it.
			TensionLayer = PropertyLayer.High;
			MonitorMode = MyThink.currentMode;
		}	// doStart()

		/*-------------------------------- 
		|	Update                     |
		--------------------------------*/
		public override void update()
		{
			// super呼び出し
			base.update();
			if (MyThink.currentMode != MonitorMode)
			{
				MonitorMode = MyThink.currentMode;
				switch (MyThink.currentMode)
				{
					case Em3600Think.Mode.Normal:
						BgmModeProperty = PropertyBgmMode.Normal;
						break;

					case Em3600Think.Mode.Wall:
						BgmModeProperty = PropertyBgmMode.Wall;
						break;

					case Em3600Think.Mode.Generate:
						BgmModeProperty = PropertyBgmMode.Generate;
						setTensionLayerLow();
						break;

					case Em3600Think.Mode.Sneak:
						BgmModeProperty = PropertyBgmMode.Sneak;
						setTensionLayerLow();
						break;

					// The Last think mode maps to the Quick BGM value, not to a value named Last.
					case Em3600Think.Mode.Last:
						BgmModeProperty = PropertyBgmMode.Quick;
						break;
				}
			}

			// 死んでるとき
			if (MyStatus.IsDead)
			{
				// Death resets the phase to Normal. Otherwise Last is taken from any phase, and
				// FirstDiscovery is taken only from Normal, so it never overwrites Last.
				PhaseProperty = PropertyPhase.Normal;
			}
			else if (MyThink.currentPhase == Em3600Think.Phase.Last && PhaseProperty != PropertyPhase.Last)
			{
				PhaseProperty = PropertyPhase.Last;
			}
			else if (MyThink.IsFirstDiscovery && PhaseProperty == PropertyPhase.Normal)
			{
				PhaseProperty = PropertyPhase.FirstDiscovery;
			}

			// Raising the layer needs every one of these conditions: the layer is Low, the BGM
			// mode is Normal, Wall or Quick, the Target ray cast for this spawner reports no hit,
			// and the chest joint lies inside the camera view.
			if (TensionLayer == PropertyLayer.Low)
			{
				if (BgmModeProperty == PropertyBgmMode.Normal || BgmModeProperty == PropertyBgmMode.Wall || BgmModeProperty == PropertyBgmMode.Quick)
				{
					app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();

					// 射線先に障害物が無い場合
					if (SingletonBehavior<EnemyRayCastHolder>.Instance != null && !SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref hitResult))
					{
						vec3 trans = GameObject.Transform.getJointByHash(HumanJoint.Hash.Chest).Position;
						// 自身がカメラの範囲内にいた場合
						if (SingletonBehavior<CameraManager>.Instance != null && SingletonBehavior<CameraManager>.Instance.isInCameraView(trans, 1.0f, 1.0f, false))
						{
							TensionLayer = PropertyLayer.High;
							MyAction.wwiseContainerApp.trigger(1436151022u);
						}
					}
				}
			}
		}	// update()

		/*-------------------------------- 
		|	SetTensionLayer            |
		--------------------------------*/
		private void setTensionLayerLow()
		{
			// While the phase is still Normal the layer is not lowered, so entering Generate or
			// Sneak before the phase moves on keeps it High; the trigger fires only on an actual
			// High-to-Low change.
			if (PhaseProperty == PropertyPhase.Normal)
			{
				return;
			}

			if (TensionLayer == PropertyLayer.High)
			{
				TensionLayer = PropertyLayer.Low;
				MyAction.wwiseContainerApp.trigger(574542737u);
			}
		}	// setTensionLayerLow()
	}
}
