/*
 * Moves and orients a character each frame from root motion, gravity and terrain probes. The
 * motion component's root-apply event feeds onRootApplyEvent, which adds the scaled root delta
 * along the ground slope and records the desired deltas. When applyGravity is called, it pushes
 * the object down by a fixed step. lateUpdate then runs, in order, the fall landing cast, the
 * ground ray, the ceiling sphere, up-axis smoothing, Humanoid hip data, sub-controller pushback,
 * controller-size interpolation and the actual-delta bookkeeping. A main CharacterController and
 * an optional child sub controller are enabled through IsAdjust and IsSubAdjust. The sub
 * controller's pushback becomes a position or rotation correction that update applies on the next
 * frame. Warps reset the controllers, foot locks and the recorded positions, so the next frame's
 * deltas start from the new place.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using app;
using app.Havok;

namespace app
{
	[via.attribute.UpdateOrder(-120)]
	public class MovementController : DoomsBehavior
	{
		/// <summary>
		/// Internal warps come from inside this class, in the IsAdjust setter and when ground is
		/// lost. External warps come from the public warp overloads and also pause cloth, restart
		/// the chain and move the rigid body.
		/// </summary>
		public enum Mode
		{
			[via.attribute.Description( "ゲームコードで使われるもの" )]
			Internal,
			[via.attribute.Description( "ゲームコードでは使わない。モーダルのリセットなど" )]
			External,
		}

		// ユーザーが変更する必要があるもの
		//============================
		[via.attribute.VolatileDataMember]
		[via.attribute.ReadOnly(true)]
		private bool _IsAdjust = true; // 動き計算を行うか
		[via.attribute.ReadOnly(true)]
		public via.vec3 AxisY = via.vec3.AxisY; // 上方向ベクトル

		[via.attribute.VolatileDataMember]
		[via.attribute.ReadOnly(true)]
		private bool _IsSubAdjust = false; // サブ状態での動き計算を行うか
		//============================

		// 動き計算を行うか
		public bool IsAdjust
		{
			get { return _IsAdjust; }
			set
			{
				// The main controller's Enabled follows the new value. The sub controller is
				// enabled only while both IsAdjust and IsSubAdjust are true.
				bool oldValue = _IsAdjust;
				_IsAdjust = value;
				if( MainCharacterController != null )
				{
					MainCharacterController.Enabled = _IsAdjust;
				}
				if( SubCharacterController != null )
				{
					SubCharacterController.Enabled = _IsSubAdjust && _IsAdjust;
				}
				// On a false-to-true change, the object warps internally first. The radius then
				// drops at once to RestartControllerRadius (0.15) and is scheduled to grow back to
				// ControllerRadius over 0.5 s. That growth waits until the object actually starts
				// moving (see updateInterpolation).
				if( _IsAdjust && !oldValue )
				{
					_warp( Mode.Internal );
					if( MainCharacterController != null )
					{
						changeRadius( 0.5f, 0.0f, RestartControllerRadius );
					}
				}
			}
		}

		// サブ状態での動き計算を行うか
		public bool IsSubAdjust
		{
			get { return _IsSubAdjust; }
			set
			{
				bool oldValue = _IsSubAdjust;
				_IsSubAdjust = value;
				if( SubCharacterController != null )
				{
					SubCharacterController.Enabled = _IsSubAdjust && _IsAdjust;
					// Work is done only when the value changes. Turning it off recentres the sub
					// controller under its parent and restores the main height. Turning it on
					// shrinks the main height to ControllerRadius*2, which reduces the capsule to
					// a sphere. In both cases the sub controller is then warped to its new place.
					if( oldValue != _IsSubAdjust )
					{
						if( !_IsSubAdjust )
						{
							SubCharacterController.GameObject.Transform.LocalPosition = via.vec3.Zero;
							MainCharacterController.Height = ControllerHeight;
						}
						else
						{
							MainCharacterController.Height = ControllerRadius * 2.0f;
						}
						SubCharacterController.warp();
					}
				}
			}
		}

		// コンポーネント
		//============================
		private via.motion.Motion Motion; // モーション
		private MotionManager MotionManager; // モーションマネージャー
		private Humanoid Humanoid; // ヒューマノイド
		private Havok.RigidBodyCharacter RigidBodyCharacter; // 剛体
		private via.Transform Transform; // オブジェクトの位置・回転
		private via.physics.CharacterController MainCharacterController; // メインのモーションコントローラー
		private via.physics.CharacterController SubCharacterController; // サブのモーションコントローラー
		private FootLock FootLock; // 足固定
		private via.physics.RequestSetCollider RequestSetCollider; // コリジョンセット
		private Havok.ClothPauseControl ClothPauseControl; // ClothPauseControlコンポーネント
		private via.motion.Chain Chain; // コンポーネント
		private via.havok.RigidBody RigidBody; // コンポーネント
		private via.havok.BodyTransformModifier ModTransform; // 足の位置を腰に合わせる
		//============================

		// 参照
		//============================
		private via.mat4 RootMat; // root骨行列
		private via.mat4 TiltRootMat; // root骨に地形の傾斜を乗せた行列
		private via.mat4 CurrentTiltRootMat; // 現在のTiltRootMat
		private via.mat4 GroundMat; // 接地行列
		[via.attribute.Hide]
		public via.GameObject GroundGameObjectOld; // ひとつ前に設置した地形のオブジェクト
		[via.attribute.Hide]
		public via.GameObject GroundGameObject; // 設置している地形のオブジェクト
		private via.GameObject OriginalParentGameObject; // 本来の親オブジェクト
		public uint GroundMaterialAttribute; // 設置している地形の素材属性
		//============================

		private bool IsGrappleAxisY = false; // グラップルの軸を使用しているかどうか
		private bool IsFallOld; // ひとつ前の落下状態
		public bool IsVerticalToGround = false; // 壁登りなど、上方向ベクトルを地形に合わせるかどうか
		public bool IsVerticalToWall = false;
		public bool IsVerticalToSlope = false;
		public bool IsPushbackNormal = false; // プッシュバック中の上方向ベクトルを接地面に合わせるかどうか

		// 落下状態
		//============================
		private bool _IsFall; // 落下状態か
		public uint FallHitMaterialAttribute; // 落下完了時、接触した地形の素材属性
		//============================

		// 重力
		//============================
		private MovementManager MovementManager;
		/// <summary>
		/// Height of the last gravity step applied in applyGravity. applyGravity and
		/// onRootApplyEvent both clear it to zero.
		/// </summary>
		private float OldGravityValue = 0.0f; // 前フレームの重力値
		//============================

		// 参照用の記録
		//============================
		public bool IsFindTerrain = true; // 地形の検出を行うか
		private via.vec3 OldPosition; // 位置
		private via.Quaternion OldRotation; // 回転
		/// <summary>
		/// Local position recorded after each root-motion apply and each warp. findFall does not
		/// use it, but findGround restores its y when the ground disappears.
		/// </summary>
		private via.vec3 LocalPositionAtApplyEvent; // ApplyEvent時のローカル位置
		private via.vec3 FallStartPosition = via.vec3.Zero; // 落下開始位置
		/// <summary>
		/// Position captured at the start of applyGravity, before the gravity offset. findFall
		/// casts toward this point.
		/// </summary>
		private via.vec3 OriginalPosition; // アダプト前の位置
		private via.vec3 FallOldPosition = via.vec3.Zero; // ひとつ前の落下位置
		public via.vec3 FallCheckOffset = via.vec3.Zero;
		public via.vec3 FallVector = via.vec3.Zero; // 落下の方向と距離
		public via.vec3 FallHitNormal = via.vec3.AxisY; // 落下完了時、衝突した表面の法線
		public float SlopeMoveDamp = 1.0f; // 坂で加速しない用
		private via.vec3 DebugAnimationPosition = via.vec3.Zero;
		private via.vec3 PositionBak = via.vec3.Zero;
		/// <summary>
		/// Last local position that had ground under it. It is refreshed in lateUpdate and in
		/// _warp, and findFall returns here after 5 s of falling.
		/// </summary>
		private via.vec3 RecoveryPosition = via.vec3.Zero; // 放置時、戻す位置
		private bool IsKeepPositionY = false;
		private float KeepLocalPositionY = 0.0f;
		private float RecoveryTimer = 0.0f;
		//============================

		// 描画用の参照
		private SmoothAnimator SmoothAnim; // 滑らかに法線を傾ける時、アニメーションが若干遅れるのでC++で補填する
		private float TiltAngle = 0.0f; // 傾き角度
		private float GroundAngle = 0.0f; // 回転角度

		// このゲームオブジェクトの状態
		//============================
		private via.vec3 CurrentAxisY = via.vec3.AxisY; // 現在のAxisY
		private via.vec3 GravityAxisY = via.vec3.AxisY; // AxisY (回転を除く)
		/// <summary>
		/// 1000000 means no ceiling was found within the probe.
		/// </summary>
		private float CeilingHeight = 1000000.0f; // 天井までの高さ
		private via.vec3 GrappleAxisY = via.vec3.AxisY; // グラップル中、使用するAxisY
		public bool IsApplyGravity = true; // 重力処理を行うか
		public float GravityGain = 1.0f; // 重力量の調整用
		public bool IsUpdateRotation = true; // 回転を変更するか
		/// <summary>
		/// Filter used by every ray and sphere cast in this class. setFilterInfo and clrFilterInfo
		/// keep it in step with the controllers.
		/// </summary>
		private via.physics.FilterInfo FilterInfo = app.Collision.CollisionSystem.Filter.TerrainCheckDefault; // カスタムしているFilterInfo
		[via.attribute.DataMember]
		private via.vec3 RootAxisY = via.vec3.AxisY; // AxisYのルート
		/// <summary>
		/// Indices of request sets whose user data is a PressUserData. Crouching reshapes only the
		/// first collidable of the first set in this list.
		/// </summary>
		private List<uint> PressColliderList = new List<uint>();
		//============================

		// 回転に対するサブオブジェクトの調整
		//============================
		public bool[] IsFootContact = new bool[2] { false, false };
		private enum SubAdjustType
		{
			None,
			Position,
			Rotation,
		}

		public bool IsSubAdjustKeepDirection = false;
		public bool IsSubAdjustRotateX = false;
		public bool IsSubAdjustLerp = true;
		public via.vec3 SubAdjustOffset = via.vec3.Zero;
		private SubAdjustType _SubAdjustType = SubAdjustType.None;
		private via.vec3 SubAdjustPosition = via.vec3.Zero;
		private via.Quaternion SubAdjustRotation = via.Quaternion.Identity;
		private via.vec3 MainOld;
		private via.vec3 SubOld;
		public bool IsSubAxisY = false;
		public via.vec3 SubAxisY = via.vec3.AxisY;
		//============================

		private via.Capsule OriginalPressCapsule;
		public bool IsCancelInterpolationWait = false; // RigidBody移動後の補間遅延の停止

		// クリアガード用
		//============================
		// 速度記録
		const int HistoryNum = 32;
		private via.vec3[] SpeedHistory = new via.vec3[HistoryNum];

		// クリアガード用落下分析
		const int FallPositionHistMax = 128;
		via.vec3[] FallPositionHist = new via.vec3[FallPositionHistMax];
		//============================

		// RigidBodyに対する完全追従モード
		//============================
		private bool IsInterpolation = false; // 補間中か
		private bool IsInterpolationWait = false; // 補間をかける前の待機中か
		private float InterpolationSec = 0.0f; // 補間開始から経過した秒数
		private float InterpolationSecMax = 0.0f; // 補間をかける最大秒数
		private bool IsInterpolationHeight = false; // Height も補間させる
		/// <summary>
		/// Reads the controller directly, so during interpolation this is the in-progress radius,
		/// not the target ControllerRadius.
		/// </summary>
		public float CurrentControllerRadius { get { return MainCharacterController.Radius; } }
		//============================

		public bool IsDebugDraw = false;
		public bool IsDebugMonitoring = false;
		public bool IsDebugDrawFall = false; // 落下の情報を表示
		public bool IsDebugDrawFilter = false; // フィルタ情報を表示
		[via.attribute.IgnoreDataMember]
		public bool IsDebugSkipWall = false; // 壁を無視する

		int FallPositionHistCnt = 0;
		int HistoryCnt = 0;

		protected override void doAwake()
		{
			base.doAwake();

			isApplyGravityForEvent = true;
			RootTransScale = 1.0f;
			RootRotationScale = 1.0f;

			OriginalParentGameObject = Util.getParentObject( GameObject );
			Transform = GameObject.getComponent<via.Transform>();
			Motion = GameObject.getComponent<via.motion.Motion>();
			RequestSetCollider = GameObject.getComponent<via.physics.RequestSetCollider>();
			MotionManager = GameObject.getComponent<MotionManager>();
			Humanoid = GameObject.getComponent<Humanoid>();
			FootLock = GameObject.getComponent<FootLock>();
			MainCharacterController = GameObject.getComponent<via.physics.CharacterController>();
			// The first controller returned by the child search becomes the sub controller. Its
			// OverwritePosition is turned off.
			List<via.physics.CharacterController> CharacterControllerComponents = new List<via.physics.CharacterController>();
			Util.getComponentsInChildren<via.physics.CharacterController>(GameObject, CharacterControllerComponents);
			if( CharacterControllerComponents.Count > 0 )
			{
				SubCharacterController = CharacterControllerComponents[0];
				SubCharacterController.OverwritePosition = false;
			}
			{
				// A ClothPauseControl is found or created only when cloth exists. _warp checks for
				// null before pausing cloth.
				var clothControllers = Util.getComponentsInGameObjectOrChildren<via.havok.Cloth>(GameObject);
				if (clothControllers.Length > 0)
				{
					ClothPauseControl = GameObject.getComponent<ClothPauseControl>();
					if (!ClothPauseControl)
					{
						ClothPauseControl = GameObject.createComponent<ClothPauseControl>();
					}
				}
			}
			Chain = Util.getComponentInGameObjectOrChildren<via.motion.Chain>( GameObject ); // 物理揺れモーション用ボーン調整
			// The original radius and height are kept so endCrouch and later shape changes have a
			// baseline. Without a main controller all four values stay 0.
			if (MainCharacterController)
			{
				OriginalControllerRadius = MainCharacterController.Radius;
				ControllerRadius = OriginalControllerRadius;
				OriginalControllerHeight = MainCharacterController.Height;
				ControllerHeight = OriginalControllerHeight;
			}

			SmoothAnim = GameObject.getComponent<SmoothAnimator>();

			// カスタムしているFilterInfoを埋める
			setFilterInfo( app.Collision.CollisionSystem.Filter.TerrainCheckCharacter );
		}

		protected override void doStart()
		{
			base.doStart();
			RigidBody = GameObject.getComponent<via.havok.RigidBody>();
			if( RigidBody )
			{
				// The transform modifier exists only when a rigid body is present. _warp uses it
				// only under the same check.
				ModTransform = new via.havok.BodyTransformModifier();
				ModTransform.setupRigidBody( RigidBody );
			}

			// ルートモーションの適用イベント
			if( Motion != null )
			{
				Motion.RootApplyEvent += onRootApplyEvent;
			}

			// Seeding the old pose here keeps the first updateDifference from measuring a jump
			// from the origin.
			OldPosition = Transform.Position;
			OldRotation = Transform.Rotation;

			// プレスコリジョンを記録しておく
			if( RequestSetCollider != null )
			{
				// Scans every request set and keeps the index of each one tagged as press
				// collision.
				for( uint i = 0; i < RequestSetCollider.NumRequestSets; ++i )
				{
					var userData = RequestSetCollider.getRequestSetUserData( i ) as Collision.PressUserData;
					if( (object)userData != null )
					{
						PressColliderList.Add( i );
					}
				}
				if( PressColliderList.Count > 0 )
				{
					uint pressColliderSet = PressColliderList[0];
					uint colliderNum = RequestSetCollider.getNumCollidables( pressColliderSet );
					if( colliderNum > 0 )
					{
						var collidable = RequestSetCollider.getCollidable( pressColliderSet, 0 );
						if( (object)collidable != null )
						{
							app.Collision.Shape.getCapsuleRaw( collidable, ref OriginalPressCapsule );
						}
					}
				}
			}

			// The ground is found before the axis is computed, because the wall and ground modes
			// read GroundMat. CurrentAxisY is then snapped, so the first frame starts without
			// smoothing.
			findGround();
			updateAxisY();
			CurrentAxisY = AxisY;

			// Registration happens once. The manager is looked up only if none was held, and
			// doOnDestroy unregisters it.
			if( (object)MovementManager == null )
			{
				MovementManager = SingletonBehavior< MovementManager >.Instance;
				if( (object)MovementManager != null )
				{
					MovementManager.registerGameObject( GameObject );
				}
			}

			RigidBodyCharacter = GameObject.getComponent<Havok.RigidBodyCharacter>();
		}

		public override void update()
		{
			// Applies the pushback correction that updateSubAdjust computed in the previous
			// lateUpdate.
			applySubAdjust();
		}

		public override void lateUpdate()
		{
			// The order matters. Landing is resolved before the ground ray, and the ground result
			// feeds the axis, rotation and hip data. updateDifference runs last, so the actual
			// deltas include every correction made this frame before the old pose is refreshed.
			findFall();
			findGround();
			findCeiling();
			updateRotation();
			updateHipPosition();
			updateSubAdjust();
			updateInterpolation(); // 完全な追従モード用
			updateDifference();

			// 接触する地形があるときしか記録しない
			if( IsFoundGround )
			{
				RecoveryPosition = Transform.LocalPosition;
			}
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			if( (object)MovementManager != null )
			{
				MovementManager.unregisterGameObject( GameObject );
			}
		}

		protected override void doOnEnable()
		{
			base.doOnEnable();
			// Enabling goes through the IsAdjust setter, so a false-to-true change warps the
			// object and restarts the radius growth.
			IsAdjust = true;
		}

		protected override void doOnDisable()
		{
			base.doOnDisable();
			// Disabling turns the sub controller off too and recentres it.
			IsAdjust = false;
			IsSubAdjust = false;
		}

		// これらはCharacterControllerのプロパティなので、
		public bool IsFoundGround { get; private set; } // 足元に地形が存在するか
		/// <summary>
		/// These three are false when the main controller is missing or disabled, whatever the
		/// physics reports.
		/// </summary>
		public bool IsGround { get { return MainCharacterController && MainCharacterController.Enabled && MainCharacterController.Ground; } } // 設置状態か
		public bool IsWall { get { return MainCharacterController && MainCharacterController.Enabled && MainCharacterController.Wall; } } // 壁に接触状態か
		public bool IsCeiling { get { return MainCharacterController && MainCharacterController.Enabled && MainCharacterController.Ceiling; } } // 天井に接触状態か

		public via.mat4 getRootMat() { return RootMat; }
		public via.mat4 getTiltRootMat() { return TiltRootMat; }
		public via.mat4 getGroundMat() { return GroundMat; }
		public via.vec3 getGroundAxisY() { return MathEx.getAxisY( GroundMat );  }
		/// <summary>
		/// CeilingHeight is the sphere's hit distance plus 0.75. A hit 0.2 from the sphere's start
		/// gives 0.95, which is no more than 1.2, so crouch.
		/// </summary>
		public bool IsCrouchCeiling { get { return ( CeilingHeight <= 1.2f ); } } // 1.2以下の場合、しゃがみ状態にする 
		private const float CrouchCeilingHeight = 1.0f;

		/// <summary>
		/// CurrentAxisY restarts from the transform's present up, so updateRotation smooths from
		/// the current pose toward the new axis.
		/// </summary>
		public void setRootAxisY( via.vec3 axisY )
		{
			RootAxisY = axisY;
			CurrentAxisY = Transform.AxisY;
			GravityAxisY = axisY;
		}
		public via.vec3 getRootAxisY() { return RootAxisY; }
		/// <summary>
		/// While set, this axis wins over every other mode in assignAxisY. Gravity still follows
		/// RootAxisY.
		/// </summary>
		public void setGrappleAxisY( via.vec3 axisY ) { IsGrappleAxisY = true; GrappleAxisY = axisY; CurrentAxisY = Transform.AxisY; }
		public void clrGrappleAxisY( via.vec3 axisY ) { IsGrappleAxisY = false; setRootAxisY( axisY ); }

		public void setFilterInfo( via.physics.FilterInfo info )
		{
			if( MainCharacterController != null )
			{
				MainCharacterController.overwriteFilterInfo( info );
			}
			if( SubCharacterController != null )
			{
				SubCharacterController.overwriteFilterInfo( info );
			}
			FilterInfo = info;

		}
		/// <summary>
		/// The local filter returns to TerrainCheckDefault, not to the TerrainCheckCharacter filter
		/// set in doAwake.
		/// </summary>
		public void clrFilterInfo()
		{
			if( MainCharacterController != null )
			{
				MainCharacterController.restoreFilterInfo();
			}
			if( SubCharacterController != null )
			{
				SubCharacterController.restoreFilterInfo();
			}
			FilterInfo = app.Collision.CollisionSystem.Filter.TerrainCheckDefault;
		}

		/// <summary>
		/// Resolves a landing while falling. It casts from the last frame's sphere centre
		/// (FallOldPosition) toward the current pre-gravity centre. The ray is backed off 0.01 at
		/// its start and extended by a diameter at its end. The sphere centre at contact is then
		/// computed, and the fall ends if the motion has reached or passed that centre.
		/// </summary>
		void findFall()
		{
			if( IsFall )
			{
				do
				{
					var HitResult = new app.Collision.CollisionSystem.HitResult();
					var to = OriginalPosition + Transform.AxisY * OriginalControllerRadius;
					var from = FallOldPosition;
					var v = to - from;
					// If both positions are within 1 mm of each other, the cast simply goes
					// straight down along the object's up axis.
					if( MathEx.lengthSq( v ) < 0.001f * 0.001f )
					{
						v = Transform.AxisY * -1.0f;
					}
					var fNormal = MathEx.normalize( v );
					var newfrom = from - fNormal * 0.01f;
					var newto = to + fNormal * ( OriginalControllerRadius * 2.0f );
					bool CastRayResult = SingletonBehavior< app.Collision.CollisionSystem >.Instance.castRay( newfrom, newto, ref HitResult, FilterInfo, false );
					if( CastRayResult )
					{
						var bWallJump = true;
						// In pushback-normal mode the controller's Jump flag is set (see
						// setPushbackNormalFlag). In that mode, hits classed as walls do not end
						// the fall while adjusting.
						if( IsAdjust && MainCharacterController.Jump && HitResult.Plane == Collision.CollisionSystem.HitResult.PlaneType.Wall )
						{
							bWallJump = false;
						}
						if( bWallJump )
						{
							var d = via.vector.dot( -fNormal, HitResult.Normal );
							via.vec3 pos;
							// A hit faced fairly head-on (|d| ≥ 0.5) places the centre back along
							// the ray so the sphere touches the plane. With radius 0.3 and d =
							// 0.6, it sits 0.5 back from the hit. A glancing hit is offset along
							// the surface normal instead.
							if( via.math.fabsf( d ) >= 0.5f )
							{
								var facedist = OriginalControllerRadius;
								var dist = facedist / d;
								pos = HitResult.Position + -fNormal * dist;
							}
							else
							{
								var dist = OriginalControllerRadius;
								pos = HitResult.Position + HitResult.Normal * dist;
							}
							var distsqr = MathEx.lengthSq( to - pos );
							var eps = 2.5e-3f; // ジャンプ移動で稀に埋まる現象あり。この程度では直らないが少しやりすぎないように
							var deltafrom = pos - to;
							// 2.5e-3 is a squared distance, so the target must be within 0.05.
							// Otherwise the contact centre must not lie ahead of the target along
							// the motion.
							if( distsqr < eps || via.vector.dot( fNormal, deltafrom ) <= 0.0f )
							{
								// The object ends 0.05 above the bottom of the contact sphere.
								// FallVector measures from the position recorded when IsFall
								// became true.
								Transform.Position = pos - Transform.AxisY * ( OriginalControllerRadius - 0.05f );
								IsFall = false;
								FallVector = Transform.Position - FallStartPosition;
								FallHitNormal = HitResult.Normal;
								FallHitMaterialAttribute = HitResult.MaterialAttribute;
							}
						}
					}
				} while( false );

				// クリアガード
				RecoveryTimer += via.Application.ElapsedSecond;
				// The timer is reset every frame the object is not falling, so only one continuous
				// fall counts.
				if( RecoveryTimer > 5.0f ) // 5秒たったら強制復帰
				{
					if( RecoveryHandler != null ) RecoveryHandler( RecoveryPosition ); // ワープにモーション・Chain・Clothのリセットが呼ばれるのを阻害しない
					else Transform.LocalPosition = RecoveryPosition; // ここへ来る場合はアタッチした直後位置がグルダ城地下のホバーチューブに入ってしまうケースなど
					RecoveryTimer = 0.0f;
				}
			}
			else
			{
				RecoveryTimer = 0.0f;
			}
			IsFallOld = IsFall;
		}

		/// <summary>
		/// Casts a ray along the smoothed up axis, from 0.5 above the root joint to 1.0 below it.
		/// The hit gives the tilt and ground matrices, the material and the ground object.
		/// </summary>
		void findGround()
		{
			if( !IsFindTerrain )
			{
				return;
			}

			// ルート骨の位置と回転を取得
			var JointRoot = Transform.getJointByHash( HumanJoint.Hash.root );
			if( JointRoot != null )
			{
				RootMat = JointRoot.WorldMatrix;
			}
			else
			{
				RootMat = Transform.WorldMatrix;
			}

			// 当たり判定が作れていない場合は戻る
			if( SingletonBehavior< app.Collision.CollisionSystem >.Instance == null )
			{
				// Without a collision system every matrix falls back to the root, and
				// IsFoundGround keeps its previous value.
				TiltRootMat = RootMat;
				GroundMat = RootMat;
				CurrentTiltRootMat = RootMat;
				return;
			}

			// The previous ground is saved before the cast so updateParentGameObject can detect a
			// change.
			GroundGameObjectOld = GroundGameObject;

			var posTmp = ( JointRoot != null ? JointRoot.Position : Transform.Position );
			var fromPos = posTmp;
			var toPos = posTmp;
			var fromDir = CurrentAxisY * -1.0f;
			fromPos -= fromDir * 0.5f;
			toPos += fromDir * 1.0f; // から、までのキャストで接地検知
			var HitResult = new app.Collision.CollisionSystem.HitResult();
			if( SingletonBehavior< app.Collision.CollisionSystem >.Instance.castRay( fromPos, toPos, ref HitResult, FilterInfo, false ) )
			{
				do
				{
					var groundNormal = HitResult.Normal;
					var groundPos = HitResult.Position;

					// モーション用のMatrix作成
					TiltRootMat = calcTiltRootMat( RootMat, groundPos, groundNormal );

					// 足固定用のMatrix作成
					GroundMat = calcGroundMat( RootMat, groundPos, groundNormal );

					GroundMaterialAttribute = HitResult.MaterialAttribute;
					GroundGameObject = HitResult.GameObject;

					IsFoundGround = true;
				} while( false );
			}
			else
			{
				TiltRootMat = RootMat;
				GroundMat = RootMat;

				// 接触した地形がなくなったら、ApplyEvent時の高さに戻してワープする
				if( IsApplyGravity && isApplyGravityForEvent && IsFoundGround  )
				{
					var local = Transform.LocalPosition;
					local.y = LocalPositionAtApplyEvent.y;
					Transform.LocalPosition = local;
					_warp( Mode.Internal );
				}
				GroundGameObject = null;
				IsFoundGround = false;
			}

			updateParentGameObject();

			// 傾きを滑らかに動かす
			CurrentTiltRootMat = MathEx.lerp( TiltRootMat, CurrentTiltRootMat, 0.9f );
			MathEx.setPosition( ref CurrentTiltRootMat, MathEx.getPosition( TiltRootMat ) );
		}

		/// <summary>
		/// When the ground object changes while adjusting, the object is parented to moving terrain
		/// (ObjectLabel MovingTerrain) and the controller is switched to local mode. Any other
		/// ground, or none, returns it to its original parent. A change that happens while not
		/// adjusting is not acted on later, because the previous-ground record is overwritten each
		/// frame.
		/// </summary>
		void updateParentGameObject()
		{
			if( GroundGameObject == GroundGameObjectOld )
			{
				// 切り替わっていない
				return;
			}

			// アダプト時のみ親オブジェクトを切り替える
			if( !IsAdjust )
			{
				return;
			}

			if( GroundGameObject )
			{
				var ObjectLabel = GroundGameObject.getComponent<app.ObjectLabel>();
				if( ObjectLabel != null && ObjectLabel.hasAttribute( ObjectLabel.Attribute.MovingTerrain ) )
				{
					Util.connectParent( GroundGameObject, GameObject, false ); // ローカルとして動く
					MainCharacterController.LocalMode = true;
				}
				else
				{
					clearParentGameObject();
				}
			}
			else
			{
				clearParentGameObject();
			}
		}

		void clearParentGameObject()
		{
			var parentGameObject = Util.getParentObject( GameObject );
			// Reparenting happens only when there is a parent and it differs from the one recorded
			// in doAwake. With no original parent, the object is detached.
			if( parentGameObject != null && parentGameObject != OriginalParentGameObject )
			{
				if( OriginalParentGameObject != null )
				{
					Util.connectParent( OriginalParentGameObject, GameObject, false );
				}
				else
				{
					Util.disconnectParent( GameObject );
				}
			}
			MainCharacterController.LocalMode = false;
		}

		/// <summary>
		/// Sweeps a 0.25-radius sphere along the smoothed up axis. It starts 0.5 above the root
		/// joint and travels 1.5 further. CeilingHeight becomes the hit distance plus three sphere
		/// radii.
		/// </summary>
		void findCeiling()
		{
			if( !IsFindTerrain )
			{
				return;
			}

			// 当たり判定が作れていない場合は戻る
			if( SingletonBehavior< app.Collision.CollisionSystem >.Instance == null )
			{
				CeilingHeight = 1000000.0f;
				return;
			}

			var hitSize = 0.25f; // 球
			const float dist = 1.5f; // 距離
			var joint = Transform.getJointByHash( HumanJoint.Hash.root );
			var rootPos = ( joint != null ? joint.Position : Transform.Position );
			var axisY = CurrentAxisY;

			CeilingHeight = 1000000.0f;

			var fromPos = rootPos + axisY * ( hitSize * 2 );
			var toPos = fromPos + axisY * dist;

			app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
			if( SingletonBehavior< app.Collision.CollisionSystem >.Instance.castSphere( hitSize, fromPos, toPos, ref hitResult, FilterInfo, false ) )
			{
				CeilingHeight = MathEx.length( hitResult.Position - fromPos ) + hitSize * 3.0f;
			}
		}

		// 重力方向を基準に、root骨の向きと地形の法線からMatrixを作る
		private via.mat4 calcTiltRootMat( via.mat4 mat, via.vec3 pos, via.vec3 normal )
		{
			// First builds a frame whose up is the gravity axis and whose forward is the root's Z,
			// keeping only its side axis. It then rebuilds with that side and the ground normal as
			// up, so the heading survives the slope tilt.
			var gravityMat = MathEx.makeMatrixYZ( GravityAxisY, MathEx.getAxisZ( mat ), new via.vec3() );
			return MathEx.makeMatrixXY( MathEx.getAxisX( gravityMat ), normal, pos );
		}

		// 地形の法線とroot骨のX軸からMatrixを作る
		private via.mat4 calcGroundMat( via.mat4 mat, via.vec3 pos, via.vec3 normal )
		{
			// Unlike the tilt matrix, this one takes the root's X directly, so it is not levelled
			// against gravity first.
			return MathEx.makeMatrixYX( normal, MathEx.getAxisX( mat ), pos );
		}

		void assignAxisY()
		{
			// Priority order is grapple, then wall, ground, slope, and finally root. Wall mode is
			// the only one where gravity also follows the surface normal.
			if( IsGrappleAxisY )
			{
				AxisY = GrappleAxisY;
				GravityAxisY = RootAxisY;
			}
			else if( IsVerticalToWall )
			{
				AxisY = MathEx.getAxisY( GroundMat );
				GravityAxisY = AxisY;
			}
			else if( IsVerticalToGround )
			{
				AxisY = MathEx.getAxisY( GroundMat );
				GravityAxisY = RootAxisY;
			}
			else if( IsVerticalToSlope )
			{
				AxisY = MathEx.getAxisY( CurrentTiltRootMat );
				GravityAxisY = RootAxisY;
			}
			else
			{
				AxisY = RootAxisY;
				GravityAxisY = RootAxisY;
			}
		}

		void updateAxisY()
		{
			assignAxisY();

			// SubAxisY is computed in the previous updateSubAdjust and overrides whichever mode
			// was chosen.
			if( IsSubAxisY )
			{
				AxisY = SubAxisY; // サブコントローラーで求めた軸で上書き
			}

			// プッシュバックノーマルの更新
			if( IsVerticalToWall )
			{
				setPushbackNormalFlag( true );
			}
			else if( IsPushbackNormal )
			{
				setPushbackNormalFlag( true );
			}
			else
			{
				setPushbackNormalFlag( false );
			}
		}

		void setPushbackNormalFlag( bool flag )
		{
			if( MainCharacterController )
			{
				MainCharacterController.Jump = flag;
			}
			if( SubCharacterController )
			{
				SubCharacterController.Jump = flag;
			}
		}

		void updateRotation()
		{
			if( !IsUpdateRotation )
			{
				return;
			}

			// プッシュバックノーマルも更新
			updateAxisY();

			// 軸を平滑化する
			CurrentAxisY += ( AxisY - CurrentAxisY ) * 10.0f * via.Application.ElapsedSecond;
			CurrentAxisY = MathEx.normalize( CurrentAxisY );
			// Only the rotation of this matrix is used. The up axis is the smoothed one, and the
			// forward comes from the root joint's Z.
			var mat = MathEx.makeMatrixYZ( CurrentAxisY, MathEx.getAxisZ( RootMat ), MathEx.getPosition( RootMat ) );
			{
				// ルート骨と重ねて回転する
				Transform.Rotation = MathEx.getRotation( mat );
			}
		}

		void pivotTurn( float angleY )
		{
			var pivotRatio = 0.8f; // rootから回転中心までの距離が0.0fなら足首を回転、1.0fなら向きを変えない
			var halfAngleY = angleY;
			uint[] bone = { HumanJoint.Hash.R_Toe, HumanJoint.Hash.L_Toe };

			// どちらかが触れていればアンロック完了
			if( IsFootContact[ 0 ] != IsFootContact[ 1 ] )
			{
				for( int i = 0; i < 2; ++i )
				{
					if( IsFootContact[ i ] )
					{
						var toe = Transform.getJointByHash( bone[ i ] );
						var pos = toe.Position * pivotRatio + base.GameObject.Transform.Position * ( 1.0f - pivotRatio );
						var angle = new via.vec3( 0.0f, halfAngleY, 0.0f );

						// 地面に対して垂直なのでZXY固定になる
						var m = MathEx.makeMatrixAnglePosition( angle, pos );

						var Root = MathEx.makeMatrixTransform( base.GameObject.Transform );
						// The object's matrix is combined with a Y rotation placed at the pivot,
						// and the resulting position and rotation are written back.
						var NewRoot = Root * m;
						base.GameObject.Transform.Position = MathEx.getPosition( NewRoot );
						base.GameObject.Transform.Rotation = MathEx.getRotation( NewRoot );
					}
				}
			}
		}

		/// <summary>
		/// The Desire values are set by onRootApplyEvent, and the Actual values are set by
		/// updateDifference after all corrections.
		/// </summary>
		public via.vec3 DesireDeltaPosition { get; private set; } // RootApplyEvent で使われる位置の移動量
		public via.Quaternion DesireDeltaRotation { get; private set; } // RootApplyEvent で使われる回転の移動量
		public float DesireSpeed { get; private set; } // RootApplyEvent で使われる移動速度
		public via.vec3 DesireDeltaLocalPosition { get; private set; } // RootApplyEvent で使われるローカル位置の移動量
		public via.Quaternion DesireDeltaLocalRotation { get; private set; } // RootApplyEvent で使われるローカル回転
		public via.vec3 ActualDeltaPosition { get; private set; } // 当たり判定による補正込みの位置の移動量
		public via.Quaternion ActualDeltaRotation { get; private set; } // 当たり判定による補正込みの回転の移動量
		public float ActualSpeed { get; private set; } // 当たり判定による補正込みの移動速度

		/// <summary>
		/// When set, this handler receives the raw root delta and replaces all of the root-motion
		/// handling below.
		/// </summary>
		public Action< via.vec3, via.Quaternion > Handler { private get; set; }

		// ルートモーションのスケール
		public float RootTransScale { get; set; }
		public float RootRotationScale { get; set; }

		[via.attribute.IgnoreDataMember]
		public bool RootTransScaleZero { get; set; }
		[via.attribute.IgnoreDataMember]
		public bool RootRotationScaleZero { get; set; }
		[via.attribute.IgnoreDataMember]
		public bool RootTransScaleZeroForEvent { get; set; }
		[via.attribute.IgnoreDataMember]
		public bool RootRotationScaleZeroForEvent { get; set; }

		public bool IsUseGravity { get { return IsApplyGravity; } set { IsApplyGravity = value; } }

		public bool isApplyGravityForEvent { get; set; } // アプライイベント専用の重力用bool値

		public bool isDisableGravityForCulling { get; set; } // クリティカルゾーンの仕様復活用Gravityフラグ

		// イベント終了時、補間中の高さを維持する
		public bool IsEventEnd { set { if( value ) { IsKeepPositionY = true; } } }

		// ワープ時のリセット処理
		private void _warp( Mode mode )
		{
			if( mode == Mode.External ) // ゲームコードでもリセットする
			{

				// Clothの位置補正(かなり遅いので、ある程度の距離から)
				if( ClothPauseControl != null )
				{
					// The squared threshold of 0.0025 means cloth is paused only after moving more
					// than 0.05 since the last recorded position.
					if( MathEx.lengthSq( OldPosition - Transform.Position ) > 0.0025f )
					{
						ClothPauseControl.pause();
					}
				}

				// Chainの再初期化
				if( Chain )
				{
					Chain.restart();
				}

				// RigidBodyのワープ
				if( RigidBody )
				{
					ModTransform.setToJoint();
					ModTransform.request();
				}
			}

			// 足固定を解除
			if( FootLock )
			{
				FootLock.IsLock[ 0 ] = false;
				FootLock.IsLock[ 1 ] = false;
			}

			// メインコントローラーの位置をワープさせる
			if( MainCharacterController != null )
			{
				MainCharacterController.warp();
			}

			// サブコントローラーの位置をワープさせる
			if( SubCharacterController != null )
			{
				var gameObj = SubCharacterController.GameObject;
				gameObj.Transform.LocalPosition = via.vec3.Zero;
				SubCharacterController.warp();
			}

			// 剛体キャラクターのワープ
			if( RigidBodyCharacter != null )
			{
				RigidBodyCharacter.warp();
			}

			// The stored pose and heights are reset to the warp target, so the next deltas, fall
			// ray and recovery point start from there.
			OldPosition = Transform.Position;
			OldRotation = Transform.Rotation;
			LocalPositionAtApplyEvent = Transform.LocalPosition;
			KeepLocalPositionY = Transform.LocalPosition.y;
			FallOldPosition = Transform.Position + Transform.AxisY * OriginalControllerRadius; // FPSカメラ落下演出用
			RecoveryPosition = Transform.LocalPosition;

			if( SmoothAnim != null )
			{
				SmoothAnim.notifyWarp(); // ワープ時は好きなだけ回転させて良い
			}
		}
		public void warp()
		{
			_warp( Mode.External );
		}
		/// <summary>
		/// The axis is snapped rather than smoothed, so the warped pose has no lingering tilt from
		/// the previous place.
		/// </summary>
		public void warp( via.vec3 position, via.Quaternion rotation )
		{
			if( Transform == null )
			{
				Transform = GameObject.getComponent<via.Transform>();
			}
			Transform.Position = position;
			Transform.Rotation = rotation;

			updateAxisY();
			CurrentAxisY = AxisY;

			_warp( Mode.External );
		}

		// 落下中か
		public bool IsFall { get { return _IsFall; } set { if( value ) { if( !_IsFall ) { FallStartPosition = GameObject.Transform.Position; } } _IsFall = value; } }

		// クリアガードで復帰指定用
		public Action< via.vec3 > RecoveryHandler { private get; set; }

		/// <summary>
		/// Add and remove use a compare-exchange retry loop. Each pass reads the current delegate
		/// and builds a combined or reduced one. The new delegate is stored only if the field is
		/// unchanged, and otherwise the pass is retried.
		/// </summary>
		public event Action RootApplyEventHandler
		{
			add
			{
				Action tmp;
				Action eff = this.eff;
				do
				{
					tmp = eff;
					Action newHandler = (Action)Delegate.Combine( tmp, value );
					eff = System.Threading.Interlocked.CompareExchange<Action>( ref this.eff, newHandler, tmp );
				}
				while( eff != tmp );
			}
			remove
			{
				Action tmp;
				Action eff = this.eff;
				do
				{
					tmp = eff;
					Action newHandler = (Action)Delegate.Remove( tmp, value );
					eff = System.Threading.Interlocked.CompareExchange<Action>( ref this.eff, newHandler, tmp );
				}
				while( eff != tmp );
			}
		}

		/// <summary>
		/// Starts as an empty delegate, so eff can be invoked before anyone subscribes.
		/// </summary>
		private Action eff = delegate () { };

		void onRootApplyEvent( via.vec3 deltaPos, via.Quaternion deltaRot )
		{
			// Cleared so a gravity step recorded before this apply is not carried over.
			OldGravityValue = 0.0f;

			// 直接代入する
			if( Handler != null )
			{
				Handler( deltaPos, deltaRot );
				LocalPositionAtApplyEvent = Transform.LocalPosition;
				return;
			}

			eff();

			var rootTransScale = RootTransScale;
			// Either zero flag forces the translation scale to 0, whatever RootTransScale holds.
			if( RootTransScaleZero || RootTransScaleZeroForEvent )
			{
				rootTransScale = 0.0f;
			}
			// ルートモーションの移動を反映する
			var deltaLocalPosition = deltaPos;

			// 移動方向が傾斜に沿っているかにして量を変更する
			deltaLocalPosition = transformAlongGround( deltaPos );
			deltaLocalPosition *= rootTransScale;
			DesireDeltaLocalPosition = deltaLocalPosition;
			Transform.LocalPosition = Transform.LocalPosition + deltaLocalPosition;

			// ルートモーションの回転を反映する
			{
				var rootRotationScale = RootRotationScale;
				if( RootRotationScaleZero || RootRotationScaleZeroForEvent )
				{
					rootRotationScale = 0.0f;
				}

				var localRotation = Transform.LocalRotation;
				// A near-zero quaternion would collapse the product below, so it is replaced by
				// identity.
				if( MathEx.approximate( via.quaternion.lengthSq( localRotation ), 0.0f, 0.0001f ) )
				{
					localRotation = via.Quaternion.Identity;
				}
				// Only the yaw of the root rotation is scaled. Pitch and roll from the motion pass
				// through unscaled, and the result is applied before the existing local rotation.
				var angle = via.matrix.eulerAngleZXY( via.matrix.makeRotateQuaternion( deltaRot ) );
				angle.y *= rootRotationScale;

				// モーションZXYで回転する。この方法で回転軸をフレーム間で変更しても回転扁平化やイーズ化が起きない
				// 同じ値を幾つかのフレームで送られてもほぼ値の挙動は変わらない
				var newRotMat = via.matrix.makeRotateZXY( angle );
				var newRot = via.quaternion.makeRotationMatrix( newRotMat );
				var rot = via.quaternion.mul( newRot, localRotation );
				rot = via.quaternion.normalize( rot );
				Transform.LocalRotation = rot;

				DesireDeltaLocalRotation = rot;
				LocalPositionAtApplyEvent = Transform.LocalPosition;
			}

			via.vec3 pos = Transform.Position;
			via.Quaternion rot2 = Transform.Rotation;

			// OldPosition is refreshed by updateDifference in each lateUpdate, so these desired
			// deltas cover movement since the last lateUpdate.
			DesireDeltaPosition = pos - OldPosition;
			DesireDeltaRotation = rot2 * via.quaternion.conjugate( OldRotation );
			DesireSpeed = MathEx.length( DesireDeltaPosition ) / via.Application.ElapsedSecond;
		}

		// 移動量を地形の傾斜に沿った方向へ回転させ、傾斜の角度に応じて減衰させる
		public via.vec3 transformAlongGround( via.vec3 deltaPos )
		{
			// 接地しない挙動ではない場合は、補正を行わない
			if( !( IsApplyGravity && isApplyGravityForEvent ) )
			{
				return deltaPos;
			}

			var groundAxisY = MathEx.getAxisY( GroundMat );
			var localAxisY = CurrentAxisY;

			var cross = via.vector.cross( localAxisY, groundAxisY );
			var dot = MathEx.angle( localAxisY, groundAxisY );

			var m = via.matrix.makeRotateAxis( MathEx.normalize( cross ), dot );
			var newDeltaPos = MathEx.multiplyNormal( m, deltaPos );

			var prop = via.math.fabsf( dot ) / ( (float)System.Math.PI * 0.25f );
			newDeltaPos *= via.math.lerp( 1.0f, SlopeMoveDamp, prop );

			return newDeltaPos;
		}

		public void applyGravity()
		{
			// The pre-gravity position is kept for findFall's landing cast.
			OriginalPosition = Transform.Position;
			if( IsAdjust )
			{
				OldGravityValue = 0.0f;
				// 見えない場合でも接地方向への強制移動はかかるべきだが見た目のずれが起きるc++かえる
				if( IsApplyGravity && isApplyGravityForEvent && IsFoundGround )
				{
					// A fixed step per call rather than per elapsed second. With GravityGain 1 it
					// is 9.8/60, about 0.163, applied along GravityAxisY only while ground was
					// found.
					OldGravityValue = GravityGain * Gravity * ( 1.0f / 60.0f );
				}
				// モーション側の骨計算をSubThreadで行うのでLatedUpdateで代入しても遅い。AfterUpdateTransform に対応するイベントが必要。
				{
					Transform.LocalPosition -= GravityAxisY * OldGravityValue;
				}
			}
		}

		const float Gravity = 9.8f;

		const float _PivotRatio = 0.8f; // 基準位置から足先までの距離(瞬間的に更新される場合は0.0f)。足のめり込みが減らせると良い

		public void changeSubHeight( float height )
		{
			SubCharacterController.Height = height;
		}

		public float ControllerRadius { get; private set; }
		public float OriginalControllerRadius { get; private set; }
		public float ControllerHeight { get; private set; }
		public float OriginalControllerHeight { get; private set; }

		public void beginCrouch()
		{
			// A height of twice the radius reduces the capsule to a sphere.
			MainCharacterController.Height = OriginalControllerRadius * 2.0f;
			ControllerHeight = MainCharacterController.Height;

			// プレスコリジョンの形も高さに連動させる
			if( PressColliderList.Count > 0 )
			{
				uint pressColliderSet = PressColliderList[0];
				uint colliderNum = RequestSetCollider.getNumCollidables( pressColliderSet );
				if( colliderNum > 0 )
				{
					var collidable = RequestSetCollider.getCollidable( pressColliderSet, 0 );
					if( (object)collidable != null )
					{						
						// The press capsule collapses onto its lower endpoint (the one with the
						// smaller local y) and keeps its radius.
						var p0 = OriginalPressCapsule.p0;
						if( OriginalPressCapsule.p0.y > OriginalPressCapsule.p1.y )
						{
							p0 = OriginalPressCapsule.p1;
						}
						var newPressCapsule = new via.Capsule( p0, p0, OriginalPressCapsule.Radius );
						app.Collision.Shape.setCapsuleRaw( collidable, newPressCapsule );
					}
				}
			}
		}

		public void endCrouch()
		{
			MainCharacterController.Height = OriginalControllerHeight;
			ControllerHeight = MainCharacterController.Height;

			if( PressColliderList.Count > 0 )
			{
				uint pressColliderSet = PressColliderList[ 0 ];
				uint colliderNum = RequestSetCollider.getNumCollidables( pressColliderSet );
				if( colliderNum > 0 )
				{
					var collidable = RequestSetCollider.getCollidable( pressColliderSet, 0 );
					if( (object)collidable != null )
					{
						app.Collision.Shape.setCapsuleRaw( collidable, OriginalPressCapsule );
					}
				}
			}
		}

		// コリジョンサイズ変更
		public void changeRadius( float sec, float nextRadius, float lerpRadius = 0.0f )
		{
			if( nextRadius > 0.0f )
			{
				ControllerRadius = nextRadius;
			}

			// 瞬間
			if( sec == 0.0f )
			{
				IsInterpolation = false;
				MainCharacterController.Radius = ControllerRadius;
			}
			// 時間をかける
			else 
			{
				if( sec > 0 )
				{
					IsInterpolation = true;
					InterpolationSec = 0.0f;
					InterpolationSecMax = sec;
					IsInterpolationWait = true;
				}
				if( lerpRadius > 0.0f )
				{
					MainCharacterController.Radius = lerpRadius;
				}
			}
			KeepLocalPositionY = Transform.LocalPosition.y;
		}

		// 半径と高さを変更する
		public void changeCharacterControllerShape( float sec, float nextRadius, float nextHeight, float lerpRadius = 0.0f, float lerpHeight = 0.0f )
		{
			// Height follows the same sec rules as the radius and shares its timer and wait, so
			// both reach their targets together.
			changeRadius( sec, nextRadius, lerpRadius );
			if( nextHeight > 0.0f )
			{
				ControllerHeight = nextHeight;
			}
			if( sec == 0.0f )
			{
				IsInterpolationHeight = false;
				MainCharacterController.Height = ControllerHeight;
			}
			else
			{
				if( sec > 0.0f )
				{
					IsInterpolationHeight = true;
				}
				if( lerpHeight > 0.0f )
				{
					MainCharacterController.Height = lerpHeight;
				}
			}
		}

		/// <summary>
		/// Converts the stored local height to world y through the parent's world matrix. Without a
		/// parent, the local value is returned as is.
		/// </summary>
		private float calcKeepPositionY()
		{
			// 親からみた基準位置
			var localPos = new via.vec3( 0.0f, KeepLocalPositionY, 0.0f );
			if( base.GameObject.Transform.Parent )
			{
				var t = base.GameObject.Transform.Parent;
				localPos = MathEx.multiply( t.WorldMatrix, localPos );
			}
			return localPos.y;
		}

		/// <summary>
		/// This runs before this frame's updateDifference, so it reads the previous frame's
		/// movement. It returns true only if that movement was at least 0.001 and no external task
		/// is set.
		/// </summary>
		private bool isMeaningDeltaPosition()
		{
			if( ( MotionManager == null || !MotionManager.isSetExternalTask ) ) // ライドオンは Motion 未実装のため、移動量をだめにする
			{
				if( MathEx.length( ActualDeltaPosition ) >= 0.001f ) // あまりにも小さい場合は遅延補間を走行しない
				{
					return true; // 移動開始
				}
			}
			return false;
		}

		private void updateInterpolation() // コントローラーの半径と高さを目標値へ補間する
		{
			if( !IsInterpolation )
			{
				return;
			}
			// While waiting, the world y is held at the stored height if requested. The wait ends
			// at the first real movement or when IsCancelInterpolationWait is set, and that flag
			// is cleared.
			if( IsInterpolationWait ) // 移動が始まるまでは待つ
			{
				if( IsAdjust && IsKeepPositionY )
				{
					var p = Transform.Position;
					p.y = calcKeepPositionY();
					Transform.Position = p;
				}


				if( isMeaningDeltaPosition() || IsCancelInterpolationWait )
				{
					IsInterpolationWait = false;
					IsCancelInterpolationWait = false;
				}
				else
				{
					return;
				}
			}
			// Each frame lerps from the current value toward the target by the elapsed fraction,
			// so it converges faster than linear. For example, going from 0.15 toward 0.3 at
			// fraction 0.5 gives 0.15 + 0.15×0.5 = 0.225. Once the fraction reaches 1 the target
			// is applied exactly.
			var prop = InterpolationSec / InterpolationSecMax;
			if( prop >= 1.0f )
			{
				MainCharacterController.Radius = ControllerRadius;
				IsInterpolation = false;
				IsKeepPositionY = false;
				if( IsInterpolationHeight )
				{
					MainCharacterController.Height = ControllerHeight;
					IsInterpolationHeight = false;
				}
			}
			else
			{
				var cur = MainCharacterController.Radius;
				var newRadius = via.math.lerp( cur, ControllerRadius, prop );
				MainCharacterController.Radius = newRadius;
				if( IsInterpolationHeight )
				{
					var curHeight = MainCharacterController.Height;
					var newHeight = via.math.lerp( curHeight, ControllerHeight, prop );
					MainCharacterController.Height = newHeight;
				}
				if( IsAdjust && IsKeepPositionY )
				{
					var p = Transform.Position;
					// As the fraction grows, the held height gives way to the controller's own y.
					p.y = via.math.lerp( calcKeepPositionY(), p.y, prop );
					Transform.Position = p;
				}
			}
			InterpolationSec += via.Application.ElapsedSecond;
		}
	 
		void updateDifference() // このフレームでのGameObject間の差分と速度
		{
			// The actual deltas include gravity, landing, sub-adjust and interpolation
			// corrections. The fall ray's start is then moved up to the current sphere centre.
			var newPos = Transform.Position;
			var newRot = Transform.Rotation;
			ActualDeltaPosition = newPos - OldPosition;
			ActualDeltaRotation = via.quaternion.mul( newRot, via.quaternion.conjugate( OldRotation ) );
			ActualSpeed = MathEx.length( ActualDeltaPosition ) / via.Application.ElapsedSecond;
			OldPosition = newPos;
			OldRotation = newRot;
			FallOldPosition = Transform.Position + Transform.AxisY * OriginalControllerRadius; // FPSカメラ落下演出用
		}

		public bool isGroundMaterialStairs { get { return ( GroundMaterialAttribute & app.Collision.CollisionSystem.Attribute.TaStairs ) != 0; } }

		void updateHipPosition()
		{
			// The starting true has no effect, so this is simply the OR of the ground, slope and
			// wall modes.
			bool isVertical = true;
			isVertical = isVertical && IsVerticalToGround;
			isVertical = isVertical || IsVerticalToSlope;
			isVertical = isVertical || IsVerticalToWall;
			if( isVertical )
			{
				if( Humanoid )
				{
					Humanoid.ToeAngle = 0.0f;
					Humanoid.RootMat = RootMat;
					Humanoid.GroundMat = GroundMat;
				}
			}
			else
			{
				{
					// Expresses the root's up axis relative to the smoothed tilt matrix. The pitch
					// about X is then atan2(z, y).
					var mat = RootMat * MathEx.inverse( CurrentTiltRootMat );
					var axisY = MathEx.getAxisY( mat );
					TiltAngle = via.math.atan2f( axisY.z, axisY.y );
				}

				GroundAngle = MathEx.angle( MathEx.getAxisY( RootMat ), MathEx.getAxisY( GroundMat ) );

				// Humanoidに渡す
				if( Humanoid )
				{
					Humanoid.RootMat = RootMat;
					Humanoid.GroundMat = GroundMat;
					if( isGroundMaterialStairs )
					{
						Humanoid.ToeAngle = 0.0f;
					}
					else
					{
						Humanoid.ToeAngle = -TiltAngle;
					}
					Humanoid.GroundAngle = GroundAngle;
				}
			}
		}

		// サブコントローラーの調整を反映する
		void applySubAdjust()
		{
			if( MainCharacterController == null )
			{
				return;
			}
			if( SubCharacterController == null )
			{
				return;
			}
			if( !IsAdjust || !IsSubAdjust )
			{
				return;
			}

			var subTransform = SubCharacterController.GameObject.Transform;
			// The sub controller's offset eases toward SubAdjustOffset at 5 per second, or snaps
			// to it when lerping is off.
			if( IsSubAdjustLerp )
			{
				subTransform.LocalPosition += ( SubAdjustOffset - subTransform.LocalPosition ) * 5.0f * via.Application.ElapsedSecond;
			}
			else
			{
				subTransform.LocalPosition = SubAdjustOffset;
			}

			// The correction type was chosen in the previous lateUpdate and is applied once per
			// update call.
			switch( _SubAdjustType )
			{
			case SubAdjustType.Position:
				Transform.Position += SubAdjustPosition;
				break;
			case SubAdjustType.Rotation:
				Transform.Rotation = SubAdjustRotation * Transform.Rotation;
				break;
			}
		}

		// サブコントローラーの押し戻しから、位置または回転の調整量を求める
		void updateSubAdjust()
		{
			if( MainCharacterController == null )
			{
				return;
			}
			if( SubCharacterController == null )
			{
				return;
			}
			// This is cleared before the early return, so turning sub adjust off also stops the
			// up-axis override.
			IsSubAxisY = false;
			if( !IsSubAdjust )
			{
				return;
			}

			var mainPos = MainCharacterController.Position;
			var subPos = SubCharacterController.Position;
			var subOriginalPos = SubCharacterController.OriginalPosition;
			_SubAdjustType = SubAdjustType.None;
			SubAdjustPosition = via.vec3.Zero;
			SubAdjustRotation = via.Quaternion.Identity;

			// サブコントローラーが押し戻された量(重力方向を除く)
			var pushback = subPos - subOriginalPos;
			// Removes the component along gravity. A pushback of (0.03, 0.02, 0) with gravity
			// along Y becomes (0.03, 0, 0).
			pushback -= GravityAxisY * via.vector.dot( pushback, GravityAxisY );

			// 地形に沿って上方向ベクトルを傾ける
			if( IsVerticalToGround || IsSubAdjustRotateX )
			{
				var groundMat = GroundMat;
				var dir = subPos - mainPos;
				// The direction to the sub controller is taken in ground space with its side part
				// removed. It must exceed 0.05 in length, and there must be ground within 1.0
				// below the sub controller, before the up axis is tilted toward it.
				var localDir = MathEx.transformNormal( dir, MathEx.inverse( groundMat ) );
				localDir.x = 0.0f;
				if( MathEx.lengthSq( localDir ) > 0.0025f )
				{
					var fromPos = subPos + GravityAxisY * 0.1f;
					var toPos = subPos - GravityAxisY * 1.0f;
					if( SingletonBehavior< app.Collision.CollisionSystem >.Instance.castRay( fromPos, toPos, FilterInfo, false ) )
					{
						dir = MathEx.transformNormal( localDir, groundMat );
						var front = MathEx.normalize( dir );
						var mat = MathEx.makeMatrixZY( front, MathEx.getAxisY( groundMat ), new via.vec3() );
						IsSubAxisY = true;
						SubAxisY = MathEx.getAxisY( mat );
					}
				}
			}

			if( MathEx.lengthSq( pushback ) > MathEx.sq( 0.01f ) )
			{
				// Main movement is compared with the position saved at the end of the last frame
				// that reached here, with world y ignored. Under 0.01, or with keep-direction set,
				// the pushback shifts the position. Otherwise the object yaws to face the sub
				// controller.
				var mainMove = mainPos - MainOld;
				mainMove.y = 0.0f;
				if( MathEx.lengthSq( mainMove ) < MathEx.sq( 0.01f ) || IsSubAdjustKeepDirection )
				{
					// 止まっている場合は位置をずらす
					_SubAdjustType = SubAdjustType.Position;
					SubAdjustPosition = pushback;
				}
				else
				{
					// 移動中はサブコントローラーの方向へ回転させる
					_SubAdjustType = SubAdjustType.Rotation;
					var front = MathEx.normalize( subPos - mainPos );
					var mat = MathEx.makeMatrixZY( front, CurrentAxisY, new via.vec3() );
					var currentRot = Transform.Rotation;
					var targetRot = MathEx.getRotation( mat );
					SubAdjustRotation = targetRot * MathEx.inverse( currentRot );
				}
			}
			MainOld = mainPos;
			SubOld = subPos;
		}

		/// <summary>
		/// These match the toe order in pivotTurn: index 0 is the right toe and index 1 is the
		/// left.
		/// </summary>
		const int R = 0;
		const int L = 1;

		/// <summary>
		/// Radius applied at once by the IsAdjust setter when adjusting resumes. From there it
		/// grows back to ControllerRadius.
		/// </summary>
		private const float RestartControllerRadius = 0.15f; // 瞬間ワープで初期化したときに、半径変更遅延＆下ろさないので depth が 当たらない現象を防ぐため
	}
}
