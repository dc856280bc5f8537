/*
 * Turns a character's spine, neck, head and eyes toward a target each frame. update resolves the
 * target (a fixed position, a GameObject or a joint, each with an offset) into TargetPosition and
 * an eased copy. lateUpdate runs after animation and drives a three-state machine: start, track
 * and release. It moves a lagging look direction toward the clamped target in a head-centred base
 * frame, turns the needed head rotation into pitch/yaw angles, spreads them over the spine joints
 * by per-joint ratios and then aims the eyes. doAwake builds the working ratio table that doStart
 * reads, and on quadrupeds the front feet are pinned back by IK afterwards.
 */
namespace app
{
	[via.attribute.MenuCategory("Behavior/Animation")]
	[via.attribute.UpdateOrder(10)]
	public class LookAt : DoomsBehavior
	{
		// Humanoidのインスタンスを取得
		private Humanoid Humanoid;

		// LookAtする対称ボーン
		public enum Index
		{
			_LookAtJoint0,
			_LookAtJoint1,
			_LookAtJoint2,
			_LookAtJoint3,
			_LookAtJoint4,
			Head,
			L_Eye,
			R_Eye,
		};

		private const int R				= 0;
		private const int L				= 1;
		/// <summary>
		/// JointNum = 8 covers every Index value. SpineNum = 6 covers the chain up to and including
		/// Head, which is what lateUpdate rotates; the two eyes are aimed only by eyeSearch.
		/// </summary>
		private const int JointNum		= (int)Index.R_Eye + 1;
		private const int SpineNum		= (int)Index.Head + 1;

		// IK2Bone(4つ足の場合だけ取得）
		private via.Joint[]		JointArray	= new via.Joint[JointNum];
		/// <summary>
		/// Front-leg IK solvers. doStart fills one pair or the other depending on
		/// Humanoid.IsMultiBone; index 0 is the right hand and 1 the left, matching R and L.
		/// </summary>
		private IK2Bone[]		HandIK2		= new IK2Bone[2];
		private IKMultiBone[]	HandIKMulti	= new IKMultiBone[2];

		/**
			@brief	頭のゲームオブジェクト
			前足についてる２つのIK2BoneComponentのゲームオブジェクトを指定する
			jointEyeLeft と jointEyeRightがあるところを指定する。
			やりたいことは各IKのtransitionの設定とコントローラの一時停止(このスクリプト)
		*/
		[via.attribute.DataMember]
		[via.attribute.Description("LookAtする頭のゲームオブジェクト")]
		private via.GameObjectRef HeadGameObject;


		/**
			@biref	角度情報（プロパティ）
			どのジョイントをどれだけ動かすか
			頭が0.9で、他が、0.3くらい（数値は適当）
		*/
		[System.Serializable]
		[via.attribute.DynamicDisplayName( "Name" )]
		public class JointInfo
		{
			/// <summary>
			/// doStart looks up a joint on the character by this name.
			/// </summary>
			public			string	Name;
			/// <summary>
			/// Fraction of the computed look angle given to this joint; 0 leaves the joint
			/// unrotated.
			/// </summary>
			[via.attribute.NumberEdit( "F",.01,0,1 )]
			public			float	Ratio;

			public JointInfo() {}

			public JointInfo( string name, float ratio )
			{
				Name	= name;
				Ratio	= ratio;
			}
		}

		// ジョイントと頭の向きを設定するテーブル
		[via.attribute.DataMember]
		private System.Collections.Generic.List<JointInfo>	JointInfoTbl = new System.Collections.Generic.List<JointInfo>()
		{
			new JointInfo() { Name = "Hip",		Ratio = 0.0f },
			new JointInfo() { Name = "Waist",		Ratio = 0.0f },
			new JointInfo() { Name = "Stomach",	Ratio = 0.15f },
			new JointInfo() { Name = "Chest",		Ratio = 0.30f },
			new JointInfo() { Name = "Neck",		Ratio = 0.60f },
			new JointInfo() { Name = "Head",		Ratio = 0.90f },
			new JointInfo() { Name = "L_Eye",		Ratio = 0.00f },
			new JointInfo() { Name = "R_Eye",		Ratio = 0.00f }
		};

		/**
		 * @brief	LookAtの各ジョイントを調整する値を参照するテーブル
		 * 全く調整しないジョイントには調整値0の定義を明示的にしておく
		 */
		private System.Collections.Generic.List<JointInfo>	JointInfoWorkTbl = new System.Collections.Generic.List<JointInfo>();


		// ターゲットのゲームオブジェクト
		public		via.GameObjectRef	TargetGameObject;
		/// <summary>
		/// Object read in GameObject mode; while it is null, calcTargetPosition keeps the last
		/// TargetPosition.
		/// </summary>
		private		via.GameObject		_TargetGameObject;
		/// <summary>
		/// Read every frame in Joint mode; the jointHash overload of setTarget sets it.
		/// </summary>
		public		via.Joint			TargetJoint;

		// ターゲットの位置
		public	via.vec3				TargetPosition		= via.vec3.Zero;
		/// <summary>
		/// The eased target: the offset lives in the character's local space and the position is
		/// its world form. Only eyeSearch aims at the eased point; the head uses TargetPosition
		/// directly.
		/// </summary>
		private	via.vec3				TargetInterpolationPosition = via.vec3.Zero;
		private	via.vec3				TargetInterpolationOffset	= via.vec3.Zero;
		public	via.vec3				TargetOffset = via.vec3.Zero;


		// 首の可動域
		// LimitBaseJointが指定されている場合は
		// そのjoint位置を基準位置として入力モーションの回転がかかっていない場所とする
		// 未指定の場合はGameObject基準とする
		public	string					LimitBaseJointName	= "";
		/// <summary>
		/// Pitch (X) and yaw (Y) limits in degrees in the base frame; element 0 is passed as the
		/// lower bound and element 1 as the upper.
		/// </summary>
		public	via.vec2				LimitDegreeX		= new via.vec2(-30.0f, 30.0f);
		public	via.vec2				LimitDegreeY		= new via.vec2(-80.0f, 80.0f);
		/// <summary>
		/// Degrees by which the yaw limit frame is turned toward the side the look direction
		/// already faces; see state 1 in lateUpdate.
		/// </summary>
		public	float					LimitPlayY			= 15.0f;
		/// <summary>
		/// When null, calcBaseMatrix takes its orientation from the GameObject.
		/// </summary>
		private	via.Joint				LimitBaseJoint		= null;


		// 回転速度係数
		public	float					AlphaX				= 0.8f;
		/// <summary>
		/// The Alpha values weight the new per-frame step against the previous one in
		/// updateDeltaDiffX/Y. The MaxSpeed values are degrees per second, capped as a per-call
		/// step of MaxSpeed/60 (720 gives 12°, 1080 gives 18°).
		/// </summary>
		public	float					AlphaY				= 0.8f;
		public	float					MaxSpeedX			= 720f;
		public	float					MaxSpeedY			= 1080f;
		/// <summary>
		/// 0 = reinitialise, 1 = tracking, 2 = releasing; lateUpdate advances it according to
		/// IsActive.
		/// </summary>
		private		int					State				= 0;
		/// <summary>
		/// Seconds for UpperGain to fall from 1 to 0 in state 2; at 0.5 it drops by 2 per second.
		/// </summary>
		public		float				ReleaseSec			= 0.5f;
		/// <summary>
		/// Set in a frame when the target offset moved less than 0.1°; it damps the step gains.
		/// </summary>
		private		bool				IsTargetStop		= false;


		// 目線の可動域
		public	via.vec2				EyeDegreeX			= new via.vec2(-8.0f, 5.0f);
		/// <summary>
		/// Eye limits in degrees, measured in the head's frame placed at the midpoint of the eyes.
		/// </summary>
		public	via.vec2				EyeDegreeY			= new via.vec2(-30.0f, 30.0f);
		/// <summary>
		/// Fades EyeGain to 0, so spine and head stop turning while the eyes keep tracking.
		/// </summary>
		public	bool					IsEyeOnly			= false;
		public	bool					IsEyeSkip			= false;
		/// <summary>
		/// Blend for both eyes from the head's orientation (0) to full aim (1).
		/// </summary>
		public	float					EyeRatio			= 1.0f;

		// 4つ足かどうか
		public	bool					IsQuadruped;


		// LookAt有効/無効
		public		bool				IsActive			= true;


		// フレームレート依存を避けるために補間を入れる
		private float DeltaDiffX	= 0.0f;
		/// <summary>
		/// DeltaDiffX/Y are the smoothed pitch/yaw steps in degrees applied to LookatOffsetPrev
		/// each frame. DiffXOld/DiffYOld keep last frame's raw steps so that a sign flip can be
		/// detected.
		/// </summary>
		private float DeltaDiffY	= 0.0f;
		private float DiffXOld		= 0.0f;
		private float DiffYOld		= 0.0f;


		/// <summary>
		/// LookatOffset is this frame's clamped target in the base frame, and LookatOffsetPrev is
		/// the lagging look direction carried across frames. LookatOffsetSave holds last frame's
		/// LookatOffset and is used only for stop detection.
		/// </summary>
		private via.vec3 LookatOffset			= via.vec3.Zero;
		private via.vec3 LookatOffsetPrev		= via.vec3.Zero;
		private via.vec3 LookatOffsetSave		= via.vec3.Zero;
		/// <summary>
		/// Overall weight of the spine and head rotation: 1 while tracking, falling toward 0 during
		/// release.
		/// </summary>
		[via.attribute.ReadOnly( true )]
		public	float	UpperGain = 1.0f;
		/// <summary>
		/// Ramps within 0..1 at 2.5 per second, so a switch of IsEyeOnly completes in 0.4 s. It
		/// multiplies UpperGain for the spine but does not affect the eyes.
		/// </summary>
		[via.attribute.ReadOnly( true )]
		public	float	EyeGain	= 1.0f;
		/// <summary>
		/// Slerp weight between the two forms of each joint turn in lateUpdate. It also blends the
		/// head's up vector from its own Y toward world Y.
		/// </summary>
		[via.attribute.NumberEdit( "F",.01,0,1 )]
		public	float	Local2WorldRatio;

		/// <summary>
		/// True when limitAngle clamped the target this frame; it stops a yaw sign flip from
		/// restoring full gain.
		/// </summary>
		[via.attribute.ReadOnly( true )]
		public	bool	IsReachLimit	= false;


		[via.attribute.ReadOnly( true )]
		public float	HeadDiffAngle;
		/// <summary>
		/// Last frame's blended angles from calcAngleXY; each frame keeps 95% of them.
		/// </summary>
		private via.vec2 AngLOld = via.vec2.Zero;
		private via.vec2 AngWOld = via.vec2.Zero;
		/// <summary>
		/// Per-axis gains (0..1) that scale the raw step, and timers that set how fast the gains
		/// recover.
		/// </summary>
		private float diffXGain = 0.0f;
		private float diffYGain = 0.0f;
		private float diffXTimer = 0.0f;
		private float diffYTimer = 0.0f;

		public bool IsDebugDraw = false;
		public bool IsDebugTarget = false;

		public enum TargetModeEnum
		{
			Position,
			GameObject,
			Joint
		}
		/// <summary>
		/// Chooses which source calcTargetPosition reads; as an unset enum field it starts as
		/// Position.
		/// </summary>
		private TargetModeEnum TargetMode;

		/// <summary>
		/// When IsDebugTarget is set, these fields override the target each frame after the normal
		/// mode is resolved.
		/// </summary>
		[via.attribute.DynamicBrowsableAttribute( "IsDebugTarget", true )]
		public TargetModeEnum DebugTargetMode;
		[via.attribute.DynamicBrowsableAttribute( "IsDebugTarget", true )]
		public string DebugTargetJointName		= "";
		[via.attribute.DynamicBrowsableAttribute( "IsDebugTarget", true )]
		public via.GameObjectRef DebugTargetGameObject;
		[via.attribute.DynamicBrowsableAttribute( "IsDebugTarget", true )]
		public via.vec3 DebugTargetPosition		= via.vec3.Zero;



		/**
		 *	@brief	初期化
		 */
		protected override void doAwake()
		{
			// Humanoidのインスタンスを取得
			this.Humanoid = GameObject.getComponent<Humanoid>();

			// 頭の回転の支点になるジョイントを取る
			if( LimitBaseJointName != "" )
			{
				// Resolved only here, so a later change to LimitBaseJointName is not picked up.
				LimitBaseJoint	= GameObject.Transform.getJointByName( LimitBaseJointName );
			}

			// Builds the working copy whose names doStart reads, so it must run first.
			resetJointInfoTbl();
		}

		/**
		 *	@brief 事前にやらないと、ゲームオブジェクトパスの取得はDoomsBehaviorが無いと出来ない
		 */
		protected override void doStart()
		{
			// ジョイントを設定する
			for( int i=0; i < JointNum; ++i )
			{
				// Entry i of the work table names JointArray[i], so the table must hold at least
				// JointNum entries in Index order.
				JointArray[i] = GameObject.Transform.getJointByName( JointInfoWorkTbl[i].Name );
			}
			// Eye joints found on the head object replace the table's L_Eye/R_Eye lookups.
			if( HeadGameObject.Target != null )
			{
				var jointEyeLeft	= HeadGameObject.Target.Transform.getJointByName( "jointEyeLeft" );
				var jointEyeRight	= HeadGameObject.Target.Transform.getJointByName( "jointEyeRight" );
				JointArray[(int)Index.L_Eye]	= jointEyeLeft;
				JointArray[(int)Index.R_Eye]	= jointEyeRight;
			}

			// LookAtRotate で計算に利用する変数の初期化
			if( JointArray[(int)Index.Head] != null )
			{
				var headPosition	= JointArray[(int)Index.Head].Position;
				var headMatWorld	= JointArray[(int)Index.Head].WorldMatrix;
				var baseMatrix		= calcBaseMatrix( headPosition );
				// Seeds the look direction as a point 2 units ahead along the head's Z axis,
				// stored in the head-centred base frame.
				var lookAtPos		= headPosition + MathEx.getAxisZ( headMatWorld ) * 2;
				LookatOffsetPrev	= MathEx.transform( lookAtPos, MathEx.inverse (baseMatrix) );

				LookatOffsetSave	= LookatOffsetPrev;
				DiffXOld			= 0.0f;
				DiffYOld			= 0.0f;
				DeltaDiffX			= 0.0f;
				DeltaDiffY			= 0.0f;

				AngLOld				= via.vec2.Zero;
				AngWOld				= via.vec2.Zero;
			}

			// ターゲットのゲームオブジェクト
			if( TargetGameObject.Target )
			{
				_TargetGameObject	= TargetGameObject.Target;
			}
			
			if (this.Humanoid != null)
			{
				// Only one IK pair is fetched; lateUpdate picks which pair to drive by the same
				// IsMultiBone test.
				if (!this.Humanoid.IsMultiBone)
				{
					HandIK2[0] = Util.getComponentInChildren<IK2Bone>(GameObject, "IKHandR");
					HandIK2[1] = Util.getComponentInChildren<IK2Bone>(GameObject, "IKHandL");
				}
				else
				{
					HandIKMulti[0] = Util.getComponentInChildren<IKMultiBone>(GameObject, "IKHandR");
					HandIKMulti[1] = Util.getComponentInChildren<IKMultiBone>(GameObject, "IKHandL");
				}
			}		
		}

		public override void update()
		{
			// Runs in update so TargetPosition is current when lateUpdate reads it after
			// animation.
			calcTargetPosition();
		}

		/**
		 *	@brief LookAt 更新
		 */
		public override void lateUpdate()
		{
			// この後のLookAtで手足の回転変わっちゃうから手足の初期回転退避しておく
			via.vec3[]			HandLocalPosBackup		= new via.vec3[2];
			via.Quaternion[]	HandLocalRotBackup		= new via.Quaternion[2];
			via.Joint[]			HandJoints				= new via.Joint[2];

			if( IsQuadruped )
			{
				// The saved values become the IK targets at the end of lateUpdate, which pulls the
				// front paws back after the chest turns.
				HandJoints[R]	= GameObject.Transform.getJointByHash( HumanJoint.Hash.R_Hand );
				HandJoints[L]	= GameObject.Transform.getJointByHash( HumanJoint.Hash.L_Hand );

				for( int i=0; i < 2; ++i )
				{
					HandLocalPosBackup[i] = HandJoints[i].Position;
					HandLocalRotBackup[i] = HandJoints[i].Rotation;
				}
			}

			// Without a head joint nothing is rotated and the saved hand values are not applied.
			if( JointArray[(int)Index.Head] == null )
			{
				return;
			}

			// 目を動かすだけの設定の場合
			if( IsEyeOnly )
			{
				// At 2.5 per second the gain crosses 0..1 in 0.4 s; the clamp below keeps it in
				// range.
				EyeGain -= 2.5f * via.Application.ElapsedSecond;
			}
			else
			{
				EyeGain += 2.5f * via.Application.ElapsedSecond;
			}
			EyeGain = via.math.clamp( EyeGain, 0.0f, 1.0f );



			var headPosition	= JointArray[(int)Index.Head].Position;
			var headRotation	= JointArray[(int)Index.Head].Rotation;
			var headMatWorld	= JointArray[(int)Index.Head].WorldMatrix;
			// Base frame: the body's (or LimitBaseJoint's) orientation with its origin at the
			// head. All look offsets are expressed in it.
			var baseMatrix		= calcBaseMatrix( headPosition );

			IsReachLimit		= false;
			via.vec3 lookAtPos;
			switch( State )
			{
				// Records the head's current forward as the look direction, clears all smoothing
				// history and, if active, moves to tracking. It returns before rotating anything,
				// so tracking starts on the next frame.
				case 0:
				default:
				{
					// 初期処理
					lookAtPos		= headPosition + MathEx.getAxisZ( headMatWorld ) * 2;
					LookatOffsetPrev	= MathEx.transform( lookAtPos, MathEx.inverse (baseMatrix) );
					DiffXOld			= 0.0f;
					DiffYOld			= 0.0f;
					DeltaDiffX			= 0.0f;
					DeltaDiffY			= 0.0f;
					UpperGain			= 1.0f;
					diffXGain			= 0.0f;
					diffYGain			= 0.0f;
					AngLOld				= via.vec2.Zero;
					AngWOld				= via.vec2.Zero;

					if( IsActive )
					{
						State	= 1;
					}
					return;
				}

				case 1:
				{
					var limitMoveY	= 0.0f;
					// The limit frame is turned LimitPlayY toward the side the look direction
					// points to. Example: LimitPlayY 15 with LookatOffsetPrev.x > 0 turns it 15°
					// and passes yaw bounds of -80-15 = -95 and 80-15 = 65.
					if( LookatOffsetPrev.x > 0.0f )
					{
						limitMoveY	= LimitPlayY;
					}
					else
					{
						limitMoveY	= -LimitPlayY;
					}
					var baseMatrixWithRoot	= via.matrix.makeRotateY( via.math.deg2rad( limitMoveY ) ) * baseMatrix;
					var limitMaxY	= LimitDegreeY[0] - limitMoveY;
					var limitMinY	= LimitDegreeY[1] - limitMoveY;

					// limitAngle clamps the target's pitch (axis 0) and yaw (axis 1) in that
					// frame; xyz of the result is used as the point, and w > 0 is taken as having
					// hit a limit.
					var limitPos	= MathEx.limitAngle(	TargetPosition,
															baseMatrixWithRoot,
															0,
															via.math.deg2rad( LimitDegreeX[0] ),
															via.math.deg2rad( LimitDegreeX[1] ),
															1,
															via.math.deg2rad( limitMaxY ),
															via.math.deg2rad( limitMinY ),
															false );
					lookAtPos		= new via.vec3( limitPos );

					if( limitPos.w > 0.0f )
					{
						IsReachLimit	= true;
					}

					UpperGain	= 1.0f;
					// Deactivating moves to the release state rather than snapping back.
					if( !IsActive )
					{
						State	= 2;
					}
					break;
				}

				case 2:
				{
					// While releasing, the look point is the head's own forward, and UpperGain
					// falls by 1/ReleaseSec per second. Once it is below 0, the next frame
					// reinitialises in state 0.
					lookAtPos	= headPosition + MathEx.getAxisZ( headMatWorld ) * 2;

					UpperGain -= (1.0f / ReleaseSec * via.Application.ElapsedSecond);
					if( UpperGain < 0.0f )
					{
						State	= 0;
					}
					break;
				}
			}

			// ターゲット位置までの計算
			{
				// ヒトの首の基準ベクトル（＝ローカルの原点からの前方ベクトル）と
				// ターゲット位置のベクトルを元に可動域制限で最適な目標位置へ移動する
				LookatOffset	= MathEx.transform( lookAtPos, MathEx.inverse (baseMatrix) );


				// ターゲットに向かっているか判定。向かっていないと方向微調整しない
				IsTargetStop	= false;
				// A change under 0.1° between consecutive target offsets marks the target as
				// stopped, which damps the gains in updateDeltaDiffX/Y.
				if( via.math.rad2deg( MathEx.angle( LookatOffsetSave, LookatOffset ) ) < 0.1f)
				{
					IsTargetStop	= true;
				}
				LookatOffsetSave	= LookatOffset;


				///////////////////////
				// カクカクと回り終わる直前にダッシュで差分取って回る時、左右ブレがかかるので、その補正 //
				///////////////////////
				updateDeltaDiffY();

				//////////////////
				// 回転ここから //
				//////////////////
				// 入力モーションの回転を除去した相対位置を見る
				// 左右
				via.mat4 mDeltaRotY		= via.matrix.makeRotateY( via.math.deg2rad( DeltaDiffY ) );
				// The lagging direction advances by the smoothed yaw step about the base Y axis,
				// then by the pitch step below. The head therefore follows the target over several
				// frames instead of jumping to it.
				via.vec3 vLookatOffsetY	= via.vector.transformNormal( LookatOffsetPrev, mDeltaRotY );


				// 上下
				updateDeltaDiffX();


				// 回転軸計算
				via.vec3 vRot	= via.vector.cross( via.vec3.AxisY, vLookatOffsetY );
				// cross(Y, offset) gives the horizontal axis about which pitch turns.
				vRot			= via.vector.normalize( vRot );


				// 入力モーションの回転を除去した相対位置のoffsetを現在の親の回転に合わせて回転させる
				via.mat4 mDeltaRot	= via.matrix.makeRotateAxis( vRot, via.math.deg2rad( DeltaDiffX ) );
				vLookatOffsetY		= via.vector.transformNormal( vLookatOffsetY, mDeltaRot );


				// カメラ空間からローカル空間へ戻す
				lookAtPos			= MathEx.transform( vLookatOffsetY, baseMatrix );

				// Stored for the next frame, so the direction builds up step by step.
				LookatOffsetPrev	= vLookatOffsetY;


				//////////////////
				// 頭の回転計算 //
				//////////////////
				var diffNormalized		= MathEx.normalize( lookAtPos - headPosition );

				var v1					= MathEx.getAxisX( headMatWorld );
				var v2					= MathEx.getAxisY( headMatWorld );
				var v3					= MathEx.getAxisZ( headMatWorld );

				// Up vector blended from the head's Y toward world Y by Local2WorldRatio.
				var lerpedY				= via.vector.lerp( v2, via.vec3.AxisY, Local2WorldRatio );

				// m is the goal frame facing the look point, and baseHeadMatLocal is the head's
				// current frame with the same up vector. Their rotations therefore differ only by
				// the turn needed.
				var m					= MathEx.makeMatrixZY( diffNormalized, MathEx.normalize( lerpedY ), headPosition );
				var dest				= via.quaternion.makeRotationMatrix( m );

				var baseHeadMatLocal	= MathEx.makeMatrixZY( v3, lerpedY, headPosition );
				var localRot			= via.quaternion.makeRotationMatrix( baseHeadMatLocal );

				
				// SubQuaternion取る
				via.Quaternion headSubQuatA	= dest * via.quaternion.inverse( localRot );
				via.Quaternion headSubQuat	= via.quaternion.inverse( localRot ) * dest;


				via.vec2 angLocalToWorld	= calcAngleXY( headSubQuatA, baseMatrix, baseHeadMatLocal, m );
				via.vec2 angWorldToLocal	= calcAngleXY( headSubQuat, baseMatrix, baseHeadMatLocal, m );


				// 前フレームとブレンド
				angLocalToWorld		= AngLOld * 0.95f + angLocalToWorld * (1.0f - 0.95f);
				AngLOld				= angLocalToWorld;

				angWorldToLocal		= AngWOld * 0.95f + angWorldToLocal * (1.0f - 0.95f);
				AngWOld				= angWorldToLocal;


				//各ジョイントに反映
				float	fGain	= UpperGain * EyeGain;
				if( fGain > 0.0f )
				{
					float	fTmpGain = fGain;

					// ６つのジョイント分関わるように回転計算
					via.Quaternion[]	baseJointQuat	= new via.Quaternion[SpineNum];
					// All rotations are read before any is written.
					for( int i=0; i < SpineNum; ++i )
					{
						baseJointQuat[i] = JointArray[i].Rotation;
					}

					// 順番が前後してたりは無いので、LocalPostionはこれに合わせればOKの予定
					for( int i=0; i < SpineNum; ++i )
					{
						// Each joint takes its Ratio share of the angles. Example: a yaw of 0.2
						// rad at gain 1 gives Head (0.9) 0.18 rad and Chest (0.3) 0.06 rad.
						via.vec2 angle	= angLocalToWorld * JointInfoWorkTbl[i].Ratio * fTmpGain;
						via.vec2 angleB	= angWorldToLocal * JointInfoWorkTbl[i].Ratio * fTmpGain;


						via.mat4	qm1		= via.matrix.makeRotateZXY( new via.vec3( angle.x, angle.y, 0.0f ) );
						via.Quaternion	qrot1	= via.quaternion.makeRotationMatrix( qm1 );

						via.mat4	qm2		= via.matrix.makeRotateZXY( new via.vec3( angleB.x, angleB.y, 0.0f ) );
						via.Quaternion	qrot2	= via.quaternion.makeRotationMatrix( qm2 );

						// qrot1 is multiplied before the base rotation and qrot2 after it;
						// Local2WorldRatio slerps between the two results.
						JointArray[i].Rotation		= via.quaternion.slerp( qrot1 * baseJointQuat[i], baseJointQuat[i] * qrot2, Local2WorldRatio );
					}
				}

				// 目線のLookAt
				if( IsEyeSkip == false )
				{
					eyeSearch();
				}
				//////////////////
				// 回転ここまで //
				//////////////////
			}


			// 前足を戻す
			if (this.Humanoid != null)
			{
				// Re-solves each front-leg IK at full weight toward the saved hand position and
				// rotation, so the paws stay where the animation put them.
				if( IsQuadruped )
				{
					for( int i=0; i < 2; ++i )
					{
						if (!this.Humanoid.IsMultiBone)
						{
							HandIK2[i].Transition		= 1.0f;
							HandIK2[i].Target.Position	= HandLocalPosBackup[i];
							HandIK2[i].Target.Rotation	= HandLocalRotBackup[i];
							HandIK2[i].EffectorRotationType	= IKBase.EffectorRotation.UseTargetRotation;
							HandIK2[i].calc();
						}
						else
						{
							HandIKMulti[i].Transition		= 1.0f;
							HandIKMulti[i].Target.Position	= HandLocalPosBackup[i];
							HandIKMulti[i].Target.Rotation	= HandLocalRotBackup[i];
							HandIKMulti[i].EffectorRotationType	= IKBase.EffectorRotation.UseTargetRotation;
							HandIKMulti[i].calc();
						}
					}
				}
			}
		}



		///////////////
		// interface //
		///////////////
		/**
			@brief	LookAt設定
		*/
		public void setTargetGameObject( via.GameObject go )
		{
			// Clears TargetPosition but keeps any earlier TargetOffset.
			IsActive			= true;
			TargetMode			= TargetModeEnum.GameObject;
			_TargetGameObject	= go;
			TargetPosition		= via.vec3.Zero;
		}

		/// <summary>
		/// setTargetPosition leaves TargetMode unchanged. setTargetGameObject and the setTarget
		/// overloads choose which source calcTargetPosition reads.
		/// </summary>
		public void setTargetPosition( via.vec3 position )
		{
			// Because _TargetGameObject is cleared, a GameObject-mode frame keeps this
			// TargetPosition as given.
			IsActive			= true;
			TargetPosition		= position;
			_TargetGameObject	= null;
			TargetOffset		= via.vec3.Zero;
		}

		public void setTarget( via.vec3 position )
		{
			IsActive			= true;
			// Unlike setTargetPosition, this also switches to Position mode and keeps
			// _TargetGameObject and TargetOffset.
			TargetMode			= TargetModeEnum.Position;
			TargetPosition		= position;
		}

		public void setTarget( via.GameObject go, via.vec3 offset = new via.vec3() )
		{
			IsActive			= true;
			TargetMode			= TargetModeEnum.GameObject;
			_TargetGameObject	= go;
			TargetOffset		= offset;
		}

		public void setTarget( via.GameObject go, uint jointHash, via.vec3 offset = new via.vec3() )
		{
			IsActive			= true;
			TargetMode			= TargetModeEnum.Joint;
			// The joint is resolved once here; Joint mode then reads its world matrix every frame.
			TargetJoint			= go.Transform.getJointByHash( jointHash );
			TargetOffset		= offset;
		}

		public void setTarget( via.GameObject go, string jointName, via.vec3 offset = new via.vec3() )
		{
			// Hashes the name with via.str.makeHash, then takes the same path as the hash
			// overload.
			setTarget( go, via.str.makeHash(jointName), offset );
		}

		public void clearTarget()
		{
			// Only deactivates; lateUpdate then fades out through the release state, and the
			// target mode and position stay as they were.
			IsActive			= false;
			_TargetGameObject	= null;
		}

		private void calcTargetPosition()
		{
			// ターゲット位置の計算
			via.vec3	targetPosition = via.vec3.Zero;
			switch( TargetMode )
			{
				case TargetModeEnum.Position:
					break;

				case TargetModeEnum.GameObject:
					if( _TargetGameObject != null )
					{
						// The offset is in the target object's local space.
						TargetPosition = MathEx.multiply( _TargetGameObject.Transform.WorldMatrix, TargetOffset );
					}
					break;

				case TargetModeEnum.Joint:
					TargetPosition = MathEx.multiply( TargetJoint.WorldMatrix, TargetOffset );
					break;
			}



			// Debug fields take precedence over whatever the mode produced.
			if( IsDebugTarget )
			{
				switch( DebugTargetMode )
				{
					case TargetModeEnum.Position:
						TargetPosition = DebugTargetPosition;
						break;

					case TargetModeEnum.GameObject:
						TargetPosition = MathEx.multiply( DebugTargetGameObject.Target.Transform.WorldMatrix, TargetOffset );
						break;

					case TargetModeEnum.Joint:
						var joint = DebugTargetGameObject.Target.Transform.getJointByName( DebugTargetJointName );
						TargetPosition = MathEx.multiply( joint.WorldMatrix, TargetOffset );
						break;
				}
			}


			// GameObjectのmulMatrixに加重してアレするやつ
			var mGameObject					= GameObject.Transform.WorldMatrix;
			// Easing happens in the character's local space, so the character's own movement and
			// turning carry the eased point along; only motion relative to the character is
			// smoothed. Each frame closes ElapsedSecond/0.1 of the gap, about 1/6 at 60 fps.
			var mInverseFromLocal			= MathEx.inverse( mGameObject );
			var targetOffsetFromLocal		= MathEx.multiply( mInverseFromLocal, TargetPosition );
			TargetInterpolationOffset		= TargetInterpolationOffset + (targetOffsetFromLocal - TargetInterpolationOffset) * (via.Application.ElapsedSecond / 0.1f);
			TargetInterpolationPosition		= MathEx.multiply( mGameObject, TargetInterpolationOffset );
		}

		private via.mat4 calcBaseMatrix( via.vec3 headPosition )
		{
			// Keeps the orientation of LimitBaseJoint or the GameObject and replaces the
			// translation with the head position, so offsets in this frame are measured from the
			// head.
			via.mat4	baseMatrix;
			if( LimitBaseJoint != null )
			{
				baseMatrix	= LimitBaseJoint.WorldMatrix;
			}
			else
			{
				baseMatrix	= GameObject.Transform.WorldMatrix;	// 肩の中心にポジションを移動した方が良かったのか。。
			}
			via.vec3	baseMatrixPosition	= MathEx.getPosition( baseMatrix );
			baseMatrixPosition	= headPosition;
			MathEx.setPosition( ref baseMatrix, baseMatrixPosition );

			return baseMatrix;
		}

		// 目線LookAt
		public void eyeSearch()
		{
			// 目線を動かす
			var jointEyeLeft	= JointArray[(int)Index.L_Eye];
			var jointEyeRight	= JointArray[(int)Index.R_Eye];
			if( jointEyeLeft != null && jointEyeRight != null )
			{
				// 目線Aimコンストレイント
				var jointEye		= (jointEyeLeft.Position + jointEyeRight.Position) * 0.5f;
				var jointMat		= JointArray[(int)Index.Head].WorldMatrix;
				MathEx.setPosition( ref jointMat, jointEye );
				var lookAtPos		= MathEx.limitAngle(	TargetInterpolationPosition,
															jointMat,
															0,
															via.math.deg2rad( EyeDegreeX[0] ),
															via.math.deg2rad( EyeDegreeX[1] ),
															1,
															via.math.deg2rad( EyeDegreeY[0] ),
															via.math.deg2rad( EyeDegreeY[1] ),
															false );
				var lookAtOffset	= new via.vec3( lookAtPos ) - jointEye;

				// t-poseのZはboneと同じベクトルになっているのでそのまま使ってアレする（Yもすぐそばだから使って平気だと思う）
				var lookMat		= MathEx.makeMatrixZY( lookAtOffset, MathEx.getAxisY( jointMat ), MathEx.getPosition(jointMat) );
				var lookRot		= MathEx.getRotation( lookMat );
				var baseRot		= MathEx.getRotation( jointMat );
				// Both eyes get the same rotation, so they stay parallel rather than converging.
				jointEyeRight.Rotation	= via.quaternion.lerp( baseRot, lookRot, EyeRatio );
				jointEyeLeft.Rotation	= via.quaternion.lerp( baseRot, lookRot, EyeRatio );
			}
		}

		// JiontInfoTbl設定用の関数
		public void setJointInfo( JointInfo jointInfo )
		{
			// Matches by name; the first match is updated and an unknown name changes nothing.
			JointInfo info		= JointInfoWorkTbl.Find(	delegate ( JointInfo work )
															{
																return work.Name == jointInfo.Name;
															});
			if( info != null )
			{
				info.Ratio		= jointInfo.Ratio;
			}
		}

		public void setJointInfo( Index index, float ratio )
		{
			// An index at or past the table's end is ignored.
			if( (int)index >= JointInfoWorkTbl.Count )
			{
				return;
			}

			JointInfoWorkTbl[(int)index].Ratio		= ratio;
		}

		public void resetJointInfoTbl()
		{
			// Copies the entries into new JointInfo objects, so setJointInfo edits only the work
			// table and never the serialized JointInfoTbl. Calling this restores the defaults.
			JointInfoWorkTbl.Clear();
			for( int i=0; i < JointInfoTbl.Count; ++i )
			{
				JointInfo	info	= new JointInfo( JointInfoTbl[i].Name, JointInfoTbl[i].Ratio );
				JointInfoWorkTbl.Add( info );
			}
		}

		private void updateDeltaDiffY()
		{
			// The raw yaw step in degrees is the XZ-angle difference between this frame's target
			// offset and the lagging direction.
			float fLookAtOffsetSeraFL		= MathEx.xzAngleDeg(LookatOffset);
			float fLookAtOffsetSeraFLPrev	= MathEx.xzAngleDeg(LookatOffsetPrev);
			float diffY	= fLookAtOffsetSeraFL - fLookAtOffsetSeraFLPrev;
			// A sign flip in the step restores full gain, unless the target was clamped at a limit
			// this frame.
			if( diffY * DiffYOld < 0.0f && !IsReachLimit )
			{
				diffYTimer	= 2.0f;
				diffYGain	= 0.0f;
				diffYTimer	= 0.0f;
				diffYGain	= 1.0f;
			}
			DiffYOld	= diffY;

			// 止まりそうなら動きを弱める
			if ( IsTargetStop && via.math.fabsf(diffY) < 15.0f) {
				diffYGain	= 0.1f;	
			} 

			// 大きくなり始めたらlimitに当たって固まった後に回り始める対策のため、急激に差分取らせない対策
			diffYTimer	-= 1.0f / 60.0f;
			if (diffYTimer > 0.0f) {
				diffYGain = diffYGain + 1.0f / 120.0f;
			}
			else
			{
				diffYGain = diffYGain + 1.0f / 20.0f;
				diffYTimer = 0.0f;
			}
			// Clamped to 0..1 before it scales the step.
			diffYGain	= via.math.clamp( diffYGain, 0.0f, 1.0f );
			diffY		*= diffYGain;

			//////////////////
			// 回る速さ補正 //
			//////////////////
			if (diffY > MaxSpeedY * 1.0f / 60.0f) {
				diffY = MaxSpeedY * 1.0f / 60.0f;
			}
			else if (diffY < -1.0f * MaxSpeedY * 1.0f / 60.0f) {
				diffY = -1.0f * MaxSpeedY * 1.0f / 60.0f;
			}
			
			// Exponential smoothing: with AlphaY 0.8 the result is 0.2 of the old value plus 0.8
			// of this step. Example: old 10 and step 5 give 6.
			DeltaDiffY	= DeltaDiffY * (1.0f - AlphaY) + diffY * AlphaY;
		}

		private void updateDeltaDiffX()
		{
			// Pitch counterpart of updateDeltaDiffY, capped by MaxSpeedX (720 gives ±12° per
			// call); here a sign flip restores full gain even at a limit.
			float fLookAtOffSetSeraFL		= -1.0f * MathEx.xAngleDeg(LookatOffset);
			float fLookAtOffSetSeraFLPrev	= -1.0f * MathEx.xAngleDeg(LookatOffsetPrev);

			float diffX	= fLookAtOffSetSeraFL - fLookAtOffSetSeraFLPrev;
			if( diffX * DiffXOld < 0.0f )
			{
				diffXTimer	= 2.0f;
				diffXGain	= 0.0f;
				diffXTimer	= 0.0f;
				diffXGain	= 1.0f;
			}
			DiffXOld	= diffX;

			// 止まりそうなら動きを弱める
			if ( IsTargetStop && via.math.fabsf(diffX) < 15.0f) {
				diffXGain	= 0.1f;
			} 

			// 大きくなり始めたらlimitに当たって固まった後に回り始める対策のため、急激に差分取らせない対策
			diffXTimer	-= 1.0f / 60.0f;
			if (diffXTimer > 0.0f) 
			{
				diffXGain	= diffXGain + 1.0f / 120.0f;
			}
			else
			{
				diffXGain = diffXGain + 1.0f / 20.0f;
				diffXTimer = 0.0f;
			}
			diffXGain	= via.math.clamp( diffXGain, 0.0f, 1.0f );
			diffX		*= diffXGain;

			//////////////////
			// 回る速さ補正 //
			//////////////////
			if (diffX > MaxSpeedX * 1.0f / 60.0f) { diffX = MaxSpeedX * 1.0f / 60.0f; }
			else if (diffX < -1.0f * MaxSpeedX * 1.0f / 60.0f) { diffX = -1.0f * MaxSpeedX * 1.0f / 60.0f; }
			DeltaDiffX	= DeltaDiffX * (1.0f - AlphaX) + diffX * AlphaX;
		}

		// 現行ワールド行列から角度を算出
		private via.vec2 calcAngleXY( via.Quaternion subQuat, via.mat4 baseMat, via.mat4 headMat, via.mat4 goalMat )
		{
			via.vec2 		angLocalToWorld = via.vec2.Zero;
			// Pitch and yaw in radians are read from the direction of the turn's Z axis, with
			// pitch negated.
			via.mat4		headSubMat				= via.matrix.makeRotateQuaternion(subQuat);
			via.vec3		headSubX				= MathEx.getAxisZ( headSubMat );
			angLocalToWorld.y	= MathEx.xzAngleRad( headSubX );
			angLocalToWorld.x	= MathEx.xAngleRad( headSubX ) * -1.0f;

			angLocalToWorld.x	= MathEx.normalizeRad( angLocalToWorld.x );
			angLocalToWorld.y	= MathEx.normalizeRad( angLocalToWorld.y );

			// Headから見た角度補正
			// Y補正
			via.vec3		headBaseX	= MathEx.getAxisZ( headMat );
			via.vec3		goalBaseX	= MathEx.getAxisZ( goalMat );
			via.mat4		baseMatrix	= baseMat;	// 肩の中心にポジションを移動した方が良かったのか。。

			// The yaw is then replaced. Head and goal forwards are flattened to XZ and expressed
			// in the base frame, and the signed angle between them about Y is used, so both orders
			// of subQuat yield the same yaw.
			headBaseX.y		= 0;
			goalBaseX.y		= 0;
			via.vec3		headXinSpace		= MathEx.transformNormal( headBaseX, MathEx.inverse( baseMatrix ) );
			via.vec3		goalXinSpace		= MathEx.transformNormal( goalBaseX, MathEx.inverse( baseMatrix ) );

			float xzAngleProofRad	= MathEx.xzAngleRad(headXinSpace);
			float headYawDiff		= MathEx.angle( headXinSpace, goalXinSpace, via.vec3.AxisY );
			// 180/(180/PI) equals π; these checks keep head yaw plus the difference within ±π by
			// turning the other way round. Example: head at 170° with a +30° difference sums to
			// 200°, so the difference becomes 30 − 360 = −330° and the sum −160°.
			if( xzAngleProofRad + headYawDiff > 180.0f/(180/via.math.PI) )
			{
				if( headYawDiff < 0.0f )
				{
					headYawDiff		+= 360.0f/(180/via.math.PI);
				}
				else
				{
					headYawDiff		-= 360.0f/(180/via.math.PI);
				}
			}
			if( xzAngleProofRad + headYawDiff < -180.0f/(180/via.math.PI) )
			{
				if( headYawDiff < 0.0f )
				{
					headYawDiff		+= 360.0f/(180/via.math.PI);
				}
				else
				{
					headYawDiff		-= 360.0f/(180/via.math.PI);
				}
			}
			angLocalToWorld.y		= headYawDiff;

			return angLocalToWorld;

		}
	}
}
