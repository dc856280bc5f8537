/*
 * Drives the player's first-person camera each frame, turning stick input, animation-driven camera
 * joints and posture data into a camera position, rotation and field of view. update() refreshes
 * the injury limits, the control and aim rates and the FOV target; lateUpdate() then picks an
 * aim-assist marker, blends the posture, limit and shake parameters, chooses a CameraTypeEnum from
 * the player status, fills the shared CameraControllerParam and runs BaseTransformSolver, which
 * cross-fades between controller objects. The older in-class path (updateOperatedCameraAngle,
 * updateControlledCamera and related methods) still runs every frame, and the solver's output
 * replaces its pose unless IsOldCameraCtrl is set. Animated shake joints are layered on last, and
 * then the camera transform, FOV, shoot and look rays and depth-of-field focus distance are
 * written.
 */
namespace app {
	/// <summary>
	/// プレイヤーカメラ更新
	/// </summary>
	[via.attribute.MenuCategoryAttribute("Behavior/Player/")]
	[via.attribute.UpdateOrderAttribute(-20)]
	public class PlayerCamera : DoomsBehavior {
		/// <summary>
		/// オプションのパラメータ
		/// </summary>
		public class OptionParam {
			/// <summary>
			/// 通常FOV
			/// </summary>
			public FovType NormalFovOption;
			/// <summary>
			/// 構え中FOV
			/// </summary>
			public FovType AimFovOption;
			/// <summary>
			/// 回転方向
			/// </summary>
			public RotationDirectionType RotationDirectionOption;
			/// <summary>
			/// 回転速度
			/// </summary>
			public RotationSpeedType RotationSpeedOption = RotationSpeedType.Speed3;
			/// <summary>
			/// VR時の回転角度
			/// </summary>
			public VrRotationAngleType VrRotationAngleOption = VrRotationAngleType.Angle2;
			/// <summary>
			/// 慣性
			/// </summary>
			public RotationInertiaType RotationInertiaOption = RotationInertiaType.Normal;
			/// <summary>
			/// 回転方式
			/// </summary>
			public RotationType RotationTypeOption;
			/// <summary>
			/// カメラシェイク有効
			/// </summary>
			public bool IsEnableCameraShakeOption = true;
			/// <summary>
			/// 注視点判定のピント制御有効
			/// </summary>
			public bool IsEnableViewPointDOFOption = true;
			/// <summary>
			/// エイムアシスト有効
			/// </summary>
			public bool IsEnableAimAssistOption = true;

			/// <summary>
			/// 引数のパラメータからコピーする
			/// </summary>
			public void copyFrom(OptionParam param) {
				// Copies every option field except RotationTypeOption, which keeps this instance's
				// own value; setOptionParam relies on this copy, so the caller's object is never
				// held.
				NormalFovOption = param.NormalFovOption;
				AimFovOption = param.AimFovOption;
				RotationDirectionOption = param.RotationDirectionOption;
				RotationSpeedOption = param.RotationSpeedOption;
				VrRotationAngleOption = param.VrRotationAngleOption;
				RotationInertiaOption = param.RotationInertiaOption;
				IsEnableCameraShakeOption = param.IsEnableCameraShakeOption;
				IsEnableViewPointDOFOption = param.IsEnableViewPointDOFOption;
				IsEnableAimAssistOption = param.IsEnableAimAssistOption;
			}
		}

		/// <summary>
		/// 負傷別パラメータ
		/// </summary>
		[via.attribute.DynamicDisplayName("Name")]
		public class InjuryParam : System.ICloneable {
			/// <summary>
			/// Name is the lookup key: findInjuryParam matches it exactly, and getInjuryParamName
			/// produces keys such as NormalIdle, NormalWalk, NormalRun, DyingIdle, DyingWalk,
			/// DyingRun and External.
			/// </summary>
			[via.attribute.Description("パラメータの名前")]
			public string Name = "InjuryName";
			/// <summary>
			/// Both limits are pitch angles in degrees, upper positive and lower negative;
			/// calcVerticalLimit negates them and wraps them into 0–360 before clamping.
			/// </summary>
			[via.attribute.Description("X軸回転のデフォルトの上限値")]
			[via.attribute.Slider(-90.0, 90.0)]
			public float UpperLimit = 75f;
			[via.attribute.Slider(-90.0, 90.0)]
			[via.attribute.Description("X軸回転のデフォルトの下限値")]
			public float LowerLimit = -66f;
			/// <summary>
			/// updateLimitParam uses this as a per-frame lerp factor toward the limits, not scaled
			/// by frame time: at 0.5 a 20-degree gap becomes 10 and then 5 on the next two frames.
			/// </summary>
			[via.attribute.Description("回転角度制限のブレント率")]
			[via.attribute.DataMember]
			public float LimitBlendRate = 0.5f;

			/// <summary>
			/// Shallow copy through MemberwiseClone; every field is a float or an immutable string.
			/// </summary>
			public InjuryParam Clone() {
				return (InjuryParam)MemberwiseClone();
			}

			object System.ICloneable.Clone() {
				return Clone();
			}
		}

		/// <summary>
		/// パラメータのコンテナ
		/// </summary>
		[via.attribute.DynamicDisplayName("Name")]
		private class ParamContainer {
			/// <summary>
			/// applyPostureParam matches Name against Stand, Crouch, Crawl and Supine; each
			/// container also carries the injury list that findInjuryParam searches while that
			/// posture is current.
			/// </summary>
			[via.attribute.Description("パラメータの名前")]
			public string Name = "";
			[via.attribute.Description("姿勢別パラメータ")]
			public PostureParam PostureParam = new PostureParam();
			[via.attribute.Description("負傷別パラメーターリスト")]
			public System.Collections.Generic.List<InjuryParam> InjuryParams = new System.Collections.Generic.List<InjuryParam>();
		}

		/// <summary>
		/// 姿勢別パラメータ
		/// </summary>
		private class PostureParam : System.ICloneable {
			/// <summary>
			/// The four rates are the share of camera pitch given to each spine link when
			/// IsBendSpine is set; without it only NeckRotationRate is used. They need not sum to
			/// 1: with the defaults the camera link turns by 0.2 + 0.2 + 0.2 + 0.5 = 1.1 times the
			/// pitch.
			/// </summary>
			[via.attribute.Description("ネック基準の回転比率")]
			[via.attribute.Slider(0.0, 1.0)]
			public float NeckRotationRate = 0.5f;
			[via.attribute.Description("胸の回転比率")]
			[via.attribute.Slider(0.0, 1.0)]
			public float ChestRotationRate = 0.2f;
			[via.attribute.Slider(0.0, 1.0)]
			[via.attribute.Description("腹の回転比率")]
			public float StomachRotationRate = 0.2f;
			[via.attribute.Description("腰の回転比率")]
			[via.attribute.Slider(0.0, 1.0)]
			public float WaistRotationRate = 0.2f;
			/// <summary>
			/// The five offsets are points in the player root's space forming the chain waist,
			/// stomach, chest, neck and camera; camera placement rotates the vectors between
			/// consecutive points, starting from the waist point.
			/// </summary>
			[via.attribute.Description("nullからのカメラ位置オフセット")]
			public via.vec3 CameraOffset = new via.vec3(0f, 1.61f, 0.083f);
			[via.attribute.Description("nullからのネック位置オフセット")]
			public via.vec3 NeckOffset = new via.vec3(0f, 1.45f, -0.02f);
			[via.attribute.Description("nullからの胸位置オフセット")]
			public via.vec3 ChestOffset = new via.vec3(0f, 1.28f, -0.01f);
			[via.attribute.Description("nullからの腹位置オフセット")]
			public via.vec3 StomachOffset = new via.vec3(0f, 1.15f, -0.02f);
			[via.attribute.Description("nullからの腰位置オフセット")]
			public via.vec3 WaistOffset = new via.vec3(0f, 0.98f, -0.02f);

			/// <summary>
			/// 2つのパラメータを補間する
			/// </summary>
			public static PostureParam Lerp(PostureParam from, PostureParam to, float t) {
				// Always returns a new instance and leaves both inputs untouched; t is clamped, so
				// a timer ratio slightly outside 0..1 can't extrapolate. Example: NeckRotationRate
				// 0.5 and 0.3 at t 0.25 gives 0.45.
				t = via.math.clamp(t, 0f, 1f);
				return new PostureParam() {
					NeckRotationRate = via.math.lerp(from.NeckRotationRate, to.NeckRotationRate, t),
					ChestRotationRate = via.math.lerp(from.ChestRotationRate, to.ChestRotationRate, t),
					StomachRotationRate = via.math.lerp(from.StomachRotationRate, to.StomachRotationRate, t),
					WaistRotationRate = via.math.lerp(from.WaistRotationRate, to.WaistRotationRate, t),
					CameraOffset = via.vector.lerp(from.CameraOffset, to.CameraOffset, t),
					NeckOffset = via.vector.lerp(from.NeckOffset, to.NeckOffset, t),
					ChestOffset = via.vector.lerp(from.ChestOffset, to.ChestOffset, t),
					StomachOffset = via.vector.lerp(from.StomachOffset, to.StomachOffset, t),
					WaistOffset = via.vector.lerp(from.WaistOffset, to.WaistOffset, t)
				};
			}

			/// <summary>
			/// updatePostureParam takes this snapshot as the start of a new posture blend; since
			/// Lerp never changes its inputs, the snapshot stays fixed for the whole blend.
			/// </summary>
			public PostureParam Clone() {
				return (PostureParam)MemberwiseClone();
			}

			object System.ICloneable.Clone() {
				return Clone();
			}
		}

		/// <summary>
		/// カメラ揺れのパラメータ
		/// </summary>
		public class CameraShakeParam {
			/// <summary>
			/// Exposed through ShakeParam; the shake this class applies itself comes from animated
			/// joints in updateCameraShakeValue.
			/// </summary>
			[via.attribute.Description("注視点をキープして揺らすか")]
			public bool KeepTarget;
			[via.attribute.Description("カメラ揺れ補間比率")]
			public float InterpolationRate;
			[via.attribute.Description("カメラ揺れ補間時間（秒）")]
			public float InterpolationSec = 0.5f;
			[via.attribute.Description("カメラ回転揺れ")]
			public via.vec3 RotationShake = via.vec3.Zero;
			[via.attribute.Description("補間開始カメラ回転揺れ")]
			public via.vec3 RotationInterpolationFrom = via.vec3.Zero;
			[via.attribute.Description("カメラ揺れ")]
			public via.vec3 Shake = via.vec3.Zero;
			[via.attribute.Description("補間開始カメラ揺れ")]
			public via.vec3 InterpolationFrom = via.vec3.Zero;
		}

		/// <summary>
		/// FOVの種別。
		/// </summary>
		public enum FovType {
			/// <summary>
			/// The numeric values go to PlayerCameraParameter.getOptionNormalFOV and
			/// getOptionAimFOV, which return the FOV used.
			/// </summary>
			Normal = 0,
			Narrow = -10,
			Wide = 10
		}

		/// <summary>
		/// 回転方向。
		/// </summary>
		public enum RotationDirectionType {
			Normal,
			InvertHorizontal,
			InvertVertical,
			InvertAll
		}

		/// <summary>
		/// 回転速度。
		/// </summary>
		public enum RotationSpeedType {
			/// <summary>
			/// Passed unchanged to PlayerCameraParameter to look up the horizontal and vertical
			/// maximum rotation speeds.
			/// </summary>
			Speed0,
			Speed1,
			Speed2,
			Speed3,
			Speed4,
			Speed5,
			Speed6,
			Speed7,
			Speed8,
			Speed9,
			Speed10,
		}

		/// <summary>
		/// VR時の回転角度。
		/// </summary>
		public enum VrRotationAngleType {
			/// <summary>
			/// getVrStickRotationValue maps these to snap-turn steps of 15, 20, 25 and 30 degrees.
			/// </summary>
			Angle1,
			Angle2,
			Angle3,
			Angle4,
		}

		/// <summary>
		/// 慣性。
		/// </summary>
		public enum RotationInertiaType {
			/// <summary>
			/// Passed to PlayerCameraParameter.getOptionRotationSpeedChangeSec, which gives the
			/// time the eased stick turning speed takes to change.
			/// </summary>
			None,
			Weak,
			Normal,
			Strong
		}

		/// <summary>
		/// 回転方式。
		/// </summary>
		public enum RotationType {
			Incremental,
			Angular
		}

		/// <summary>
		/// 左右の回転速度を取得
		/// </summary>
		[via.attribute.DisplayName("入力された水平回転速度（度/秒）")]
		[via.attribute.ReadOnly(true)]
		[via.attribute.IgnoreDataMember]
		public float inputHorizontalRotationSpeed {
			// Degrees per second the stick asks for on the old path. calcDeltaHorizontalRotation
			// writes it, and lateUpdate resets it to 0 first, so it stays 0 on frames where that
			// method doesn't run.
			get;
			private set;
		} = 0;

		/// <summary>
		/// 上下の回転速度を取得
		/// </summary>
		[via.attribute.DisplayName("入力された垂直回転速度（度/秒）")]
		[via.attribute.ReadOnly(true)]
		[via.attribute.IgnoreDataMember]
		public float inputVerticalRotationSpeed {
			// Vertical counterpart, written by calcDeltaVerticalRotation.
			get;
			private set;
		} = 0;

		/// <summary>
		/// 左右の回転速度を規定値で正規化した値を取得
		/// </summary>
		[via.attribute.DisplayName("最大回転速度に基づいて正規化された水平回転速度")]
		[via.attribute.ReadOnly(true)]
		[via.attribute.IgnoreDataMember]
		public float normalizedHorizontalRotationSpeed {
			// Derived at the end of lateUpdate from the yaw actually applied since last frame,
			// divided by the maximum speed times frame time and clamped to -1..1. Example: a
			// 1-degree yaw step at 1/60 s with a 120 deg/s maximum gives 1 / 2 = 0.5.
			get;
			private set;
		} = 0;

		/// <summary>
		/// 上下の回転速度を規定値で正規化した値を取得
		/// </summary>
		[via.attribute.DisplayName("最大回転速度に基づいて正規化された垂直回転速度")]
		[via.attribute.ReadOnly(true)]
		[via.attribute.IgnoreDataMember]
		public float normalizedVerticalRotationSpeed {
			get;
			private set;
		} = 0;

		/// <summary>
		/// カメラ制御権をアニメーションが取得している場合に true を返す
		/// </summary>
		public bool IsControlledByAnimation {
			// Set by checkControlledByAnimation when the camera joint's Y scale is 1.99 or more.
			get;
			private set;
		} = false;

		/// <summary>
		/// 半アニメカメラを採用しているとき
		/// DevNote: HalfAnimation、HalfAnimationNoResetAngle、ElasticRotation
		/// </summary>
		public bool IsControlledByHalfAnimation {
			get {
				// ElasticRotation counts here; ElasticRotationForCounter does not.
				return BaseTransSolver.currentType == CameraTypeEnum.HalfAnimation ||
				BaseTransSolver.currentType == CameraTypeEnum.HalfAnimationNoResetAngle ||
				BaseTransSolver.currentType == CameraTypeEnum.ElasticRotation;
			}
		}

		/// <summary>
		/// 最大の操作性をとっている時 true を返す
		/// </summary>
		public bool IsControlledByMaximumControl {
			get {
				return BaseTransSolver.currentType == CameraTypeEnum.MaximumOperatable;
			}
		}

		/// <summary>
		/// 現在のカメラ位置たちのオフセットを返す
		/// </summary>
		public via.vec3 CurrentCameraOffset {
			get {
				// Camera offset of the posture blend from the last updatePostureParam call.
				return _CurrentPostureParam.CameraOffset;
			}
		}

		/// <summary>
		/// カメラのシェイク情報を返す
		/// </summary>
		public CameraShakeParam ShakeParam {
			get {
				return _ShakeParam;
			}
		}

		/// <summary>
		/// カメラの種別
		/// </summary>
		private enum CameraTypeEnum {
			/// <summary>
			/// アニメーション操作なし・MaximumOperatable
			/// </summary>
			MaximumOperatable,
			/// <summary>
			/// アニメーション操作なし・PivotRotation
			/// </summary>
			PivotRotation,
			/// <summary>
			/// アニメーション操作なし・ElasticRotation
			/// </summary>
			ElasticRotation,
			/// <summary>
			/// アニメーション操作なし・ElasticRotationForCounter
			/// </summary>
			ElasticRotationForCounter,
			/// <summary>
			/// 半アニメーション操作・HalfAnimation
			/// </summary>
			HalfAnimation,
			/// <summary>
			/// 半アニメーション操作・HalfAnimationNoResetAngle
			/// </summary>
			HalfAnimationNoResetAngle,
			/// <summary>
			/// 全アニメーション操作
			/// </summary>
			FullAnimation,
			/// <summary>
			/// 半・全間の全アニメーション操作
			/// </summary>
			InterpRotation2FullAnim,
			/// <summary>
			/// カメラが半アニメーション操作から中間点を通ってアニメーション操作なしに戻る
			/// </summary>
			Return2MaxOperatable,
			
			/// <summary>
			/// Not a camera type: it sizes the solver's controller array, in which the
			/// InterpRotation2FullAnim slot stays null because that type uses two separate
			/// instances.
			/// </summary>
			Num,
		}

		/// <summary>
		/// カメラの操作系。
		/// </summary>
		private class CameraControllerParam {
			/// <summary>
			/// プレイヤーステータス。
			/// </summary>
			public IPlayerStatus PlayerStatus = null;
			/// <summary>
			/// 入力機能。
			/// </summary>
			public app.Command.CommandUpdater Commander = null;
			/// <summary>
			/// Playerオブジェクトのトランスフォーム。
			/// </summary>
			public via.Transform Trans = null;
			/// <summary>
			/// カメラジョイント。
			/// </summary>
			public via.Joint CameraJoint = null;
			/// <summary>
			/// モーションマネージャー。
			/// </summary>
			public MotionManager MotManager = null;
			/// <summary>
			/// One instance is shared by every controller. doAwake assigns Motion and the
			/// references above once; updateCameraControllerParam or interpRotation refresh the
			/// other fields before BaseTransformSolver.update reads them.
			/// </summary>
			public via.motion.Motion Motion = null;
			/// <summary>
			/// カメラ操作禁止。
			/// </summary>
			public bool IsCameraNoneOperatable = false;
			/// <summary>
			/// Final camera rotation from the previous lateUpdate; MaximumOperatable.start and
			/// resetRotation take it as their starting rotation.
			/// </summary>
			public via.Quaternion CameraRotation;
			/// <summary>
			/// カメラ親ジョイントのワールド行列。
			/// </summary>
			public via.mat4 CameraParentWorldMatrix;
			/// <summary>
			/// Maximum rotation speeds in degrees per second from PlayerCameraParameter;
			/// updateCameraControllerParam always sets RotationSpeedRate to 1, so the controllers'
			/// product equals these speeds.
			/// </summary>
			public float HorizontalRotationSpeed = 0;
			public float VerticalRotationSpeed = 0;
			public float RotationSpeedRate = 0;
			/// <summary>
			/// 回転速度変更時間（秒）。
			/// </summary>
			public float RotateSpeedChangeSec = 0;
			/// <summary>
			/// X軸回転の下限値。
			/// </summary>
			public float CurrentXRotateLowerLimit = 0;
			/// <summary>
			/// X軸回転の上限値。
			/// </summary>
			public float CurrentXRotateUpperLimit = 0;
			/// <summary>
			/// 加算の回転。
			/// </summary>
			public via.vec3 AdditionalRotation = via.vec3.Zero;
			/// <summary>
			/// 現在のパラメータ。
			/// </summary>
			public PostureParam CurrentPostureParam = null;
			/// <summary>
			/// Chooses the full spine bend over the neck-only bend in updateOperatedCameraPos.
			/// </summary>
			public bool IsBendSpine = false;
			/// <summary>
			/// Pivot orbit speeds (degrees per second at full stick) and limits (degrees) for
			/// PivotRotation, copied from the outer fields of the same names.
			/// </summary>
			public float _SpeedPivotRotationLR = 0;
			public float _SpeedPivotRotationUD = 0;
			public float _LimitPivotRotationLR = 0;
			public float _LimitPivotRotationUD = 0;
			/// <summary>
			/// ピボットの支点距離。
			/// </summary>
			public float _PivotDistance = 0;
			/// <summary>
			/// Yaw offset limit in degrees, taken from CurrentControlledAngleLRLimit;
			/// ElasticRotation also divides its speeds by it to turn them into stick units.
			/// </summary>
			public float _ControlledAngleLRLimit = 0;
			/// <summary>
			/// RoB開始位置で、プレイヤーからのオフセット。
			/// </summary>
			public via.vec3 CamPosFromRootAtStartOfMotion = via.vec3.Zero;
			/// <summary>
			/// 補間終了時のルートからのローカル座標。
			/// </summary>
			public via.vec3 AnimLerpEndLocalPositionFromRoot = via.vec3.Zero;
			/// <summary>
			/// 補間終了モーションフレーム。
			/// </summary>
			public float AnimLerpEndMotionFrame = 0;
			/// <summary>
			/// interpRotation captures this pose data for the next InterpRotation2FullAnim, whose
			/// start copies it, so a later interpRotation call can't change a transition that is
			/// already running.
			/// </summary>
			public via.Quaternion AnimLerpEndRotation;
			public via.vec3 AnimLerpEndLocalPosition = via.vec3.Zero;
			public via.vec3 OriginalPosAtStartOfMotion = via.vec3.Zero;
			public via.Quaternion OriginalRotAtStartOfMotion;
			/// <summary>
			/// Elastic tuning copied from the outer fields; ElasticRotation uses the three speed
			/// values.
			/// </summary>
			public float ElasticReturnAngle = 0;
			public float ElasticReturn2OriginSec = 0;
			public float ElasticDecreaseSec = 0;
			public float MaxSpeedOnElasticMode = 0;
			public float MinDeltaSpeedOnElasticMode = 0;
			public float MaxDeltaSpeedOnElasticMode = 0;
			/// <summary>
			/// True while the camera must hold still until the player acts; MaximumOperatable pins
			/// its position, and the solver cuts position blending on entry.
			/// </summary>
			public bool IsWaitingForOperation = false;
			/// <summary>
			/// Total length of the smoothing Return2MaxOperatable runs while handing control back.
			/// </summary>
			public float SmoothSecOnReturnControl = 0;
			/// <summary>
			/// Aim-assist inputs. updateCameraControllerParam turns them off in VR and sets
			/// AimAssistRate to the aim FOV ramp, so the pull toward the marker grows as the aim
			/// view zooms in.
			/// </summary>
			public bool IsAimAssistEnabled = false;
			public via.vec3 TargetMarkerPosition = via.vec3.Zero;
			public float AimAssistRate = 0;
			/// <summary>
			/// Reference rotation used by HalfAnimationNoResetAngle: the terrain-move start
			/// rotation during terrain movement, otherwise the player's rotation.
			/// </summary>
			public via.Quaternion HalfAnimStartRotation;
			/// <summary>
			/// 開始モーション開始時の親方向クォータニオン。
			/// </summary>
			public via.Quaternion ParentRotAtStartOfMotion;
		}

		/// <summary>
		/// カメラの操作系の基底クラス。
		/// </summary>
		private abstract class CameraController {
			/// <summary>
			/// パラメータ。
			/// </summary>
			protected CameraControllerParam Param;
			/// <summary>
			/// ローカル座標。
			/// </summary>
			public via.vec3 localPosition {
				// Result position in the camera parent's (head joint's) space, read by the solver
				// after each update.
				get;
				protected set;
			}
			/// <summary>
			/// 回転。
			/// </summary>
			public via.Quaternion rotation {
				// Result rotation in world space, read by the solver after each update.
				get;
				protected set;
			}
			/// <summary>
			/// 重み値。
			/// </summary>
			public float weight {
				// Blend share set by the solver: it rises from 0 to 1 for the incoming controller
				// and falls from 1 to 0 for the outgoing one; it is 1 once the transition ends.
				get;
				set;
			}
			/// <summary>
			/// 状態。
			/// </summary>
			public TransitionState state {
				// The solver sets this before every start and update; controllers branch on it to
				// hold, fade in or follow the animation.
				get;
				set;
			}
			/// <summary>
			/// Per-axis inertia state passed by reference to calcDeltaRotationWithIntertia, so the
			/// eased speed carries from frame to frame; copyInertiaFrom and clearInertia move or
			/// reset it between controllers.
			/// </summary>
			private TinyTimer _RotateHorizontalSpeedChangeTimer = new TinyTimer();
			private float _RotateHorizontalSpeedStart = 0f;
			private float _RotateHorizontalCurrentSpeed = 0f;
			private bool _IsRotateHorizontalStable = true;
			private float _RotateHorizontalSign = 0f;
			private float _RotateHorizontalSpeedChangeSec = 0f;

			private TinyTimer _RotateVerticalSpeedChangeTimer = new TinyTimer();
			private float _RotateVerticalSpeedStart = 0f;
			private float _RotateVerticalCurrentSpeed = 0f;
			private bool _IsRotateVerticalStable = true;
			private float _RotateVerticalSign = 0f;
			private float _RotateVerticalSpeedChangeSec = 0f;

			/// <summary>
			/// Pitch limits used by calcVerticalLimit. update refreshes them from Param except
			/// while fading out, so an outgoing controller keeps the limits it had when its
			/// fade-out began.
			/// </summary>
			protected float XRotateLowerLimit = 0;
			protected float XRotateUpperLimit = 0;

			/// <summary>
			/// updateControlledCamera sets this when the pitch clamp moved the offset; while it is
			/// set, calcDeltaVerticalRotation ignores vertical input in both directions.
			/// </summary>
			private bool IsVerticalRotateLimited = false;
			/// <summary>
			/// 左右方向の制限による角度上限と、実際の制限角度の差分回転角度を求めるときに使用する補正用符号。
			/// </summary>
			private float HorizontalRotateLimitedSign = 0;

			/// <summary>
			/// 水平回転速度率。
			/// </summary>
			public float RotateHorizontalSpeedRate {
				// Last horizontal sensitivity, computed as newSpeed / maxSpeed by the inertia
				// step.
				get;
				private set;
			} = 0f;
			/// <summary>
			/// Accumulated manual offset in radians (pitch in x, yaw in y) that
			/// updateControlledCamera adds on top of an animated rotation; start clears it.
			/// </summary>
			protected via.vec3 ControlledCameraAngleOffset = via.vec3.Zero;

			/// <summary>
			/// Transition中に次のアニメーションに行ってはいけないと言われた時に True になる flag です。
			/// </summary>
			public bool isForceContinueTransitionState {
				// The solver's isTransitionEndOnNextUpdate checks this to keep a transition open;
				// only InterpRotation2FullAnim sets it.
				get;
				protected set;
			}

			/// <summary>
			/// None when idle or stopped, Fadein while the solver blends toward this controller,
			/// Peek once it alone drives the camera, Fadeout while it is being replaced.
			/// </summary>
			public enum TransitionState {
				None,
				Fadein,
				Peek,
				Fadeout,
			}

			/// <summary>
			/// パラメータをセットする。
			/// </summary>
			public void setParam(CameraControllerParam param) {
				// Must run before start or update, since both read Param; createCameraControllers
				// does this for every controller.
				Param = param;
			}

			/// <summary>
			/// カメラが見えるようになる時に呼ばれます.
			/// </summary>
			public virtual void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				// Subclasses call this first and may then restore the offset or inertia from prev,
				// so anything reset here has to be copied back after the base call.
				ControlledCameraAngleOffset = via.vec3.Zero;
				IsVerticalRotateLimited = false;
				HorizontalRotateLimitedSign = 0f;
			}

			/// <summary>
			/// 更新。
			/// </summary>
			public virtual void update() {
				// Overrides call base.update first, so calcVerticalLimit sees this frame's limits.
				if(state != TransitionState.Fadeout) {
					XRotateLowerLimit = Param.CurrentXRotateLowerLimit;
					XRotateUpperLimit = Param.CurrentXRotateUpperLimit;
				}
			}

			/// <summary>
			/// カメラが見えなくなる時に呼ばれます.
			/// </summary>
			public virtual void end() {
			}

			/// <summary>
			/// 現在のカメラの回転にリセットします。
			/// </summary>
			public void resetRotation() {
				// Reads Param.CameraRotation, so PlayerCamera.resetRotation writes that field
				// before it resets the solver.
				rotation = Param.CameraRotation;
			}

			/// <summary>
			/// 上半身のトランスフォーム使用率を取得する.
			/// </summary>
			public abstract float calcUpperBodyTransformRate(float oldRate);
			
			/// <summary>
			/// Carries the eased turning speed across a controller switch so a turn in progress
			/// doesn't stop dead. prev is the solver's previous controller, which is never null
			/// because the solver sets one in its constructor.
			/// </summary>
			protected void copyInertiaFrom(CameraController prev) {
				_RotateHorizontalSpeedChangeTimer.copyFrom(prev._RotateHorizontalSpeedChangeTimer);
				_RotateHorizontalSpeedStart = prev._RotateHorizontalSpeedStart;
				_RotateHorizontalCurrentSpeed = prev._RotateHorizontalCurrentSpeed;
				_IsRotateHorizontalStable = prev._IsRotateHorizontalStable;
				_RotateHorizontalSign = prev._RotateHorizontalSign;
				_RotateHorizontalSpeedChangeSec = prev._RotateHorizontalSpeedChangeSec;

				_RotateVerticalSpeedChangeTimer.copyFrom(prev._RotateVerticalSpeedChangeTimer);
				_RotateVerticalSpeedStart = prev._RotateVerticalSpeedStart;
				_RotateVerticalCurrentSpeed = prev._RotateVerticalCurrentSpeed;
				_IsRotateVerticalStable = prev._IsRotateVerticalStable;
				_RotateVerticalSign = prev._RotateVerticalSign;
				_RotateVerticalSpeedChangeSec = prev._RotateVerticalSpeedChangeSec;
			}

			/// <summary>
			/// Makes the next turn start from rest; HalfAnimation uses it so input during an
			/// animation begins at zero speed.
			/// </summary>
			protected void clearInertia() {
				_RotateHorizontalSpeedChangeTimer.reset();
				_RotateHorizontalSpeedStart = 0f;
				_RotateHorizontalCurrentSpeed = 0f;
				_IsRotateHorizontalStable = true;
				_RotateHorizontalSign = 0f;
				_RotateHorizontalSpeedChangeSec = 0f;

				_RotateVerticalSpeedChangeTimer.reset();
				_RotateVerticalSpeedStart = 0f;
				_RotateVerticalCurrentSpeed = 0f;
				_IsRotateVerticalStable = true;
				_RotateVerticalSign = 0f;
				_RotateVerticalSpeedChangeSec = 0f;
			}

			/// <summary>
			/// Return2MaxOperatable uses this when it follows a half-animation controller, so the
			/// manual offset built up there keeps applying.
			/// </summary>
			protected void copyControlledCameraAngleOffsetFrom(CameraController src) {
				ControlledCameraAngleOffset = src.ControlledCameraAngleOffset;
			}

			/// <summary>
			/// 左右の回転量を返す関数
			/// </summary>
			/// <returns>回転が無いなら0を返す</returns>
			protected float calcDeltaHorizontalRotation() {
				// Returns the degrees to turn this frame, and callers subtract it from the yaw;
				// the stick sign is used as read, while the outer class's own version negates it
				// and adds.
				if(Param.IsCameraNoneOperatable) {
					return 0f;
				}
				// stickValue gives the signed amount on this axis and stickForce the overall
				// deflection that alternativeEvaluate shapes; their product is the signed
				// sensitivity that sets the target speed.
				float stickValue = Param.Commander.getStickValue(Command.CommonID.CameraDirectionLeftRight);
				float stickForce = Param.Commander.getStickForce(Command.CommonID.CameraDirection);
				float sensitivity = stickValue * alternativeEvaluate(via.math.abs(stickForce));
				// DevNote: 左右の角度制限をしているときに入力値が角度制限と反対側の向きへの入力ならば汲み取らない
				if(HorizontalRotateLimitedSign * sensitivity > 0f) {
					// Zeroing sensitivity only sets the target speed to 0; the inertia step still
					// eases the speed down over the change time.
					sensitivity = 0f;
				}
				float maxSpeed = Param.HorizontalRotationSpeed * Param.RotationSpeedRate;
				float speedRate = 0f;
				float result = calcDeltaRotationWithIntertia(stickValue, stickForce, sensitivity, maxSpeed, Param.RotateSpeedChangeSec, ref speedRate, ref _RotateHorizontalCurrentSpeed, ref _RotateHorizontalSign, ref _RotateHorizontalSpeedStart, ref _RotateHorizontalSpeedChangeSec, _RotateHorizontalSpeedChangeTimer, ref _IsRotateHorizontalStable);
				RotateHorizontalSpeedRate = speedRate;

				// In stereo VR the step is scaled by VrSettings.VrCameraSpeedRate, provided that
				// settings object exists.
				if(app.vr.VrManager.IsStereoModeWithInstanceCheck && SingletonBehavior<app.vr.VrSettings>.Instance != null) {
					result *= SingletonBehavior<app.vr.VrSettings>.Instance.VrCameraSpeedRate;
				}

				return result;
			}

			/// <summary>
			/// 上下の回転量を返す関数
			/// </summary>
			/// <returns>回転が無いなら0を返す</returns>
			protected float calcDeltaVerticalRotation() {
				// Same as the horizontal version, except that the block on input is complete while
				// IsVerticalRotateLimited is set and there is no VR scaling.
				if(Param.IsCameraNoneOperatable) {
					return 0f;
				}
				float stickValue = Param.Commander.getStickValue(Command.CommonID.CameraDirectionUpDown);
				float stickForce = Param.Commander.getStickForce(Command.CommonID.CameraDirection);
				float sensitivity = stickValue * alternativeEvaluate(via.math.abs(stickForce));
				// DevNote: 上下の角度制限をしているときに入力値が角度制限と反対側の向きへの入力ならば汲み取らない
				if(IsVerticalRotateLimited) {
					sensitivity = 0f;
				}
				float maxSpeed = Param.VerticalRotationSpeed * Param.RotationSpeedRate;
				float speedRate = 0f;
				return calcDeltaRotationWithIntertia(stickValue, stickForce, sensitivity, maxSpeed, Param.RotateSpeedChangeSec, ref speedRate, ref _RotateVerticalCurrentSpeed, ref _RotateVerticalSign, ref _RotateVerticalSpeedStart, ref _RotateVerticalSpeedChangeSec, _RotateVerticalSpeedChangeTimer, ref _IsRotateVerticalStable);
			}

			/// <summary>
			/// 回転変位量を算出
			/// </summary>
			protected static float calcDeltaRotationWithIntertia(float stickValue, float stickForce, float sensitivity, float maxSpeed, float rotateSpeedChangeSec,
				ref float currentSpeedRate, ref float currentSpeed,	ref float currentSign, ref float speedStart, ref float oldSpeedChangeSec, TinyTimer rotateSpeedChangeTimer, ref bool isStable) {
				// Eases the rotation speed toward sensitivity × maxSpeed and returns this frame's
				// rotation in degrees (speed × ElapsedSecond). The caller owns the speed, sign,
				// start speed, change time, timer and stable flag and passes them by reference, so
				// each axis keeps its own history. This value is the tolerance in degrees per
				// second within which the speed counts as at its target.
				float stableValue = 0.1f;

				//入力値
				float newSpeed = sensitivity * maxSpeed;
				// The reported rate equals sensitivity: 0.5 for a half-speed target.
				currentSpeedRate = newSpeed / maxSpeed;

				//回転速度変更パターン
				//①現在の回転速度が0で、回転速度変更時間に変更がなく、スティック入力を停止した
				//②現在の回転速度が0で回転速度変更時間に変更があり、スティックの向きを変化させた
				//③更新で初めて回転したと判定された場合（変更前に停止してたかどうか）
				float speedChangeSecTo = rotateSpeedChangeSec;
				// diff is this frame's gap to the target; it is stored as currentSign so the next
				// frame can tell whether the needed change has reversed.
				float diff = newSpeed - currentSpeed;
				bool isSpeedStart = false;
				// 角度変更がないときの処理
				if (isStable) {
					// A settled speed starts a new ease as soon as the target moves more than 0.1
					// away.
					if (!MathEx.approximate(currentSpeed, newSpeed, stableValue)) {
						isStable = false;
						isSpeedStart = true;
					}
				}
				else if (MathEx.approximate(currentSpeed, newSpeed, stableValue)) {
					// While easing, getting within 0.1 of the target settles the speed, which then
					// stays where it is until the target moves again.
					isStable = true;
				}
				else if (speedChangeSecTo != oldSpeedChangeSec) {
					// A new change time from the options, or a reversal (diff of opposite sign or
					// zero), restarts the ease from the current speed; otherwise the ease
					// continues.
					isSpeedStart = true;
				}
				else if (currentSign * diff <= 0) {
					// 入力方向が前回と変わる
					isSpeedStart = true;
				}
				else {
					// The timer advances only on frames that continue an ease; on a restart frame
					// it has just been set and is not advanced.
					rotateSpeedChangeTimer.update();
				}
				if (isSpeedStart) {
					// Each ease starts from the speed reached so far, so a reversal mid-turn
					// blends instead of jumping.
					speedStart = currentSpeed;
					oldSpeedChangeSec = speedChangeSecTo;
					rotateSpeedChangeTimer.set(speedChangeSecTo, false, TinyTimer.Mode.None);
				}

				//出力値
				float result = currentSpeed;

				//回転速度変更時間が設定されていて、角度が変化する場合
				if (isStable == false) {
					// deltaSpeed is the whole change still to make from the start speed: going
					// from -100 to +100 it is 200.
					float deltaSpeed = newSpeed - speedStart;
					float abs = via.math.abs(deltaSpeed);
					float speedRate = 1.0f;
					// With a change time of 0 or less, speedRate stays 1 and angle stays π, so the
					// result is abs/2·(1 − cos π) = abs and the speed jumps straight to the
					// target.
					if (oldSpeedChangeSec > 0) {
						speedRate = rotateSpeedChangeTimer.timerSec / oldSpeedChangeSec;
					}
					float angle = (float)System.Math.PI;
					if (oldSpeedChangeSec > 0) {
						angle = maxSpeed * 2 / abs * speedRate * (float)System.Math.PI;
					}
					angle = via.math.clamp(angle, 0f, (float)System.Math.PI);
					// abs / 2 * (1 - cos angle) rises from 0 to abs as angle goes from 0 to π. Because
					// angle is scaled by maxSpeed * 2 / abs, a change across the full range (abs = 2
					// * maxSpeed, one direction to the other) takes the whole change time and
					// smaller changes finish sooner. Example: maxSpeed 100, going from 0 to 100
					// with a change time of 0.4 s gives angle = 2π * elapsed / 0.4, so the speed is
					// 50 at 0.1 s and reaches 100 at 0.2 s.
					result = -abs / 2 * via.math.cos(angle) + abs / 2;
					// The eased amount is applied in the direction of the change: starting at 40
					// with target 0, the speed is 40 − result.
					if (deltaSpeed > 0) {
						result = speedStart + result;
					}
					else {
						result = speedStart - result;
					}
				}
				else if (via.math.abs(result) <= stableValue) {
					// 角度変化が無いときの判定は今の角度で止まっているため
					// とまってる速度は0になる
					result = 0;
				}
				// State is stored for the next frame, and the return value is degrees for this
				// frame: 90 deg/s at 1/60 s gives 1.5.
				currentSpeed = result;
				currentSign = diff;
				return result * via.Application.ElapsedSecond;
			}

			/// <summary>
			/// Up・Downの回転制限角度を適用した角度を取得する。
			/// </summary>
			protected float calcVerticalLimit(float verticalRotation) {
				// Works in degrees on an angle wrapped into 0–360, where the pitch limits appear
				// negated. With lower -66 and upper 75 the bounds are 66 and 285, so pitches 0–66
				// and 285–360 pass, 100 becomes 66 and 200 becomes 285. The result stays in 0–360,
				// so callers get 285 rather than -75, which is the same rotation.
				float curLimitLower = XRotateLowerLimit;
				float curLimitUpper = XRotateUpperLimit;
				float lowerBound = MathEx.repeat(-curLimitLower, 360f);
				float upperBound = MathEx.repeat(-curLimitUpper, 360f);
				verticalRotation = MathEx.repeat(verticalRotation, 360f);

				// Crossed limits (upper below lower) pin every angle to the lower bound.
				if (curLimitUpper < curLimitLower) {
					verticalRotation = lowerBound;
				}
				else if (curLimitLower < 0f) {
					// Lower limit below zero: its bound lies in 0–180, and any angle between that
					// bound and 180 is pulled back to it.
					if (lowerBound < verticalRotation && verticalRotation < 180f) {
						verticalRotation = lowerBound;
					}
					else if (curLimitUpper < 0f) {
						// Both limits negative: the allowed band is upperBound..lowerBound inside
						// 0–180, so angles below upperBound or in the 180–360 half go to
						// upperBound. Example: limits -66 and -10 allow 10–66.
						if ((0f <= verticalRotation && verticalRotation < upperBound) ||
							(180f <= verticalRotation && verticalRotation <= 360f)) {
							verticalRotation = upperBound;
						}
					}
					else {
						// Upper limit of zero or more: its bound lies in 180–360, and angles from
						// 180 up to it are pulled to it.
						if (180f <= verticalRotation && verticalRotation < upperBound) {
							verticalRotation = upperBound;
						}
					}
				}
				else {
					// Lower limit of zero or more: its bound is in 180–360, so the whole 0–180
					// half and the angles above the bound go to it. Example: lower 10 and upper 75
					// give bounds 350 and 285 and an allowed band of 285–350.
					if ((0f <= verticalRotation && verticalRotation < 180f) ||
						(lowerBound < verticalRotation && verticalRotation <= 360f)) {
						verticalRotation = lowerBound;
					}
					else if (curLimitUpper < 0f) {
						if ((0f <= verticalRotation && verticalRotation < upperBound) ||
							(180f <= verticalRotation && verticalRotation <= 360f)) {
							verticalRotation = upperBound;
						}
					}
					else {
						if (180f <= verticalRotation && verticalRotation < upperBound) {
							verticalRotation = upperBound;
						}
					}
				}

				return verticalRotation;
			}

			/// <summary>
			/// スティック入力の補正
			/// </summary>
			protected float alternativeEvaluate(float value) {
				// Maps stick deflection 0..1 onto a curve with a dead zone and a steep last
				// stretch: below 0.05 gives 0, 0.05–0.9 rises linearly to 0.45, 0.9–0.95 rises to
				// 1, and above that the value is 1. Examples: 0.475 gives 0.225 and 0.925 gives
				// 0.725.
				if (value < 0.05f) {
					return 0.0f;
				}

				if (value < 0.9f) {
					float ratio = (value - 0.05f) / 0.85f;
					return via.math.lerp(0f, 0.45f, ratio);
				}

				if (value < 0.95f) {
					float ratio = (value - 0.9f) / 0.05f;
					return via.math.lerp(0.45f, 1f, ratio);
				}

				return 1f;
			}

			protected via.vec3 updateOperatedCameraPos(via.mat4 rootMat, via.Quaternion currentRot, via.mat4 invParentWorldMat) {
				// Builds the camera position for rotation currentRot from the posture chain in
				// rootMat's space, then converts it with invParentWorldMat. Callers pass the
				// inverse of (parent world × inverse root world), which takes root-space points
				// into the head joint's space.
				via.vec3 cameraOffset = Param.CurrentPostureParam.CameraOffset;
				via.vec3 neckOffset = Param.CurrentPostureParam.NeckOffset;
				via.vec3 chestOffset = Param.CurrentPostureParam.ChestOffset;
				via.vec3 stomachOffset = Param.CurrentPostureParam.StomachOffset;
				via.vec3 waistOffset = Param.CurrentPostureParam.WaistOffset;

				// 下方向からの角度を取得する。
				via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(currentRot));
				via.mat4 invPlayerWMat = via.matrix.inverse(rootMat);
				eulerAngle += via.matrix.eulerAngleZXY(invPlayerWMat);

				// Full bend: each link turns by the running sum of the shares below it. Example:
				// pitch 30 with rates 0.2 for waist, stomach and chest and 0.5 for neck turns the
				// four links by 6, 12, 18 and 33 degrees.
				if (Param.IsBendSpine) {
					float normalizedDegree = MathEx.normalizeDeg(via.math.rad2deg(eulerAngle.x));

					float waistRatio = normalizedDegree * Param.CurrentPostureParam.WaistRotationRate;
					float stomachRatio = normalizedDegree * Param.CurrentPostureParam.StomachRotationRate;
					float chestRatio = normalizedDegree * Param.CurrentPostureParam.ChestRotationRate;
					float neckRatio = normalizedDegree * Param.CurrentPostureParam.NeckRotationRate;

					//角度を適用
					via.vec3 cameraPos = waistOffset;

					via.Quaternion rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(waistRatio));
					cameraPos += MathEx.multiplyNormal(rotAngle, stomachOffset - waistOffset);

					rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(stomachRatio)) * rotAngle;
					cameraPos += MathEx.multiplyNormal(rotAngle, chestOffset - stomachOffset);

					rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(chestRatio)) * rotAngle;
					cameraPos += MathEx.multiplyNormal(rotAngle, neckOffset - chestOffset);

					rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(neckRatio)) * rotAngle;
					cameraPos += MathEx.multiplyNormal(rotAngle, cameraOffset - neckOffset);

					cameraOffset = cameraPos;

					// Yaw is applied after the bend and turns the whole chain about the root's Y
					// axis.
					cameraOffset = via.vector.transformCoord(cameraOffset, via.matrix.makeRotateAxis(via.vec3.AxisY, eulerAngle.y));
				}
				else {
					// Neck-only bend: the camera point turns about the neck point by pitch ×
					// NeckRotationRate, so a pitch of -20 at 0.5 turns it by -10 degrees about X.
					float normalizedDegree = MathEx.normalizeDeg(via.math.rad2deg(eulerAngle.x));
					normalizedDegree *= Param.CurrentPostureParam.NeckRotationRate;

					cameraOffset = neckOffset + via.vector.transformCoord(
						cameraOffset - neckOffset,
						via.matrix.makeRotateAxis(via.vec3.AxisX, via.math.deg2rad(normalizedDegree))
						);

					cameraOffset = via.vector.transformCoord(cameraOffset, via.matrix.makeRotateAxis(via.vec3.AxisY, eulerAngle.y));
				}

				return via.vector.transformCoord(cameraOffset, invParentWorldMat);
			}

			/// <summary>
			/// 操作時のカメラ回転を更新します。
			/// </summary>
			protected void updateControlledCamera(bool isOperatable) {
				// Adds manual input on top of the rotation a subclass set earlier this frame,
				// which for the half-animation controllers is the animated one. The offset
				// accumulates across frames, yaw is clamped to ±_ControlledAngleLRLimit and pitch
				// goes through calcVerticalLimit, so the player can look away from the animation
				// only within those limits.
				via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(rotation));

				// 左右回転
				if (isOperatable) {
					float deltaHorizontal = calcDeltaHorizontalRotation();
					ControlledCameraAngleOffset.y -= via.math.deg2rad(deltaHorizontal);
					float preHorizontal = ControlledCameraAngleOffset.y;
					// The difference before and after the clamp shows how much input the limit
					// absorbed; above 0.001 radians it is kept as the sign that blocks further
					// input of that sign.
					ControlledCameraAngleOffset.y = via.math.clamp(ControlledCameraAngleOffset.y, via.math.deg2rad(-Param._ControlledAngleLRLimit), via.math.deg2rad(Param._ControlledAngleLRLimit));
					float limitedHorizontal = MathEx.normalizeRad(preHorizontal - ControlledCameraAngleOffset.y);
					if (via.math.abs(limitedHorizontal) > 0.001f) {
						HorizontalRotateLimitedSign = limitedHorizontal;
					}
					else {
						HorizontalRotateLimitedSign = 0;
					}
				}

				// 上下回転
				if (isOperatable) {
					float deltaVertical = calcDeltaVerticalRotation();
					ControlledCameraAngleOffset.x -= via.math.deg2rad(deltaVertical);
					float preVertical = ControlledCameraAngleOffset.x;
					// The pitch offset is limited by itself, not the final pitch, so the limits
					// bound the deviation from the animation.
					ControlledCameraAngleOffset.x = via.math.deg2rad(calcVerticalLimit(via.math.rad2deg(ControlledCameraAngleOffset.x)));
					float limitedVertical = MathEx.normalizeRad(preVertical - ControlledCameraAngleOffset.x);
					if (via.math.abs(limitedVertical) > 0.001f) {
						IsVerticalRotateLimited = true;
					}
					else {
						IsVerticalRotateLimited = false;
					}
				}

				eulerAngle += ControlledCameraAngleOffset;

				rotation = via.quaternion.makeRotationRollPitchYaw(eulerAngle);
			}
		}

		/// <summary>
		/// アニメーション操作有りのカメラ制御のベースクラス。
		/// </summary>
		private class AnimationBase : CameraController {
			/// <summary>
			/// 補間終了座標。
			/// </summary>
			private via.vec3 LerpEndLocalPosition;
			/// <summary>
			/// 補間終了方向。
			/// </summary>
			private via.Quaternion LerpEndRotation;
			/// <summary>
			/// 旧アニメーションのローカル座標。
			/// </summary>
			private via.vec3 OldAnimLocalPosition;
			/// <summary>
			/// 旧アニメーションの方向。
			/// </summary>
			private via.Quaternion OldAnimRotation;
			/// <summary>
			/// 補間終了方向。
			/// </summary>
			protected via.Quaternion lerpEndRotation {
				get { return LerpEndRotation; }
			}

			/// <summary>
			/// ステートに入った際に呼ばれる。
			/// </summary>
			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);

				// Looks ahead by the transition time at 60 frames per second (0.5 s is 30 frames)
				// to find where the camera joint will be when the fade-in ends; the local position
				// and world rotation sampled there become the fade-in target.
				float currentFrame = Param.MotManager.getMotionFrame(0);
				Param.MotManager.updateMotionForReference(0, (sec * 60f) + currentFrame);
				via.Quaternion lerpRot;
				Param.MotManager.getLocalPosRotForReference(PlayerJoint.Hash.Cam, out LerpEndLocalPosition, out lerpRot);
				via.vec3 lerpPos;
				Param.MotManager.getWorldPosRotForReference(PlayerJoint.Hash.Cam, out lerpPos, out LerpEndRotation);
			}

			/// <summary>
			/// 上半身のトランスフォーム使用率を取得する.
			/// </summary>
			public override float calcUpperBodyTransformRate(float oldRate) {
				// Lowers the previous upper-body rate toward 0 as this controller fades in: 1 at
				// weight 0.25 gives 0.75.
				return oldRate * (1f - weight);
			}

			/// <summary>
			/// アニメーションがカメラの制御をとっている時
			/// </summary>
			protected void updateFullControlledByAnimation() {
				// Fade-in holds the predicted end position and slerps rotation by weight, from the
				// predicted end rotation combined with the player's rotation to the live joint
				// rotation. Peek follows the joint. Fadeout and None repeat the last stored pose,
				// so an outgoing controller stays frozen while it is blended away.
				if(state == TransitionState.Fadein) {
					localPosition = LerpEndLocalPosition;
					via.Quaternion cameraRotation = via.Quaternion.Identity;
					cameraRotation = LerpEndRotation * Param.Trans.Rotation;
					rotation = via.quaternion.slerp(cameraRotation, Param.CameraJoint.Rotation, weight);
				}
				else if(state == TransitionState.Peek) {
					localPosition = Param.CameraJoint.LocalPosition;
					rotation = Param.CameraJoint.Rotation;
				}
				else {
					localPosition = OldAnimLocalPosition;
					rotation = OldAnimRotation;
				}

				// Stored every frame, so the frozen pose is the one from the last frame before
				// fade-out.
				OldAnimLocalPosition = localPosition;
				OldAnimRotation = rotation;
			}
		}

		/// <summary>
		/// 最大の操作性をとっているカメラのコントローラー。
		/// </summary>
		private class MaximumOperatable : CameraController {
			/// <summary>
			/// 操作可能具合。
			/// </summary>
			public float operatableWeight {
				// Ratio of TransitionTimer, which is only set when the controller starts while
				// waiting for operation.
				get {
					return TransitionTimer.timerRatio;
				}
			}
			/// <summary>
			/// 開始時のローカル座標。
			/// </summary>
			via.vec3 StartLocalPosOnRoot = via.vec3.Zero;
			/// <summary>
			/// トランジションタイマー。
			/// </summary>
			private TinyTimer TransitionTimer = new TinyTimer();
			/// <summary>
			/// Inverse of the head-to-root matrix, recomputed each update and used to put
			/// root-space points back into head space.
			/// </summary>
			via.mat4 InvParentWorldMat;
			/// <summary>
			/// Edge flags for VR snap turning: true while the turn input is held past the
			/// threshold, so a held input turns once. They start true, so input already held at the
			/// start doesn't turn until it is released.
			/// </summary>
			private bool VrStickLeftDown = true;
			private bool VrStickRightDown = true;
			private bool IsAimAssistEnd = false;
			/// <summary>
			/// Compared with the per-frame rotation delta from calcDeltaHorizontalRotation, not
			/// with the raw stick value.
			/// </summary>
			private readonly float VR_StickThreshold = 0.2f;
			private readonly static float VR_StickAngle1 = via.math.deg2rad(15f);
			private readonly static float VR_StickAngle2 = via.math.deg2rad(20f);
			private readonly static float VR_StickAngle3 = via.math.deg2rad(25f);
			private readonly static float VR_StickAngle4 = via.math.deg2rad(30f);
			/// <summary>
			/// Accumulated analogue turning in radians for digital VR mode; each time it passes the
			/// step size it becomes one snap step.
			/// </summary>
			float StickAngleTmp = 0;

			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);

				// Starts from the final camera rotation with inherited inertia, so regaining
				// control continues the current view and turning speed.
				rotation = Param.CameraRotation;

				copyInertiaFrom(prev);

				TransitionTimer.clear();
				// When waiting for operation, the start position is kept in root space so the
				// camera stays fixed relative to the player's body; the timer then runs for the
				// transition time.
				if(Param.IsWaitingForOperation) {
					via.mat4 parentWorldMatrix = Param.CameraParentWorldMatrix * MathEx.inverse(Param.Trans.WorldMatrix);
					StartLocalPosOnRoot = via.vector.transformCoord(startLocalPos, parentWorldMatrix);
					TransitionTimer.set(sec, false, TinyTimer.Mode.Up);
				}
			}

			public override void update() {
				base.update();

				via.mat4 parentWorldMatrix = Param.CameraParentWorldMatrix * MathEx.inverse(Param.Trans.WorldMatrix);
				InvParentWorldMat = MathEx.inverse(parentWorldMatrix);

				// While waiting, only the rotation responds and the position stays pinned to the
				// stored start point.
				if(Param.IsWaitingForOperation) {
					updateOperatedCameraAngle();
					localPosition = via.vector.transformCoord(StartLocalPosOnRoot, InvParentWorldMat);
					return;
				}

				// Once the start timer finishes it is cleared, which ends the position blend
				// below.
				if(TransitionTimer.isSet) {
					if(TransitionTimer.checkUpdate(false)) {
						TransitionTimer.clear();
					}
				}

				// The order matters: stick rotation first, then aim assist on top of it, then the
				// position derived from the final rotation.
				updateOperatedCameraAngle();
				updateOperatedCameraAimAssist();
				via.vec3 nextPos = updateOperatedCameraPos(Param.Trans.WorldMatrix, rotation, InvParentWorldMat);

				if(TransitionTimer.isSet) {
					via.vec3 startPos = via.vector.transformCoord(StartLocalPosOnRoot, InvParentWorldMat);
					localPosition = via.vector.lerp(startPos, nextPos, TransitionTimer.timerRatio);
				}
				else {
					localPosition = nextPos;
				}
			}

			/// <summary>
			/// 上半身のトランスフォーム使用率を取得する.
			/// </summary>
			public override float calcUpperBodyTransformRate(float oldRate) {
				// Raises the previous rate toward 1: old 0.2 at weight 0.5 and operatable 1 gives
				// 0.6.
				return ((1f - oldRate) * weight * operatableWeight) + oldRate;
			}

			/// <summary>
			/// 操作時のカメラ回転を更新します.
			/// </summary>
			private void updateOperatedCameraAngle() {
				// Stereo VR without ForceVrMode uses the VR snap or analogue turning instead.
				if (app.vr.VrManager.IsStereoModeWithInstanceCheck && !SingletonBehavior<app.vr.VrManager>.Instance.ForceVrMode) {
					updateVrModeCameraAngle();
					return;
				}

				via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(rotation));

				// 左右回転
				float deltaHorizontal = calcDeltaHorizontalRotation();
				// Stick deltas are subtracted here; the outer class negates the stick and adds
				// instead.
				eulerAngle.y -= via.math.deg2rad(deltaHorizontal);

				// 上下回転
				float deltaVertical = calcDeltaVerticalRotation();
				eulerAngle.x -= via.math.deg2rad(deltaVertical);
				// The one-off additions from addHorizontalRotation and addVerticalRotation come
				// after the pitch limit, so an addition past it is only clamped on the next frame.
				eulerAngle.x = via.math.deg2rad(calcVerticalLimit(via.math.rad2deg(eulerAngle.x)));

				eulerAngle.y += via.math.deg2rad(Param.AdditionalRotation.y);
				eulerAngle.x += via.math.deg2rad(Param.AdditionalRotation.x);

				// Z軸の回転量を0にして、badな状態にならないようにする
				eulerAngle.z = 0f;
				// Roll holds only the low-ceiling roll from AdditionalRotation.z.
				eulerAngle.z += via.math.deg2rad(Param.AdditionalRotation.z);

				rotation = via.quaternion.makeRotationRollPitchYaw(eulerAngle);
			}

			private void updateOperatedCameraAimAssist() {
				// Turning the assist off clears the end flag, so the next aim can pull again.
				if(!Param.IsAimAssistEnabled) {
					IsAimAssistEnd = false;
					return;
				}

				float rate = Param.AimAssistRate;
				if(IsAimAssistEnd) {
					return;
				}

				// Once the rate reaches 1 the pull for this aim is done, and the camera stays free
				// until the assist turns off. The rate follows the aim FOV ramp, so the pull lasts
				// only while the view zooms in.
				IsAimAssistEnd = MathEx.approximate(rate, 1, 0.0001f);
				var eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(rotation));

				// The marker is brought into the player's local space, its yaw taken from the XZ
				// plane, and the point turned back by that yaw so only pitch remains for
				// calcAngleX.
				via.vec3 boneMarkerLocalPos = MathEx.multiply(MathEx.inverseFast(Param.Trans.WorldMatrix), Param.TargetMarkerPosition);

				float boneMarkerLocalAngleY = MathEx.xzAngleRad(boneMarkerLocalPos);
				boneMarkerLocalPos = MathEx.multiplyNormal(via.quaternion.makeRotationAxis(via.vec3.AxisY, -boneMarkerLocalAngleY), boneMarkerLocalPos);

				float boneMarkerLocalAngleX = calcAngleX(boneMarkerLocalPos, eulerAngle.x);
				// The solved yaw and pitch are combined with the player's rotation and read back
				// as Euler angles, then the pitch is limited like manual input.
				var boneMarkerLocalRot = via.quaternion.makeRotationRollPitchYaw(boneMarkerLocalAngleX, boneMarkerLocalAngleY, 0f) * Param.Trans.Rotation;
				var boneMarkerLocalEulerAngle = via.quaternion.eulerAngle(boneMarkerLocalRot, via.math.RotationOrder.ZXY);

				boneMarkerLocalEulerAngle.x = MathEx.normalizeRad(via.math.deg2rad(calcVerticalLimit(via.math.rad2deg(boneMarkerLocalEulerAngle.x))));

				// Pitch and yaw are lerped from the current angles toward the target by rate, and
				// roll is kept.
				rotation = via.quaternion.makeRotationRollPitchYaw(
					via.math.lerp(eulerAngle.x, boneMarkerLocalEulerAngle.x, rate)
					, via.math.lerp(eulerAngle.y, boneMarkerLocalEulerAngle.y, rate)
					, eulerAngle.z
				);
			}

			/// <summary>
			/// 回転角を算出
			/// </summary>
			private float calcAngleX(via.vec3 targetPos, float theta) {
				// const 変数
				via.vec3 waistOffset = Param.CurrentPostureParam.WaistOffset;
				// Runs three Newton steps from the current pitch theta to find the pitch at which
				// the camera, placed on the spine bent by that pitch, faces targetPos. posY is
				// built from z components and posZ from y ones; f = tZ·cos θ + tY·sin θ is the
				// term driven to zero, and df is its derivative, including how the camera point
				// moves with θ.
				via.vec3 stomachOffset = Param.CurrentPostureParam.StomachOffset;
				via.vec3 chestOffset = Param.CurrentPostureParam.ChestOffset;
				via.vec3 neckOffset = Param.CurrentPostureParam.NeckOffset;
				via.vec3 cameraOffset = Param.CurrentPostureParam.CameraOffset;

				via.vec3 v1 = stomachOffset - waistOffset;
				via.vec3 v2 = chestOffset   - stomachOffset;
				via.vec3 v3 = neckOffset    - chestOffset;
				via.vec3 v4 = cameraOffset  - neckOffset;

				// Cumulative rates, because each link turns by the sum of the shares below it: the
				// defaults give 0.2, 0.4, 0.6 and 1.1.
				float r1 = Param.CurrentPostureParam.WaistRotationRate;
				float r2 = r1 + Param.CurrentPostureParam.StomachRotationRate;
				float r3 = r2 + Param.CurrentPostureParam.ChestRotationRate;
				float r4 = r3 + Param.CurrentPostureParam.NeckRotationRate;

				// The link vectors scaled by their rates are the chain-rule factors in dPosY and
				// dPosZ.
				via.vec3 tmp1 = v1 * r1;
				via.vec3 tmp2 = v2 * r2;
				via.vec3 tmp3 = v3 * r3;
				via.vec3 tmp4 = v4 * r4;

				for(int counter = 0; counter < 3; ++counter) {

					float rad0     = r1    * theta;
					float rad1     = r2    * theta;
					float rad2     = r3    * theta;
					float rad3     = r4    * theta;
	
					float sinTheta = via.math.sinf(theta);
					float cosTheta = via.math.cosf(theta);
					float sinRad0  = via.math.sinf(rad0);
					float cosRad0  = via.math.cosf(rad0);
					float sinRad1  = via.math.sinf(rad1);
					float cosRad1  = via.math.cosf(rad1);
					float sinRad2  = via.math.sinf(rad2);
					float cosRad2  = via.math.cosf(rad2);
					float sinRad3  = via.math.sinf(rad3);
					float cosRad3  = via.math.cosf(rad3);

					float posY = waistOffset.z + v1.z * cosRad0 + v1.y * sinRad0 + v2.z * cosRad1 + v2.y * sinRad1 + v3.z * cosRad2 + v3.y * sinRad2 + v4.z * cosRad3 + v4.y * sinRad3;
					float posZ = waistOffset.y - v1.z * sinRad0 + v1.y * cosRad0 - v2.z * sinRad1 + v2.y * cosRad1 - v3.z * sinRad2 + v3.y * cosRad2 - v4.z * sinRad3 + v4.y * cosRad3;

					float dPosY = -tmp1.z * sinRad0 +  tmp1.y * cosRad0 - tmp2.z * sinRad1 + tmp2.y * cosRad1 - tmp3.z * sinRad2 + tmp3.y * cosRad2 - tmp4.z * sinRad3 + tmp4.y * cosRad3;
					float dPosZ = -tmp1.z * cosRad0 -  tmp1.y * sinRad0 - tmp2.z * cosRad1 - tmp2.y * sinRad1 - tmp3.z * cosRad2 - tmp3.y * sinRad2 - tmp4.z * cosRad3 - tmp4.y * sinRad3;

					float tY = targetPos.z - posY;
					float tZ = targetPos.y - posZ;

					float f  = tZ * cosTheta + tY * sinTheta;
					float df = (tY - dPosZ) * cosTheta - (tZ + dPosY) * sinTheta;

					// Newton step; the loop always runs exactly three times.
					theta -= f / df;
				}

				return theta;
			}

			/// <summary>
			/// スティック入力による回転値を取得。
			/// </summary>
			private float getVrStickRotationValue() {
				// Reads the option through the CameraManager singleton's player camera rather than
				// Param; any other value falls back to 15 degrees.
				var option = SingletonBehavior<CameraManager>.Instance.playerCamera.getOptionParam();

				switch (option.VrRotationAngleOption) {
					case VrRotationAngleType.Angle1: return VR_StickAngle1;
					case VrRotationAngleType.Angle2: return VR_StickAngle2;
					case VrRotationAngleType.Angle3: return VR_StickAngle3;
					case VrRotationAngleType.Angle4: return VR_StickAngle4;
					default: return VR_StickAngle1;
				}
			}

			/// <summary>
			/// VRモード時のカメラ更新。
			/// </summary>
			private void updateVrModeCameraAngle() {
				// Stick turning is applied first, then head tracking adds its own yaw, both to the
				// same Euler angles.
				via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(rotation));

				// スティック操作
				updateVrModeStick(ref eulerAngle);
				// トラッキング操作
				updateVrModeTracking(ref eulerAngle);

				rotation = via.quaternion.makeRotationRollPitchYaw(eulerAngle);
			}

			private void updateVrModeStick(ref via.vec3 cameraAngle) {
				// Modes other than Analogue and Digital leave the yaw unchanged.
				switch (SingletonBehavior<app.vr.VrSettings>.Instance.StickRotationMode) {
					case vr.StickRotationMode.Analogue: updateVrModeStick_Analog(ref cameraAngle); return;
					case vr.StickRotationMode.Digital: updateVrModeStick_Degital(ref cameraAngle); return;
				}
			}

			/// <summary>
			/// Continuous yaw from the stick plus the yaw addition; pitch is not changed in VR.
			/// </summary>
			private void updateVrModeStick_Analog(ref via.vec3 cameraAngle) {
				float deltaHorizontal = calcDeltaHorizontalRotation();
				cameraAngle.y -= via.math.deg2rad(deltaHorizontal);
				cameraAngle.y += via.math.deg2rad(Param.AdditionalRotation.y);
			}

			/// <summary>
			/// Snap turning: a step fires once when the per-frame delta passes 0.2 and re-arms
			/// after it falls back. Each calcDeltaHorizontalRotation call in this method runs the
			/// inertia step again, so every call advances the eased speed.
			/// </summary>
			private void updateVrModeStick_Degital(ref via.vec3 cameraAngle) {
				// Left
				if (calcDeltaHorizontalRotation() < -VR_StickThreshold) {
					if(!VrStickLeftDown) {
						cameraAngle.y += getVrStickRotationValue();
						VrStickLeftDown = true;
						// A left snap ends the frame, so no right snap or analogue step is added
						// to it.
						return;
					}
				}
				else {
					VrStickLeftDown = false;
				}

				// Right
				if (calcDeltaHorizontalRotation() > VR_StickThreshold) {
					if(!VrStickRightDown) {
						cameraAngle.y -= getVrStickRotationValue();
						VrStickRightDown = true;
					}
				}
				else {
					VrStickRightDown = false;
				}

				// アナログ変換
				float deltaHorizontal = calcDeltaHorizontalRotation();
				// The analogue part collects small deltas and turns them into one step once the
				// total passes the step size, then starts again from 0.
				StickAngleTmp -= via.math.deg2rad(deltaHorizontal);
				StickAngleTmp += via.math.deg2rad(Param.AdditionalRotation.y);

				if(StickAngleTmp > getVrStickRotationValue()) {
					cameraAngle.y += getVrStickRotationValue();
					StickAngleTmp = 0;
				}

				if(StickAngleTmp < -getVrStickRotationValue()) {
					cameraAngle.y -= getVrStickRotationValue();
					StickAngleTmp = 0;
				}
			}

			private void updateVrModeTracking(ref via.vec3 cameraAngle) {
				switch (SingletonBehavior<app.vr.VrSettings>.Instance.TrackingRotationMode) {
					case vr.TrackingRotationMode.YAngle: updateVrModeTracking_AngleY(ref cameraAngle); break;
					case vr.TrackingRotationMode.ZAngle: updateVrModeTracking_AngleZ(ref cameraAngle); break;
				}
			}

			private void updateVrModeTracking_AngleY(ref via.vec3 cameraAngle) {
				// Needs a mounted headset with a started tracker and a valid orientation;
				// otherwise the yaw is left alone.
				if (!vr.VrServiceBase<vr.VrDeviceService>.Instance.HMD.Mounted) {
					return;
				}

				vr.HMDTracker hmdTracker = vr.VrServiceBase<vr.VrTrackerService>.Instance.HMD;
				if (!hmdTracker.Started || hmdTracker.ResultData.OrientationValidation != via.hid.VrTrackerResultData.Validation.Valid) {
					return;
				}

				var hmdOrientation = via.quaternion.eulerAngle(hmdTracker.ResultData.HeadPose.Orientation, via.math.RotationOrder.ZXY);
				var hmdOrientationDegreeY = via.math.rad2deg(hmdOrientation.y);

				// Both branches add the same term, so whenever head yaw passes the threshold in
				// either direction the yaw grows by head yaw × ShutainsSpeed × frame time.
				if (hmdOrientationDegreeY < -SingletonBehavior<app.vr.VrSettings>.Instance.ShutainsThreshold) {
					cameraAngle.y += hmdOrientationDegreeY * SingletonBehavior<app.vr.VrSettings>.Instance.ShutainsSpeed * via.Application.ElapsedSecond;
				}
				else if(hmdOrientationDegreeY > SingletonBehavior<app.vr.VrSettings>.Instance.ShutainsThreshold) {
					cameraAngle.y += hmdOrientationDegreeY * SingletonBehavior<app.vr.VrSettings>.Instance.ShutainsSpeed * via.Application.ElapsedSecond;
				}
			}

			private void updateVrModeTracking_AngleZ(ref via.vec3 cameraAngle) {
				if (!vr.VrServiceBase<vr.VrDeviceService>.Instance.HMD.Mounted) {
					return;
				}

				vr.HMDTracker hmdTracker = vr.VrServiceBase<vr.VrTrackerService>.Instance.HMD;
				if (!hmdTracker.Started || hmdTracker.ResultData.OrientationValidation != via.hid.VrTrackerResultData.Validation.Valid) {
					return;
				}

				var hmdOrientation = via.quaternion.eulerAngle(hmdTracker.ResultData.HeadPose.Orientation, via.math.RotationOrder.ZXY);
				var hmdOrientationDegreeZ = via.math.rad2deg(hmdOrientation.z);

				// Same rule driven by head roll (Z) instead of yaw, using the FlyHigh settings.
				if (hmdOrientationDegreeZ < -SingletonBehavior<app.vr.VrSettings>.Instance.FlyHighThreshold) {
					cameraAngle.y += hmdOrientationDegreeZ * SingletonBehavior<app.vr.VrSettings>.Instance.FlyHighSpeed * via.Application.ElapsedSecond;
				}
				else if(hmdOrientationDegreeZ > SingletonBehavior<app.vr.VrSettings>.Instance.FlyHighThreshold) {
					cameraAngle.y += hmdOrientationDegreeZ * SingletonBehavior<app.vr.VrSettings>.Instance.FlyHighSpeed * via.Application.ElapsedSecond;
				}
			}
		}

		/// <summary>
		/// 回転軸ポイントコントローラー。
		/// </summary>
		private class PivotRotation : AnimationBase {
			/// <summary>
			/// Accumulated extra yaw and pitch in degrees around the pivot, reset on start and
			/// clamped to the pivot limits.
			/// </summary>
			private float _AddPivotRotationLR = 0;
			private float _AddPivotRotationUD = 0;

			/// <summary>
			/// ステートに入った際に呼ばれる。
			/// </summary>
			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);
				_AddPivotRotationLR = 0f;
				_AddPivotRotationUD = 0f;
			}

			/// <summary>
			/// このステートに入った際に毎フレーム呼ばれる。
			/// </summary>
			public override void update() {
				// Animation pose first, then the pivot orbit on top of it.
				base.update();
				updateFullControlledByAnimation();
				updatePivotRotation();
			}

			/// <summary>
			/// ピボット更新。
			/// </summary>
			private void updatePivotRotation() {
				float defOfStick = Param.Commander.getStickForce(Command.CommonID.CameraDirection);
				float newSpeedLeftRight = Param.Commander.getStickValue(Command.CommonID.CameraDirectionLeftRight);
				float newSpeedUpDown = Param.Commander.getStickValue(Command.CommonID.CameraDirectionUpDown);
				// Stick value times deflection gives a signed rate; multiplied by the pivot speed
				// and frame time it becomes degrees for this frame. Example: full stick at 80
				// deg/s and 1/60 s adds 1.33 degrees.
				float maxSpeedLeftRight = newSpeedLeftRight * via.math.abs(defOfStick);
				float maxSpeedUpDown = newSpeedUpDown * via.math.abs(defOfStick);
				float limitOfLeftRight = Param._SpeedPivotRotationLR;
				float limitOfUpDown = Param._SpeedPivotRotationUD;
				float newSpeedRateLeftRight = limitOfLeftRight * maxSpeedLeftRight;
				float newSpeedRateUpDown = limitOfUpDown * maxSpeedUpDown;
				float delataOfLeftRight = newSpeedRateLeftRight * via.Application.ElapsedSecond;
				float delataOfUpDown = newSpeedRateUpDown * via.Application.ElapsedSecond;

				_AddPivotRotationLR = via.math.clamp(_AddPivotRotationLR + delataOfLeftRight, -Param._LimitPivotRotationLR, Param._LimitPivotRotationLR);
				_AddPivotRotationUD = via.math.clamp(_AddPivotRotationUD + delataOfUpDown, -Param._LimitPivotRotationUD, Param._LimitPivotRotationUD);

				// Without a pivot distance there is nothing to orbit; the accumulated angles are
				// still kept.
				if (Param._PivotDistance <= 0f) {
					return;
				}

				// During fade-in the orbit grows with weight; otherwise it applies in full.
				float addRate = weight;
				if (state != TransitionState.Fadein) {
					//アニメーション制御時は強制に最大値。
					addRate = 1f;
				}
				float rotationLR = _AddPivotRotationLR * addRate;
				float rotationUD = _AddPivotRotationUD * addRate * -1f;

				// The pivot lies _PivotDistance along the rotation's +Z, the forward direction
				// ShootRay also uses, so the camera orbits a point in front of it.
				via.vec3 worldPos = MathEx.multiply(Param.CameraParentWorldMatrix, localPosition);
				via.vec3 cameraAxisZ = MathEx.multiplyNormal(rotation, -via.vec3.AxisZ);
				via.vec3 pivotPos = worldPos;
				pivotPos += cameraAxisZ * -Param._PivotDistance;
				via.vec3 posDiff = worldPos - pivotPos;

				via.vec3 cameraAxisY = MathEx.multiplyNormal(rotation, via.vec3.AxisY);
				via.vec3 cameraAxisX = MathEx.multiplyNormal(rotation, -via.vec3.AxisX);

				// Yaw about the camera's up axis comes first, then pitch about the side axis as
				// turned by that yaw, both applied to the pivot-to-camera vector.
				via.Quaternion rotateLeftRight = via.quaternion.makeRotationAxis(cameraAxisY, via.math.deg2rad(rotationLR));
				cameraAxisX = MathEx.multiplyNormal(rotateLeftRight, cameraAxisX);

				via.Quaternion rotateUpDown = via.quaternion.makeRotationAxis(cameraAxisX, via.math.deg2rad(rotationUD));

				via.Quaternion rotateTotalSupplement = rotateUpDown * rotateLeftRight;

				via.vec3 newPosDiff = MathEx.multiplyNormal(rotateTotalSupplement, posDiff);
				worldPos = pivotPos + newPosDiff;
				localPosition = MathEx.multiply(MathEx.inverse(Param.CameraParentWorldMatrix), worldPos);

				// Re-aims the camera with the arc from the old pivot-to-camera direction to the
				// new one, so it keeps facing the pivot.
				via.vec3 newCameraLook = MathEx.normalize(newPosDiff);
				via.Quaternion newRotation = via.quaternion.makeRotationArc(cameraAxisZ, newCameraLook);
				rotation = newRotation * rotation;
			}
		}

		/// <summary>
		/// OldCameraController.ElasticRotation
		/// </summary>
		private class ElasticRotation : AnimationBase {
			/// <summary>
			/// 操作時のオフセット角度。
			/// </summary>
			private via.vec3 AngleOffset = via.vec3.Zero;
			private TinyTimer RotateSpeedChangeTimer = new TinyTimer();
			private bool IsRotateStable = true;
			private float AngleDistance = 0f;
			private float RotateCurrentSpeed = 0f;
			private float RotateSign = 0f;
			private float RotateSpeedStart = 0f;
			private float RotateSpeedChangeSec = 0f;
			private TinyTimer _RotateHorizontalSpeedChangeTimer = new TinyTimer();
			private float _RotateHorizontalSpeedStart = 0f;
			private float _RotateHorizontalCurrentSpeed = 0f;
			private bool _IsRotateHorizontalStable = true;
			private float _RotateHorizontalSign = 0f;
			private float _RotateHorizontalSpeedChangeSec = 0f;

			private TinyTimer _RotateVerticalSpeedChangeTimer = new TinyTimer();
			private float _RotateVerticalSpeedStart = 0f;
			private float _RotateVerticalCurrentSpeed = 0f;
			private bool _IsRotateVerticalStable = true;
			private float _RotateVerticalSign = 0f;
			private float _RotateVerticalSpeedChangeSec = 0f;
			private float OldHorizontalValue = 0;
			private float OldVerticalValue = 0;
			private TinyTimer[] ElasticDecreaseTimer = new TinyTimer[2] { new TinyTimer(), new TinyTimer() };

			/// <summary>
			/// ステートに入った際に呼ばれる。
			/// </summary>
			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);

				// Resets the smoothed stick values, so a new elastic phase starts centred on the
				// animation.
				AngleOffset = via.vec3.Zero;

				AngleDistance = 0f;

				RotateCurrentSpeed = 0f;
				RotateSign = 0f;
				RotateSpeedStart = 0f;
				RotateSpeedChangeSec = 0f;
				RotateSpeedChangeTimer.clear();
				IsRotateStable = true;

				OldHorizontalValue = 0f;
				OldVerticalValue = 0f;
			}
			
			/// <summary>
			/// このステートに入った際に毎フレーム呼ばれる。
			/// </summary>
			public override void update() {
				// Animation pose first, then the stick-driven offset on top.
				base.update();
				updateFullControlledByAnimation();
				updateElasticRotation();
			}

			/// <summary>
			/// このステート時のカメラ回転を更新します.
			/// </summary>
			private void updateElasticRotation() {
				via.vec3 rot = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(rotation));

				// Speeds are divided by the yaw limit so they act on the -1..1 follow value; with
				// the defaults 200, 10 and 500 and a 70-degree limit that is about 2.86, 0.14 and
				// 7.14 per second.
				float maxSpeed = Param.MaxSpeedOnElasticMode / Param._ControlledAngleLRLimit;
				float minDeltaSpeed = Param.MinDeltaSpeedOnElasticMode / Param._ControlledAngleLRLimit;
				float maxDeltaSpeed = Param.MaxDeltaSpeedOnElasticMode / Param._ControlledAngleLRLimit;

				// During fade-in the offset keeps its last value, which is zero after start.
				if (state != TransitionState.Fadein) {
					float stickValue = Param.Commander.getStickValue(Command.CommonID.CameraDirectionLeftRight);
					// Unlike the accumulating controllers, the offset is set from the smoothed
					// stick position each frame, so the view springs back toward the animation
					// when the stick is released. Full right, once settled, at a 70-degree limit
					// gives -70 degrees of yaw.
					float horizontal = calcDeltaRotation(stickValue, maxSpeed, minDeltaSpeed, maxDeltaSpeed, ref OldHorizontalValue);
					horizontal *= Param._ControlledAngleLRLimit;
					AngleOffset.y = -via.math.deg2rad(horizontal);
					AngleOffset.y = via.math.clamp(AngleOffset.y, via.math.deg2rad(-Param._ControlledAngleLRLimit), via.math.deg2rad(Param._ControlledAngleLRLimit));
				}

				if (state != TransitionState.Fadein) {
					float stickValue = Param.Commander.getStickValue(Command.CommonID.CameraDirectionUpDown);
					float vertical = calcDeltaRotation(stickValue, maxSpeed, minDeltaSpeed, maxDeltaSpeed, ref OldVerticalValue);
					// Vertical follow values map onto the pitch limits: positive ones onto the
					// upper limit, negative ones onto the size of the lower limit.
					if (vertical >= 0) {
						vertical *= Param.CurrentXRotateUpperLimit;
					}
					else {
						vertical *= -Param.CurrentXRotateLowerLimit;
					}
					AngleOffset.x = -via.math.deg2rad(vertical);
					AngleOffset.x = via.math.deg2rad(calcVerticalLimit(via.math.rad2deg(AngleOffset.x)));
				}

				rot += AngleOffset;
				rotation = via.quaternion.makeRotationRollPitchYaw(rot);
			}

			/// <summary>
			/// 左右の回転量を返す関数
			/// </summary>
			/// <returns>回転が無いなら0を返す</returns>
			private float calcDeltaRotation() {
				if (Param.IsCameraNoneOperatable) {
					return 0;
				}
				var rightStick = Param.Commander.getStickForce(Command.CommonID.CameraDirection);
				var input = rightStick;
				float sensitivity = input * alternativeEvaluate(via.math.abs(rightStick));

				float maxSpeed = Param.HorizontalRotationSpeed * Param.RotationSpeedRate;
				float speedRate = 0;
				return calcDeltaRotationWithIntertia(input, rightStick, sensitivity, maxSpeed, Param.RotateSpeedChangeSec, ref speedRate, ref RotateCurrentSpeed, ref RotateSign, ref RotateSpeedStart, ref RotateSpeedChangeSec, RotateSpeedChangeTimer, ref IsRotateStable);
			}

			/// <summary>
			/// 左右の回転量を返す関数
			/// </summary>
			/// <returns>回転が無いなら0を返す</returns>
			private float calcDeltaRotation(float stickValue, float maxSpeed, float minDeltaSpeed, float maxDeltaSpeed, ref float oldValue) {
				if (Param.IsCameraNoneOperatable) {
					return 0;
				}

				// Moves oldValue toward the shaped stick value at diff × maxSpeed per second,
				// clamped to [minDeltaSpeed, maxDeltaSpeed], and snaps to the target when it would
				// pass it. Example: from 0 to 1 at 2.86 per second and 1/60 s the step is about
				// 0.048. The minimum rate makes a tiny gap close within a frame.
				var rightStick = Param.Commander.getStickForce(Command.CommonID.CameraDirection);
				float input = stickValue * alternativeEvaluate(via.math.abs(rightStick));
				float diffValue = input - oldValue;
				float tmp = diffValue * maxSpeed;
				if(via.math.abs(tmp) < minDeltaSpeed) {
					tmp = tmp >= 0 ? minDeltaSpeed : -minDeltaSpeed;
				}
				else if(via.math.abs(tmp) > maxDeltaSpeed) {
					tmp = tmp >= 0 ? maxDeltaSpeed : -maxDeltaSpeed;
				}
				float result = oldValue + (tmp * via.Application.ElapsedSecond);
				if((diffValue >= 0 && result >= input) ||
					(diffValue < 0 && result <= input)) {
					result = input;
				}
				oldValue = result;
				return result;
			}

			/// <summary>
			/// 回転の弾性値を取得
			/// DevNote: _ElasticReturnAngle度以降では元に戻りようとする速度を返す（ElasticReturn2OriginSec秒で_ElasticReturnAngle度を0に戻すようにしてる）
			/// </summary>
			/// <param name="currentDeg">回転処理前の角度（単位：度）</param>
			/// <returns>回転量を足した場合の次の値</returns>
			private float calcDeltaElasticRotation(float currentDeg) {
				// Gives the change that brings currentDeg back toward 0 along a quadratic: the
				// angle as a fraction of ElasticReturnAngle is square-rooted, reduced by frame
				// time / ElasticReturn2OriginSec, then squared back. Example: 45 with a 45-degree
				// pivot, a 1 s return and 1/60 s gives root 0.983, a new angle of 43.5 and a
				// result of about -1.5.
				var normalizedCurrentDeg = MathEx.normalizeDeg(currentDeg);
				var absCurrentDeg = via.math.abs(normalizedCurrentDeg);
				// The divisor is kept at 1 degree or more.
				var safePivotAngle = via.math.max(Param.ElasticReturnAngle, 1f);

				//x^2の式
				var sign = absCurrentDeg / safePivotAngle;
				var root = via.math.sqrtf(sign);
				root -= via.Application.ElapsedSecond / Param.ElasticReturn2OriginSec;
				root = via.math.max(root, 0);
				var deltaDeg = root * root * Param.ElasticReturnAngle;
				if (normalizedCurrentDeg < 0) {
					deltaDeg *= -1;
				}

				return deltaDeg - normalizedCurrentDeg;
			}
		}

		/// <summary>
		/// OldCameraController.ElasticRotationForCounter
		/// </summary>
		private class ElasticRotationForCounter : ElasticRotation {
			/// <summary>
			/// 上半身のトランスフォーム使用率を取得する.
			/// DevNote: ElasticRotationForCounter時は上半身をマックスで使っていたので、そのコードを使用。
			/// </summary>
			/// <param name="oldRate">旧上半身使用レート</param>
			public override float calcUpperBodyTransformRate(float oldRate) {
				// Raises the previous rate toward 1 as weight grows: old 0.4 at weight 0.5 gives
				// 0.7.
				return (1 - oldRate) * weight + oldRate;
			}
		}

		/// <summary>
		/// 半アニメーションコントローラー。
		/// </summary>
		private class HalfAnimation : AnimationBase {
			/// <summary>
			/// 角度操作可能か。
			/// </summary>
			protected virtual bool isOperatable {
				// No manual rotation during fade-in, so the blend lands on the animated view
				// first.
				get {
					return state != TransitionState.Fadein;
				}
			}

			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);
				// Turning starts from rest.
				clearInertia();
			}

			public override void update() {
				base.update();
				updateFullControlledByAnimation();

				// In stereo VR the camera follows the animation only.
				if(app.vr.VrManager.IsStereoModeWithInstanceCheck) {
					return;
				}

				updateControlledCamera(isOperatable);
			}
		}

		/// <summary>
		/// 半アニメーションコントローラー。角度操作もある。
		/// </summary>
		private class HalfAnimationNoResetAngle : HalfAnimation {
			/// <summary>
			/// 角度操作可能か。
			/// </summary>
			protected override bool isOperatable {
				// Manual rotation is accepted during fade-in too.
				get {
					return true;
				}
			}

			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);

				// 遷移時にひじょうに大きい値が入ってしまう場合がある不具合対応として、
				// 特例でQuaternionからEulerを作らず、そのままControlledCameraAngleOffsetに保持しておく
				via.Quaternion startReverseRot = lerpEndRotation * Param.HalfAnimStartRotation;
				// offsetQuat turns the expected animated view (predicted end rotation combined
				// with HalfAnimStartRotation) into the current camera rotation; keeping its Euler
				// angles as the offset preserves the current view when the animation takes over.
				via.Quaternion offsetQuat = Param.CameraRotation * MathEx.inverse(startReverseRot);
				ControlledCameraAngleOffset = via.quaternion.eulerAngle(offsetQuat, via.math.RotationOrder.ZXY);

				// Inertia is copied after the base start, which cleared it.
				copyInertiaFrom(prev);
			}
		}

		/// <summary>
		/// 全アニメーションコントローラー。
		/// </summary>
		private class FullAnimation : AnimationBase {
			public override void update() {
				base.update();
				updateFullControlledByAnimation();
			}
		}

		/// <summary>
		/// 半アニメーションから全アニメーションに遷移するカメラのコントローラー。
		/// </summary>
		private class InterpRotation2FullAnim : AnimationBase {
			/// <summary>
			/// モーション開始時のルートからのカメラ位置。
			/// </summary>
			private via.vec3 CamPosFromRootAtStartOfMotion = via.vec3.Zero;
			/// <summary>
			/// 補間終了時のルートからの位置。
			/// </summary>
			private via.vec3 LerpEndPositionFromRoot = via.vec3.Zero;
			private via.vec3 LerpEndLocalPosition = via.vec3.Zero;
			private via.Quaternion LerpEndRotation = via.Quaternion.Identity;
			private via.vec3 OriginalPosAtStartOfMotion = via.vec3.Zero;
			private via.Quaternion OriginalRotAtStartOfMotion = via.Quaternion.Identity;
			private float LerpEndMotionFrame = 0;
			private float LerpFrame = 0;
			/// <summary>
			/// 武器を装備しているか。
			/// </summary>
			private bool IsPutWeaponAway = false;
			/// <summary>
			/// 前回フレームのルートの高さ。
			/// </summary>
			private float OldHeightOfRoot = 0;
			private via.vec3 OldLocalPosition = via.vec3.Zero;
			private via.vec3 OldWorldPosition = via.vec3.Zero;

			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);

				// Copies the pose data interpRotation stored, so this instance keeps its own
				// snapshot while the other instance may still be fading out.
				CamPosFromRootAtStartOfMotion = Param.CamPosFromRootAtStartOfMotion;
				LerpEndPositionFromRoot = Param.AnimLerpEndLocalPositionFromRoot;
				LerpEndLocalPosition = Param.AnimLerpEndLocalPosition;
				LerpEndRotation = Param.AnimLerpEndRotation;
				OriginalPosAtStartOfMotion = Param.OriginalPosAtStartOfMotion;
				OriginalRotAtStartOfMotion = Param.OriginalRotAtStartOfMotion;

				// Transition length in 60-per-second frames: 0.5 s gives 30.
				LerpFrame = sec * 60;
				LerpEndMotionFrame = Param.AnimLerpEndMotionFrame;

				OldHeightOfRoot = Param.Trans.Position.y;
				isForceContinueTransitionState = false;

				var equipManager = Param.Trans.GameObject.getComponent<EquipManager>();
				// IsPutWeaponAway is true when an EquipManager exists and something is equipped;
				// it adds the 10-frame wait in calcUpperBodyTransformRate.
				IsPutWeaponAway = equipManager != null && !equipManager.isNoneEquipped;
			}

			public override void update() {
				base.update();
				// Cleared each frame and set again only while the layer is still interpolating.
				isForceContinueTransitionState = false;

				via.motion.TreeLayer layerApp = Param.Motion.Layer[0];
				// A jacked app layer is the motion taking the camera; otherwise the animation
				// already holds it and the start position is kept.
				if(layerApp.Jacked) {
					// カメラの制御権をゲームカメラから回収するレイヤー

					// 現状の速度を維持しながらアニメーション側と合流すると、気持ち悪い動きになるため、
					// 速度を調整する。

					// 開始当初と比べてどれだけ操作を離して（weightの値）いるか
					float framePeek = layerApp.Frame;

					// The sample point runs ahead of the live frame by the part of the transition
					// still to go, and it meets the live frame as weight reaches 1. Example: frame
					// 10, 30 lerp frames and weight 0.5 give frame 25.
					float motionFrame = framePeek;

					// モーション開始直後は、RoBのアニメ終端モーションよりも速度を上げる
					motionFrame = framePeek + ((1.0f - weight) * LerpFrame);

					float destMotionFrame = motionFrame;
					// Before the layer's interpolation ends the pose can't be used, so the
					// interpolation end frame is sampled instead, and the solver is told to keep
					// the transition open while the layer interpolates.
					if(motionFrame < layerApp.InterpolationFrame && LerpFrame > 0f) {
						// 補間中は不定になるので、補間終了フレームに補正する代わりに
						// 同フレーム数で終了位置にすり替える
						destMotionFrame = layerApp.InterpolationFrame;
						isForceContinueTransitionState = layerApp.Interpolating;
					}

					// カメラのジョイントのワールド位置を求める。
					if(Param.MotManager.updateMotionForReference(0, destMotionFrame)) {
						via.vec3 jointPos;
						via.Quaternion jointRot;
						Param.MotManager.getWorldPosRotForReference(PlayerJoint.Hash.Cam, out jointPos, out jointRot);

						jointRot = jointRot * OriginalRotAtStartOfMotion;

						// RoBからweightで開始モーションへとブレンドする

						float blendRate = framePeek / motionFrame;
						// blendRate is the live frame over the sample frame, 10 / 25 = 0.4 in the
						// example, rising to 1 with weight; it slerps from the stored end rotation
						// to the sampled joint rotation.
						blendRate = MathEx.clamp01(blendRate);

						rotation = via.quaternion.slerp(LerpEndRotation, jointRot, blendRate);
						// The parent's rotation since the motion began is applied, so riding a
						// turning parent keeps the view aligned.
						if(Param.Trans.Parent != null) {
							rotation = rotation * Param.Trans.Parent.Rotation * MathEx.inverse(Param.ParentRotAtStartOfMotion);
						}

						via.math.lerp(OldHeightOfRoot, OriginalPosAtStartOfMotion.y, blendRate);

						// 開始モーションの突き出しをキャンセルする
						via.mat4 calcBoneMatrix;
						via.mat4 rootMatrix;
						// The sampled joint is re-expressed relative to the motion's root and
						// placed on the player's transform with the player's scale, which removes
						// the motion's root travel from the camera position.
						Param.MotManager.calcWorldMatrix(PlayerJoint.Hash.Cam, 0, out calcBoneMatrix);
						Param.MotManager.calcWorldMatrix(HumanJoint.Hash.root, 0, out rootMatrix);

						via.mat4 relativeRootMatrix = MathEx.inverse(rootMatrix) * Param.Trans.WorldMatrix;
						via.vec3 relativePositionOnLayerApp = MathEx.getPosition(relativeRootMatrix);
						relativeRootMatrix = MathEx.makeMatrixTRS(relativePositionOnLayerApp, MathEx.getRotation(relativeRootMatrix), Param.Trans.LocalScale);
						via.mat4 absoluteLayerAppBoneMatrix = calcBoneMatrix * relativeRootMatrix;
						via.vec3 absoluteLayerAppPositionOnCamJoint = MathEx.getPosition(absoluteLayerAppBoneMatrix);
						localPosition = MathEx.multiply(MathEx.inverse(Param.CameraParentWorldMatrix), absoluteLayerAppPositionOnCamJoint);
						return;
					}
					else {
						// On a failed sample nothing is assigned, so last frame's position and
						// rotation remain.
						via.debug.errorLine("InterpRotation2FullAnimのずれ吸収に失敗！");
					}
				}
				else {
					// アニメーション側がカメラ制御を獲得して終了している段階では、
					// アニメのローカル位置を固定する
					via.vec3 worldCamPos = CamPosFromRootAtStartOfMotion;
					// The stored start position is treated as a root-space point and converted
					// into head space, so the camera stays fixed relative to the player until the
					// layer jacks.
					via.mat4 cameraParentWorldMat = Param.CameraParentWorldMatrix * MathEx.inverse(Param.Trans.WorldMatrix);
					localPosition = MathEx.multiply(MathEx.inverse(cameraParentWorldMat), worldCamPos);
					OldLocalPosition = localPosition;
					OldWorldPosition = MathEx.multiply(Param.Trans.WorldMatrix, worldCamPos);
					if(Param.Trans.Parent != null) {
						rotation = LerpEndRotation * Param.Trans.Parent.Rotation * MathEx.inverse(Param.ParentRotAtStartOfMotion);
					}
					else {
						rotation = LerpEndRotation;
					}

					OldHeightOfRoot = Param.Trans.Position.y;
				}
			}

			/// <summary>
			/// Returns 0 for a zero-length transition. Otherwise the old rate holds through a
			/// 10-frame wait when equipped, then falls to 0 over 15 frames. Example: 30 lerp frames
			/// at weight 0.5 is frame 15; with the wait, (15 − 10) / 15 = 1/3, so a rate of 1
			/// becomes 0.67.
			/// </summary>
			public override float calcUpperBodyTransformRate(float oldRate) {
				if(LerpFrame <= 0) {
					return 0;
				}

				float weightFrame = weight * LerpFrame;

				// 武器を装備している場合は、先頭に待ち時間を挟む。
				float waitFrame = 0f;
				if (IsPutWeaponAway) {
					waitFrame = 10f;
				}

				if (weightFrame < waitFrame) {
					return oldRate;
				}

				// 15Fで終わらせる
				float result = oldRate * (1f - (weightFrame - waitFrame) / 15f);
				return MathEx.clamp01(result);
			}
		}

		/// <summary>
		/// 全アニメーションから最大操作可能のカメラに戻るコントローラー。
		/// </summary>
		private class Return2MaxOperatable : CameraController {
			/// <summary>
			/// 過去ワールド行列。
			/// </summary>
			via.mat4 RootBaseMat = via.mat4.Identity;
			/// <summary>
			/// 相対座標。
			/// </summary>
			via.vec3 RelativeCamPosAtEndOfMotion = via.vec3.Zero;
			via.Quaternion RelativeCamRotAtEndOfMotion = via.Quaternion.Identity;
			via.mat4 RelativeRootMatAtEndOfMotion = via.mat4.Identity;
			/// <summary>
			/// 開始時に生じている制御可能の姿勢までの座標ズレ。
			/// </summary>
			via.vec3 StartPositionDiff = via.vec3.Zero;
			/// <summary>
			/// 開始時に生じている制御可能の姿勢までの方向ズレ。
			/// </summary>
			via.Quaternion StartRotationDiff = via.Quaternion.Identity;
			/// <summary>
			/// 前回のバンクID。
			/// </summary>
			uint PrevBankID = 0;
			/// <summary>
			/// 前回のモーションID。
			/// </summary>
			uint PrevMotionID = 0;
			/// <summary>
			/// 前回のターゲットタイプ。
			/// </summary>
			uint PrevTargetType = 0;
			/// <summary>
			/// StartFrame and EndFrame bound the part of the remembered motion that is replayed
			/// during smoothing: EndFrame is the layer's end frame, and StartFrame is set when
			/// smoothing begins.
			/// </summary>
			float StartFrame = 0f;
			/// <summary>
			/// 終了フレーム。
			/// </summary>
			float EndFrame = 0f;
			/// <summary>
			/// Runs the position and rotation smoothing; it stays unset until checkStartSmoothing
			/// finds a suitable starting frame.
			/// </summary>
			private TinyTimer SmoothingTimer = new TinyTimer();
			/// <summary>
			/// 上半身のトランスフォーム使用率のタイマー。
			/// </summary>
			private TinyTimer UpperBodyTransformRateTimer = new TinyTimer();
			/// <summary>
			/// 遷移スムーズ可能な最大距離。
			/// </summary>
			private static readonly float SmoothingStartLength = 0.15f;
			/// <summary>
			/// 即操作可能か。
			/// </summary>
			private bool IsControllable = false;
			/// <summary>
			/// 初回か。
			/// </summary>
			private bool IsFirst = false;
			/// <summary>
			/// Time spent waiting for smoothing to start, subtracted from its length so the return
			/// still ends SmoothSecOnReturnControl after start.
			/// </summary>
			private float ElapsedSecBeforeStartSmooting = 0;
			/// <summary>
			/// モーションジャックFSM。
			/// </summary>
			private via.motion.MotionJackFsm JackFsm = null;
			/// <summary>
			/// Pitch limits captured at start; manual input keeps using them while control returns.
			/// </summary>
			private float OldXRotateUpperLimit = 0;
			private float OldXRotateLowerLimit = 0;

			public override void start(CameraController prev, via.vec3 startLocalPos, via.Quaternion startRotation, float sec) {
				base.start(prev, startLocalPos, startRotation, sec);

				// HalfAnimationNoResetAngle also passes this test, since it derives from
				// HalfAnimation.
				if(prev is HalfAnimation) {
					// 半アニメから制御可能カメラへのトランジションなら、制御が継続されているとみなす
					IsControllable = true;
					copyInertiaFrom(prev);
					copyControlledCameraAngleOffsetFrom(prev);
					StartPositionDiff = via.vec3.Zero;
					StartRotationDiff = via.Quaternion.Identity;
				}
				else {
					IsControllable = false;
					// Otherwise the gap between the solver's last pose and the live joint is kept
					// and faded out by the smoothing rate, so the switch itself doesn't jump.
					StartPositionDiff = startLocalPos - Param.CameraJoint.LocalPosition;
					StartRotationDiff = startRotation * MathEx.inverse(Param.CameraJoint.Rotation);
				}

				// 獲得モーションのフレームへ飛ばす
				via.motion.TreeLayer layerApp = MotionExtension.getLayerApp(Param.Motion, 0);
				// The motion playing now is remembered, so the end pose and later samples stay on
				// it even after the layer changes motion.
				PrevBankID = layerApp.MotionBankID;
				PrevMotionID = layerApp.MotionID;
				PrevTargetType = Param.Motion.TargetBankType;
				EndFrame = layerApp.EndFrame;
				IsFirst = true;
				ElapsedSecBeforeStartSmooting = 0;

				// モーションJackあり時はモーションジャックFSM経由でないと正しいトランスフォーム値が取れないため
				JackFsm = null;
				via.GameObject jackFrom = layerApp.JackFrom;
				if(jackFrom != null) {
					JackFsm = jackFrom.getComponent<via.motion.MotionJackFsm>();
				}

				// Samples the end frame, through the jack FSM when there is one, for the camera
				// pose and root matrix at the end; on failure identity values are used.
				if(Param.MotManager.updateMotionForReference(PrevBankID, PrevTargetType, PrevMotionID, 0, EndFrame, JackFsm)) {
					Param.MotManager.getWorldPosRotForReference(PlayerJoint.Hash.Cam, out RelativeCamPosAtEndOfMotion, out RelativeCamRotAtEndOfMotion);
					RelativeRootMatAtEndOfMotion = Param.MotManager.getWorldMatrixForReference(HumanJoint.Hash.root);
				}
				else {
					via.debug.errorLine("Return2MaxOperatable開始時の計算に失敗！");
					RelativeCamPosAtEndOfMotion = via.vec3.Zero;
					RelativeCamRotAtEndOfMotion = via.Quaternion.Identity;
					RelativeRootMatAtEndOfMotion = via.mat4.Identity;
				}
					
				SmoothingTimer.clear();

				UpperBodyTransformRateTimer.clear();

				// May start smoothing at once if the current pose is already close to the end
				// pose.
				checkStartSmoothing();

				// start時点の角度制限を保持しておく
				OldXRotateLowerLimit = Param.CurrentXRotateLowerLimit;
				OldXRotateUpperLimit = Param.CurrentXRotateUpperLimit;
			}

			public override void update() {
				base.update();

				float currentFrame = 0;
				float iterpolationRate = 0f;
				// Skipped on the first update after start, so the rate stays 0 for one frame.
				if(IsFirst == false && SmoothingTimer.isSet) {
					//座標だけ補間するフレーム数を計算
					SmoothingTimer.update();

					// y = ax^3 + bx^2 + cx + d で補間率を算出
					float t = SmoothingTimer.timeSec;
					if (t > 0f) {
						// A cubic with y(0) = 0, a slope of 1 per second at the start, y(t) = 1
						// and zero slope at the end, so the blend settles into its target. Example
						// for t = 1.5 s: a ≈ -0.148 and b = 0, and x = 0.75 gives 0.6875.
						float a = (t - 2f) / (t * t * t);
						float b = -(2f * t - 3f) / (t * t);
						float c = 1f;
						float d = 0f;
						float x = SmoothingTimer.timerSec;
						iterpolationRate = (a * x * x * x) + (b * x * x) + (c * x) + d;
						// The same rate picks which frame of the remembered motion is replayed,
						// from StartFrame to EndFrame.
						currentFrame = (EndFrame - StartFrame) * iterpolationRate + StartFrame;
						currentFrame = via.math.clamp(currentFrame, StartFrame, EndFrame);
					}
					else {
						// A zero-length smoothing finishes at once.
						iterpolationRate = 1f;
						currentFrame = EndFrame;
					}
				}

				if(state != TransitionState.Fadeout) {
					via.motion.TreeLayer layer = MotionExtension.getLayerApp(Param.Motion, 0);
					float fromCurrentFrame = layer.Frame;

					// Uses the end frame once the layer has switched motion, or while jacked with
					// no external task.
					if((JackFsm != null && !Param.PlayerStatus.isSetMotionExternalTask) || layer.MotionBankID != PrevBankID || layer.MotionID != PrevMotionID) {
						fromCurrentFrame = EndFrame;
					}

					if(JackFsm != null || (layer.MotionBankID == PrevBankID && layer.MotionID == PrevMotionID)) {
						// 終了フレームでカメラが制御権を持っていないモーションの場合には、
						// カメラが制御権を持つモーションが最初に検出された終了フレームを利用する。
						via.mat4 m;
						if(Param.MotManager.calcWorldMatrix(HumanJoint.Hash.root, JackFsm, PrevBankID, PrevTargetType, PrevMotionID, 0, fromCurrentFrame, out m)) {
							// RootBaseMat places the remembered motion's root onto the player's
							// current transform, so replayed camera poses follow where the player
							// actually is.
							RootBaseMat = MathEx.inverse(m) * Param.Trans.WorldMatrix;
						}
					}
				}

				// Before smoothing starts the camera simply follows the joint.
				if(iterpolationRate <= 0) {
					localPosition = Param.CameraJoint.LocalPosition;
					rotation = Param.CameraJoint.Rotation;
				}
				else {
					if(EndFrame > StartFrame) {
						if(Param.MotManager.updateMotionForReference(PrevBankID, PrevTargetType, PrevMotionID, 0, currentFrame, JackFsm)) {
							via.mat4 camMat = Param.MotManager.getWorldMatrixForReference(PlayerJoint.Hash.Cam);
							via.mat4 tmp = camMat * RootBaseMat;
							via.mat4 camMatParent = tmp * MathEx.inverse(Param.CameraParentWorldMatrix);
							localPosition = MathEx.getPosition(camMatParent);

							via.Quaternion rot = MathEx.getRotation(tmp);
							via.vec3 eulerRot = via.quaternion.eulerAngle(rot, via.math.RotationOrder.ZXY);

							// Roll blends from the motion's roll toward the low-ceiling roll as
							// the rate rises.
							eulerRot.z = via.math.lerp(eulerRot.z, via.math.deg2rad(Param.AdditionalRotation.z), iterpolationRate);
							rotation = via.quaternion.makeEuler(eulerRot, via.math.RotationOrder.ZXY);
						}
						else {
							via.debug.errorLine("Return2MaxOperatable補間時の計算に失敗！");
						}
					}
					else {
						// With no frame range to replay, the end-of-motion rotation is placed
						// through RootBaseMat at the joint's position.
						localPosition = Param.CameraJoint.LocalPosition;
						var rot = RelativeCamRotAtEndOfMotion * MathEx.getRotation(RootBaseMat);
						via.vec3 eulerRot = via.quaternion.eulerAngle(rot, via.math.RotationOrder.ZXY);

						eulerRot.z = via.math.lerp(eulerRot.z, via.math.deg2rad(Param.AdditionalRotation.z), iterpolationRate);

						rotation = via.quaternion.makeEuler(eulerRot, via.math.RotationOrder.ZXY);
					}
				}

				// スムーズさせない開始フレーム数を探す
				if(IsFirst == false && SmoothingTimer.isSet == false) {

					// Keeps searching each frame for a start frame until one is found.
					ElapsedSecBeforeStartSmooting += via.Application.ElapsedSecond;
					checkStartSmoothing();
					via.motion.TreeLayer layerApp = MotionExtension.getLayerApp(Param.Motion, 0);
					currentFrame = layerApp.Frame;
				}

				//DevNote:半アニメカメラの時は垂直角度移動を制限する。
				if(IsControllable) {
					
					// Manual input here uses the limits captured at start, and the current ones
					// are put back afterwards so the pitch clamp below uses them.
					float downUp = XRotateLowerLimit;
					float upDown = XRotateUpperLimit;
					// 角度制限をもとに戻す
					XRotateLowerLimit = OldXRotateLowerLimit;
					XRotateUpperLimit = OldXRotateUpperLimit;
					updateControlledCamera(true);
					// 角度制限を差し替え前の値に戻す
					XRotateLowerLimit = downUp;
					XRotateUpperLimit = upDown;
				}

				if(iterpolationRate > 0) {
					//DevNote:カメラ回転を一時的に適用し、制限後の値にスライパで補間しに行くための仕組み
					via.vec3 tmp = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(rotation));
					tmp.x = via.math.deg2rad(calcVerticalLimit(via.math.rad2deg(tmp.x)));
					via.Quaternion tmpRotation = via.quaternion.makeRotationRollPitchYaw(tmp);
					rotation = via.quaternion.slerp(rotation, tmpRotation, iterpolationRate);
					
					//アニメーションと混ぜる
					via.mat4 parentWorldMatrix = Param.CameraParentWorldMatrix * MathEx.inverse(Param.Trans.WorldMatrix);
					// The position also blends from the replayed pose toward the posture-chain
					// position for the final rotation.
					via.vec3 targetPos = updateOperatedCameraPos(Param.Trans.WorldMatrix, rotation, MathEx.inverse(parentWorldMatrix));

					localPosition = via.vector.lerp(localPosition, targetPos, iterpolationRate);
				}

				// The start gap fades out with the rate: at rate 0.6, 40% of it remains.
				via.vec3 posDiff = StartPositionDiff * (1f - iterpolationRate);
				via.Quaternion rotDiff = via.quaternion.slerp(StartRotationDiff, via.Quaternion.Identity, iterpolationRate);
				localPosition += posDiff;
				rotation = rotDiff * rotation;

				if (Param.MotManager.isSetExternalTask == false) {
					if (UpperBodyTransformRateTimer.isSet == false) {
						// Set once no external task is active, with the smoothing timer's ratio
						// times its length as duration; after that it drives
						// calcUpperBodyTransformRate.
						UpperBodyTransformRateTimer.set(SmoothingTimer.timerRatio * SmoothingTimer.timeSec, false, TinyTimer.Mode.Up);
					}
					else {
						UpperBodyTransformRateTimer.update();
					}
				}

				IsFirst = false;
			}

			public override void end() {
				base.end();
				// Drops the jack FSM reference when the controller stops.
				JackFsm = null;
			}

			/// <summary>
			/// 上半身のトランスフォーム使用率を取得する.
			/// </summary>
			public override float calcUpperBodyTransformRate(float oldRate) {
				// Holds the previous rate until the timer starts, then raises it toward 1 by the
				// timer ratio.
				if (UpperBodyTransformRateTimer.isSet == false) {
					return oldRate;
				}

				return ((1f - oldRate) * UpperBodyTransformRateTimer.timerRatio) + oldRate;
			}

			/// <summary>
			/// 傾きの段階的な更新が起こる開始フレームの用意と補間時間の計算。
			/// </summary>
			private void checkStartSmoothing() {
				// With an external task or no jack, smoothing waits until the camera in the
				// remembered motion at the current layer frame is within 0.15 of the end pose
				// (squared lengths compared, 0.0225), and until the posture-chain position is
				// neither more than 0.15 ahead in z nor more than 0.15 above while also ahead.
				// Jacked with no external task, it starts from the end frame at once.
				if(Param.MotManager.isSetExternalTask || JackFsm == null) {
					via.motion.TreeLayer layerApp = MotionExtension.getLayerApp(Param.Motion, 0);
					via.vec3 jointPos;
					via.Quaternion jointRot;
					if(!Param.MotManager.calcWorldPosRot(PlayerJoint.Hash.Cam, PrevBankID, PrevTargetType, PrevMotionID, 0, layerApp.Frame, out jointPos, out jointRot)) {
						via.debug.errorLine("Return2MaxOperatable繋ぎ開始チェックの計算に失敗！");
						jointPos = via.vec3.Zero;
					}

					// Playerの姿勢変化に伴って生じた傾き(RelativeCamPos)と、
					// 現在のモーションで強制された傾き(jointPos)の
					// 地点同士の距離が十分に近いか
					float lengthSq = MathEx.lengthSq(RelativeCamPosAtEndOfMotion - jointPos);
					if(lengthSq > PlayerCamera.Return2MaxOperatable.SmoothingStartLength * PlayerCamera.Return2MaxOperatable.SmoothingStartLength) {
						return;
					}

					StartFrame = layerApp.Frame;

					via.vec3 targetPos = updateOperatedCameraPos(RelativeRootMatAtEndOfMotion, RelativeCamRotAtEndOfMotion, via.mat4.Identity);
					var posOfTarget = MathEx.transform(jointPos, MathEx.inverse(RelativeRootMatAtEndOfMotion));

					var diffPos = targetPos - posOfTarget;
					if(diffPos.z > PlayerCamera.Return2MaxOperatable.SmoothingStartLength
						|| (diffPos.y > PlayerCamera.Return2MaxOperatable.SmoothingStartLength && diffPos.z > 0f)) {
						return;
					}
				}
				else {
					StartFrame = EndFrame;
				}

				// The length is the configured time minus the time spent waiting, never negative:
				// 1.5 − 0.4 gives 1.1 s.
				float sec = Param.SmoothSecOnReturnControl - ElapsedSecBeforeStartSmooting;
				sec = via.math.max(0, sec);
				SmoothingTimer.set(sec, false, TinyTimer.Mode.Up);
			}
		}

		/// <summary>
		/// カメラの座標をアニメーション補間し、最終的な座標と向きを求める。
		/// </summary>
		private class BaseTransformSolver {
			/// <summary>
			/// PlayerとEA側で求めた最終的な座標。
			/// </summary>
			public via.vec3 localPosition {
				get;
				private set;
			}
			/// <summary>
			/// PlayerとEA側で求めた最終的な向き。
			/// </summary>
			public via.Quaternion rotation {
				get;
				private set;
			}
			/// <summary>
			/// 現在のタイプ。
			/// </summary>
			public CameraTypeEnum currentType {
				get;
				private set;
			}
			/// <summary>
			/// 過去のタイプ。
			/// </summary>
			public CameraTypeEnum prevType {
				get;
				private set;
			}
			/// <summary>
			/// 次のタイプ。
			/// </summary>
			public CameraTypeEnum? nextType {
				get {
					// Pending type set by changeType and consumed by the next update.
					return NextType;
				}
			}
			/// <summary>
			/// 遷移比率。
			/// </summary>
			public float transitionRate {
				get;
				private set;
			}
			/// <summary>
			/// 次回の更新で遷移が終了するか。
			/// </summary>
			public bool isTransitionEndOnNextUpdate {
				get {
					// Predicts whether the next update ends the transition: never while the
					// controller holds it open, always for a zero-length one, never with a change
					// pending, otherwise when one more frame reaches 1. Example: rate 0.9, 1/60 s
					// and a 0.5 s length give 0.933, so false. The start delay is not counted.
					if(CurrentController != null && CurrentController.isForceContinueTransitionState) {
						return false;
					}
					if(NextTransitionSec <= 0f) {
						return true;
					}
					if(NextType.HasValue) {
						return false;
					}
					return transitionRate + via.Application.ElapsedSecond / NextTransitionSec >= 1f;
				}
			}
			/// <summary>
			/// 前回のコントローラー。
			/// </summary>
			private PlayerCamera.CameraController PreviousController;
			/// <summary>
			/// 現在のコントローラー。
			/// </summary>
			private PlayerCamera.CameraController CurrentController;
			private CameraTypeEnum? NextType = null;
			/// <summary>
			/// 遷移タイマー。
			/// </summary>
			private float TransitionDelayTimer;
			/// <summary>
			/// 遷移時間。
			/// </summary>
			private float NextTransitionSec;
			/// <summary>
			/// 遷移時間のための遅延時間。
			/// </summary>
			private float NextTransitionDelaySec;
			/// <summary>
			/// 過去のウェイト値。
			/// </summary>
			private float PrevPrevWeight;
			/// <summary>
			/// Indexed by CameraTypeEnum. The InterpRotation2FullAnim slot is null, and the two
			/// fields below are used instead, swapped on each entry so a new interpolation can
			/// start while the previous one fades out.
			/// </summary>
			private PlayerCamera.CameraController[] CameraControllers = new PlayerCamera.CameraController[(int)CameraTypeEnum.Num];
			/// <summary>
			/// 補間カメラ・現在。
			/// </summary>
			private PlayerCamera.InterpRotation2FullAnim InterpControllerCurrent = new PlayerCamera.InterpRotation2FullAnim();
			/// <summary>
			/// 補間カメラ・次。
			/// </summary>
			private PlayerCamera.InterpRotation2FullAnim InterpControllerNext = new PlayerCamera.InterpRotation2FullAnim();
			/// <summary>
			/// Frozen pose of an interrupted transition, blended into the next transition's start
			/// pose by PrevPrevWeight.
			/// </summary>
			private via.vec3 PrevPrevLocalPosition = via.vec3.Zero;
			private via.Quaternion PrevPrevRotation = via.Quaternion.Identity;
			/// <summary>
			/// パラメータ。
			/// </summary>
			private CameraControllerParam Param;
			/// <summary>
			/// 座標方向の遷移カットするか。
			/// </summary>
			private bool IsSkipTransitionOfPos = false;
			/// <summary>
			/// 方向方向の遷移カットするか。
			/// </summary>
			private bool IsSkipTransitionOfRot = false;
			/// <summary>
			/// 座標方向の遷移カットするか。
			/// </summary>
			private bool IsPrevSkipTransitionOfPos = false;
			/// <summary>
			/// 方向方向の遷移カットするか。
			/// </summary>
			private bool IsPrevSkipTransitionOfRot = false;
			/// <summary>
			/// 前回の上半身のトランスフォーム使用率。
			/// </summary>
			private float OldUpperBodyTransformRate;

			/// <summary>
			/// 上半身動かして良さそう度合い。
			/// </summary>
			public float upperBodyTransformRate {
				get;
				private set;
			}

			/// <summary>
			/// コントローラーをタイプ別で作成する。
			/// </summary>
			public BaseTransformSolver(CameraControllerParam param) {
				// Starts fully settled in MaximumOperatable with both upper-body rates at 1; no
				// start call is made for this first controller.
				Param = param;

				createCameraControllers(param);

				transitionRate = 1f;
				currentType = CameraTypeEnum.MaximumOperatable;
				prevType = currentType;
				CurrentController = CameraControllers[(int)currentType];
				OldUpperBodyTransformRate = 1f;
				upperBodyTransformRate = 1f;
			}

			/// <summary>
			/// カメラタイプを補間付きで変更する。
			/// </summary>
			public void changeType(CameraTypeEnum type, float sec, float delaySec = 0) {
				// Only records the request, and the switch happens in the next update; a second
				// call before then replaces the first.
				NextType = type;
				NextTransitionSec = sec;
				NextTransitionDelaySec = delaySec;
			}

			/// <summary>
			/// 更新。
			/// </summary>
			public void update() {
				// A pending type is applied before blending, so the new controller updates in the
				// same frame.
				if(NextType != null) {

					prevType = currentType;

					currentType = NextType.Value;

					// VRカメラ調整
					if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
						// Leaving MaximumOperatable in VR recentres head tracking unless that is
						// disabled.
						if (prevType == CameraTypeEnum.MaximumOperatable) {
							if(!SingletonBehavior<app.vr.VrManager>.Instance.IsResetRotationDisable){
								SingletonBehavior<app.vr.VrManager>.Instance.HmdTrackingController.resetRotation();
							}
						}
					}

					// If the outgoing controller was itself still blending out an older one, that
					// blended pose is frozen as the new previous-previous pose, and PrevPrevWeight
					// records how much of it was still showing: interrupting at rate 0.4 leaves
					// 0.6. The next transition's start pose then approximates what was on screen
					// at the interruption.
					if(PreviousController != null) {
						via.vec3 localPos = PreviousController.localPosition;
						via.Quaternion rot = PreviousController.rotation;
						if(PrevPrevWeight > 0) {
							if(IsPrevSkipTransitionOfPos == false) {
								localPos = via.vector.lerp(PrevPrevLocalPosition, localPos, (1f - PrevPrevWeight));
							}
							if(IsPrevSkipTransitionOfRot == false) {
								rot = via.quaternion.slerp(PrevPrevRotation, rot, (1 - PrevPrevWeight));
							}
						}
						PrevPrevLocalPosition = localPos;
						PrevPrevRotation = rot;
						PrevPrevWeight = 1f - transitionRate;
						// The older outgoing controller stops here and is not updated again.
						PreviousController.weight = 0;
						PreviousController.state = PlayerCamera.CameraController.TransitionState.None;
						PreviousController.end();

						IsPrevSkipTransitionOfPos = IsSkipTransitionOfPos;
						IsPrevSkipTransitionOfRot = IsSkipTransitionOfRot;
					}

					// DevNote: 操作可能状態からのアニメーション獲得ステートへの移行／離脱では座標補間をスキップする
					if(currentType == CameraTypeEnum.MaximumOperatable && Param.IsWaitingForOperation) {
						IsSkipTransitionOfPos = true;
						IsSkipTransitionOfRot = false;
					}
					else if(currentType == CameraTypeEnum.Return2MaxOperatable) {
						IsSkipTransitionOfPos = true;
						IsSkipTransitionOfRot = true;
					}
					else {
						IsSkipTransitionOfPos = false;
						IsSkipTransitionOfRot = false;
					}

					// The upper-body rate at the switch is the base each controller's
					// calcUpperBodyTransformRate works from.
					OldUpperBodyTransformRate = upperBodyTransformRate;

					PlayerCamera.CameraController controller = CameraControllers[(int)currentType];
					if (NextType == CameraTypeEnum.InterpRotation2FullAnim) {
						controller = InterpControllerNext;
						Util.swap(ref InterpControllerNext, ref InterpControllerCurrent);
					}
					PreviousController = CurrentController;
					CurrentController = controller;

					TransitionDelayTimer = 0f;
					transitionRate = 0f;
					CurrentController.state = PlayerCamera.CameraController.TransitionState.Fadein;
					// The new controller starts from the solver's last output pose and the
					// transition length.
					CurrentController.start(PreviousController, localPosition, rotation, NextTransitionSec);

					NextType = null;
				}

				float updateSec = via.Application.ElapsedSecond;
				// During the start delay the rate doesn't advance, and the frame that crosses the
				// delay adds only its overshoot. Example: a 0.1 s delay at 60 fps holds the rate
				// at 0 for about six frames.
				if(TransitionDelayTimer < NextTransitionDelaySec) {
					TransitionDelayTimer += via.Application.ElapsedSecond;
					updateSec = 0f;
					if(TransitionDelayTimer > NextTransitionDelaySec) {
						updateSec = TransitionDelayTimer - NextTransitionDelaySec;
					}
				}

				// A length of zero or less ends the transition at once.
				if(NextTransitionSec > 0) {
					transitionRate += updateSec / NextTransitionSec;
					transitionRate = MathEx.clamp01(transitionRate);
				}
				else {
					transitionRate = 1f;
				}

				if(transitionRate < 1f) {
					//PrevとNextのウェイト値をそれぞれ(0-100)(100-0)で分けてドバっと移る事を避けるために
					//過去TransitionSecがあったら、それを考慮した地点からPrevを(100-0)の範囲で
					//Nextを(0-100)でフェードさせるようにした

					PreviousController.weight = 1f - transitionRate;
					// Both controllers update on every transition frame, and the outgoing one is
					// frozen by Fadeout in the animation controllers.
					PreviousController.state = PlayerCamera.CameraController.TransitionState.Fadeout;
					PreviousController.update();

					CurrentController.weight = transitionRate;
					CurrentController.state = PlayerCamera.CameraController.TransitionState.Fadein;
					CurrentController.update();

					via.vec3 fromLocalPos = PreviousController.localPosition;
					via.Quaternion fromRotation = PreviousController.rotation;

					if(PrevPrevWeight > 0) {
						// The frozen older pose stays mixed in by a fixed eased share, ease(1 −
						// PrevPrevWeight), for the whole new transition.
						float prevPrevWeightCurveTransitionRate = via.curve.ease(via.curve.EaseType.SineInOut, 0, 1, (1f - PrevPrevWeight));
						if(IsPrevSkipTransitionOfPos == false) {
							fromLocalPos = via.vector.lerp(PrevPrevLocalPosition, fromLocalPos, prevPrevWeightCurveTransitionRate);
						}
						if(IsPrevSkipTransitionOfRot == false) {
							fromRotation = via.quaternion.slerp(PrevPrevRotation, fromRotation, prevPrevWeightCurveTransitionRate);
						}
					}

					//TransitionRateのCurveのせいで、座標補間の所で
					//値が僅かにずれる可能性があるので、transitionの繋ぎだけイーズアウト
					//にするように仕組みを作りました。
					//ここでイーズをかけすぎるとガチガチなカメラになり、
					//一人称が崩壊するため一人称のロジックに影響を受けないように
					//上記のように対処した。
					float transitionCurveRate = via.curve.ease(via.curve.EaseType.SineInOut, 0, 1, transitionRate);

					// With the position cut, the incoming controller's position is used directly.
					if(IsSkipTransitionOfPos) {
						localPosition = CurrentController.localPosition;
					}
					else {
						localPosition = via.vector.lerp(fromLocalPos, CurrentController.localPosition, transitionCurveRate);
					}

					// In VR the rotation is only blended in the cases below and otherwise keeps
					// last frame's value; fades are requested around InterpRotation2FullAnim when
					// camera interpolation is enabled.
					if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
						if (SingletonBehavior<app.vr.VrManager>.Instance.CameraInterpolationEnable) {
							if (currentType == CameraTypeEnum.InterpRotation2FullAnim) {
								rotation = via.quaternion.slerp(fromRotation, CurrentController.rotation, transitionCurveRate);
								SingletonBehavior<app.vr.VrManager>.Instance.requestFadeForPlayerCamera(true);
							}
							else {
								SingletonBehavior<app.vr.VrManager>.Instance.requestFadeForPlayerCamera(false);
							}
						}
						else {
							SingletonBehavior<app.vr.VrManager>.Instance.requestFadeForPlayerCamera(false);
						}

						if (SingletonBehavior<app.vr.VrManager>.Instance.VrSequenceManager.EnableCameraMotionRotation) {
							rotation = via.quaternion.slerp(fromRotation, CurrentController.rotation, transitionCurveRate);
						}
					}
					else {
						if (IsSkipTransitionOfRot) {
							rotation = CurrentController.rotation;
						}
						else {
							rotation = via.quaternion.slerp(fromRotation, CurrentController.rotation, transitionCurveRate);
						}
					}
				}
				else {
					// Transition done: the outgoing controller stops, and the incoming one runs as
					// Peek at weight 1.
					if(PreviousController != null) {
						PreviousController.state = PlayerCamera.CameraController.TransitionState.None;
						PreviousController.end();
						PreviousController = null;
						PrevPrevWeight = 0f;
					}

					CurrentController.weight = transitionRate;
					CurrentController.state = PlayerCamera.CameraController.TransitionState.Peek;
					CurrentController.update();

					if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
						SingletonBehavior<app.vr.VrManager>.Instance.requestFadeForPlayerCamera(false);

						localPosition = CurrentController.localPosition;

						// In VR the rotation follows the controller only in these cases; otherwise
						// it keeps its previous value.
						if (SingletonBehavior<app.vr.VrManager>.Instance.VrSequenceManager.EnableCameraMotionRotation || currentType == CameraTypeEnum.MaximumOperatable) {
							rotation = CurrentController.rotation;
						}
						else if (SingletonBehavior<app.vr.VrManager>.Instance.CameraInterpolationEnable && currentType == CameraTypeEnum.InterpRotation2FullAnim) {
							rotation = CurrentController.rotation;
						}
					}
					else {
						localPosition = CurrentController.localPosition;
						rotation = CurrentController.rotation;
					}
				}

				if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
					// In VR, calcAxisYOnlyQuaternion reduces the rotation to its yaw.
					rotation = vr.HmdTrackingController.calcAxisYOnlyQuaternion(rotation);
				}

				// The rate is clamped to 0..1 whatever the controller returns.
				upperBodyTransformRate = CurrentController.calcUpperBodyTransformRate(OldUpperBodyTransformRate);
				upperBodyTransformRate = MathEx.clamp01(upperBodyTransformRate);
			}

			public void resetRotation() {
				// Resets every controller, both interpolation instances included, to
				// Param.CameraRotation.
				foreach(CameraController controller in CameraControllers) {
					if(controller != null) {
						controller.resetRotation();
					}
				}

				InterpControllerCurrent.resetRotation();
				InterpControllerNext.resetRotation();
			}

			private void createCameraControllers(CameraControllerParam param) {
				foreach(CameraTypeEnum type in System.Enum.GetValues(typeof(CameraTypeEnum))) {

					// Num is not a type, and InterpRotation2FullAnim uses the two separate
					// instances, so neither gets an array entry; every other value has a case
					// below.
					if (type == CameraTypeEnum.Num || type == CameraTypeEnum.InterpRotation2FullAnim) {
						continue;
					}

					CameraController controller = null;

					switch(type) {
						case CameraTypeEnum.MaximumOperatable: {
							controller = new MaximumOperatable();
							break;
						}
						case CameraTypeEnum.PivotRotation: {
							controller = new PivotRotation();
							break;
						}
						case CameraTypeEnum.ElasticRotation: {
							controller = new ElasticRotation();
							break;
						}
						case CameraTypeEnum.ElasticRotationForCounter: {
							controller = new ElasticRotationForCounter();
							break;
						}
						case CameraTypeEnum.HalfAnimation: {
							controller = new HalfAnimation();
							break;
						}
						case CameraTypeEnum.HalfAnimationNoResetAngle: {
							controller = new HalfAnimationNoResetAngle();
							break;
						}
						case CameraTypeEnum.FullAnimation: {
							controller = new FullAnimation();
							break;
						}
						case CameraTypeEnum.Return2MaxOperatable: {
							controller = new Return2MaxOperatable();
							break;
						}
					}

					controller.setParam(param);

					CameraControllers[(int)type] = controller;
				}

				// The interpolation instances share the same Param.
				InterpControllerCurrent.setParam(param);
				InterpControllerNext.setParam(param);
			}

			private bool isUpperBodyTransEnable(CameraTypeEnum type) {
				switch(type) {
					case CameraTypeEnum.MaximumOperatable:
					case CameraTypeEnum.ElasticRotationForCounter:
						return true;
					default:
						return false;
				}
			}

			private void updateVrMode() {
			}
		}

		/// <summary>
		/// オプションのパラメータ。
		/// </summary>
		[via.attribute.DataMember]
		private OptionParam _Option = new OptionParam();

		[via.attribute.DataMember]
		private bool _IsDrawDebug;

		/// <summary>
		/// 旧カメラ制御を使うか。
		/// </summary>
		[via.attribute.DataMember]
		private bool IsOldCameraCtrl;

		/// <summary>
		/// カメラの制御を奪うのにかける時間（秒）
		/// </summary>
		[via.attribute.Description("カメラの制御を奪うのにかける時間")]
		[via.attribute.DataMember]
		private float _RobControlSec = 0.5f;

		/// <summary>
		/// ダメージを受けた場合にカメラの制御を奪うのにかける時間（秒）
		/// </summary>
		[via.attribute.Description("ダメージ時にカメラの制御を奪うのにかける時間")]
		[via.attribute.DataMember]
		private float RobControlSecOnDamage = 0.34f;

		/// <summary>
		/// カメラの制御を戻すのにかける時間（秒）
		/// </summary>
		[via.attribute.Description("カメラの制御を戻すのにかける時間")]
		[via.attribute.DataMember]
		private float _ReturnControlSec = 0.5f;

		/// <summary>
		/// イベントから戻る時のカメラをスムーズ補間する秒数
		/// </summary>
		[via.attribute.Description("イベントから戻る時のカメラをスムーズ補間する秒数")]
		[via.attribute.DataMember]
		private float SmoothSecOnReturnControl = 1.5f;

		/// <summary>
		/// 構え中の画角にするのにかける時間（秒）
		/// </summary>
		[via.attribute.Description("構え中の画角にするのにかける時間（秒）")]
		[via.attribute.DataMember]
		private float AimFOVStartSec = 0.1f;

		/// <summary>
		/// 構え中の画角にする時のカーブタイプ。
		/// </summary>
		[via.attribute.Description("構え中の画角にする時のカーブタイプ")]
		[via.attribute.DataMember]
		private via.curve.EaseType AimFOVStartEaseType;

		/// <summary>
		/// 構え中の画角から戻すのにかける時間（秒）
		/// </summary>
		[via.attribute.Description("構え中の画角から戻すのにかける時間（秒）")]
		[via.attribute.DataMember]
		private float AimFOVEndSec = 0.3f;

		/// <summary>
		/// 構え中の画角から戻す時のカーブタイプ。
		/// </summary>
		[via.attribute.Description("構え中の画角から戻す時のカーブタイプ")]
		[via.attribute.DataMember]
		private via.curve.EaseType AimFOVEndEaseType;

		/// <summary>
		/// プレイヤーカメラのパラメーター
		/// </summary>
		[via.attribute.Description("プレイヤーカメラのパラメーター")]
		[via.attribute.DataMember]
		private PlayerCameraParameter PlayerCameraParameter;

		/// <summary>
		/// 強制的に表示するFOV。
		/// </summary>
		private float _ForceNormalFov = 0;
		/// <summary>
		/// 強制的に表示するFOVへの変化時間。
		/// </summary>
		private float _ForceNormalFovChangeSec = 0;
		/// <summary>
		/// 強制的に表示するFOVへの変化のベースとなるFOV。
		/// </summary>
		private float _ForceChangeStartFov = 0;
		/// <summary>
		/// 現在使われている強制FOV値
		/// </summary>
		private float _CurrentForceNormalFov = 0;
		/// <summary>
		/// 強制的に表示するFOVへの変化の時間測定用。
		/// </summary>
		private TinyTimer _ForceNormalFovTimer = new TinyTimer();

		/// <summary>
		/// Elastic tuning copied into CameraCtrlParam each frame; ElasticRotation divides the three
		/// speed values by the yaw limit.
		/// </summary>
		[via.attribute.DataMember]
		private float ElasticReturn2OriginSec = 1f;
		[via.attribute.DataMember]
		private float ElasticReturnAngle = 45f;
		[via.attribute.DataMember]
		private float ElasticDecreaseSec = 0.05f;
		[via.attribute.DataMember]
		private float MaxSpeedOnElasticMode = 200f;
		[via.attribute.DataMember]
		private float MinDeltaSpeedOnElasticMode = 10f;
		[via.attribute.DataMember]
		private float MaxDeltaSpeedOnElasticMode = 500f;

		/// <summary>
		/// 左右回転カスタムコマンド情報のプレハブ。
		/// </summary>
		[via.attribute.DataMember]
		private via.Prefab LRCommandPrefab;
		/// <summary>
		/// 左右回転カスタムコマンド情報。
		/// </summary>
		private app.Command.CommandInfoSet LRCommand;
		/// <summary>
		/// 左右反転カスタムコマンド情報のプレハブ。
		/// </summary>
		[via.attribute.DataMember]
		private via.Prefab LRInverseCommandPrefab;
		/// <summary>
		/// 左右反転カスタムコマンド情報。
		/// </summary>
		private app.Command.CommandInfoSet LRInverseCommand;
		/// <summary>
		/// 上下回転カスタムコマンド情報のプレハブ。
		/// </summary>
		[via.attribute.DataMember]
		private via.Prefab UDCommandPrefab;
		/// <summary>
		/// 上下回転カスタムコマンド情報。
		/// </summary>
		private app.Command.CommandInfoSet UDCommand;
		/// <summary>
		/// 上下反転カスタムコマンド情報のプレハブ。
		/// </summary>
		[via.attribute.DataMember]
		private via.Prefab UDInverseCommandPrefab;
		/// <summary>
		/// 上下反転カスタムコマンド情報。
		/// </summary>
		private app.Command.CommandInfoSet UDInverseCommand;
		/// <summary>
		/// 左右回転コマンドの差し替え位置。
		/// </summary>
		private static readonly int LRCommandIndex = 3;
		/// <summary>
		/// 上下回転コマンドの差し替え位置。
		/// </summary>
		private static readonly int UDCommandIndex = 4;

		/// <summary>
		/// カウンター用の弾性回転を行うかどうか。
		/// </summary>
		private bool IsElasticRotationForCounter = false;

		/// <summary>
		/// 操作制限が入るときのデフォルトの左右の向きの限界
		/// </summary>
		[via.attribute.Description("操作制限が入るときのデフォルトの左右の向きの限界"), via.attribute.Slider(1.0, 179.0)]
		[via.attribute.DataMember]
		private float _ControlledAngleLRLimit = 70f;

		/// <summary>
		/// Starts at Normal, the enum default, so updateRotationDirection replaces no commands
		/// while the option stays Normal.
		/// </summary>
		private RotationDirectionType OldRotationDirectionType;
		/// <summary>
		/// Current yaw limit in degrees, moved each frame by updateLimitParam toward the
		/// animation's limit or the default one.
		/// </summary>
		private float CurrentControlledAngleLRLimit = 0;

		/// <summary>
		/// Per-frame lerp factor toward limits driven by the camera-range joint.
		/// </summary>
		[via.attribute.DataMember]
		[via.attribute.Description("アニメーションで左右向き限界を制御するときのブレンド率")]
		private float LimitBlendRateFromAnimation = 0.5f;

		/// <summary>
		/// Pivot orbit limits in degrees and speeds in degrees per second at full stick, used by
		/// the old path and passed to PivotRotation.
		/// </summary>
		[via.attribute.Description("外部の点を基準とした加算回転限界")]
		[via.attribute.DataMember]
		private float _LimitPivotRotationLR = 10.0f;

		[via.attribute.Description("外部の点を基準とした加算回転限界")]
		[via.attribute.DataMember]
		private float _LimitPivotRotationUD = 7.5f;
		[via.attribute.Description("外部の点を基準とした加算回転速度")]
		[via.attribute.DataMember]
		private float _SpeedPivotRotationLR = 80f;
		[via.attribute.Description("外部の点を基準とした加算回転速度")]
		[via.attribute.DataMember]
		private float _SpeedPivotRotationUD = 60f;

		/// <summary>
		/// 外部の点を中心に加算で回転制御するか
		/// </summary>
		[via.attribute.Description("外部の点を中心に加算で回転制御するか")]
		[via.attribute.DataMember]
		private bool _IsAddPivotRotation = false;

		/// <summary>
		/// Old-path pivot state: the rate eases in and out over _AddPivotRotationChangeSec, and the
		/// angles accumulate from the stick.
		/// </summary>
		private bool _IsOldAddPivotRotation = false;
		private float _AddPivotRotationLR = 0f;
		private float _AddPivotRotationUD = 0f;
		private float _PivotDistance = 0f;
		private float _AddPivotRotationRate = 0f;
		private float _OldAddPivotRotationRate = 0f;
		[via.attribute.Description("外部の点を中心とした加算回転量の適用・解除時間")]
		[via.attribute.DataMember]
		private float _AddPivotRotationChangeSec = 0.5f;
		private TinyTimer _AddPivotRotationTimer = new TinyTimer();

		/// <summary>
		/// パラメータリスト。
		/// </summary>
		[via.attribute.Description("パラメータリスト")]
		[via.attribute.DataMember]
		private System.Collections.Generic.List<ParamContainer> _Params = new System.Collections.Generic.List<ParamContainer>();

		/// <summary>
		/// 直立／しゃがみ間で体軸を入れ替えるのにかける時間（秒）
		/// </summary>
		private const float PostureParamTransitionSec = 0.333f;
		/// <summary>
		/// Runs only for switches between the stand/crouch pair and the other postures.
		/// </summary>
		private TinyTimer PostureParamTransitionTimer = new TinyTimer();

		/// <summary>
		/// アニメーションがカメラを制御するときのパラメータ。
		/// </summary>
		private via.vec3 ControlledCameraAngleOffset = via.vec3.Zero;

		/// <summary>
		/// 今のパラメーターコンテナー。
		/// </summary>
		private ParamContainer _CurrentParamContainer = null;
		/// <summary>
		/// 今回のポスチャーパラメータ。
		/// </summary>
		private PostureParam _NextPostureParam = null;
		/// <summary>
		/// 前回のポスチャーパラメータ。
		/// </summary>
		private PostureParam OldPostureParam;
		/// <summary>
		/// 現在のポスチャーパラメータ。
		/// </summary>
		private PostureParam _CurrentPostureParam = null;
		/// <summary>
		/// 前回、直立またはしゃがみの姿勢だったか。
		/// </summary>
		private bool IsOldStandOrCrouch;

		/// <summary>
		/// カメラのシェイク情報
		/// </summary>
		private CameraShakeParam _ShakeParam = new CameraShakeParam();

		/// <summary>
		/// 現在の負傷別パラメータ
		/// </summary>
		private InjuryParam _CurrentInjuryParam = null;
		/// <summary>
		/// 外部から来たパラメータ。
		/// </summary>
		private InjuryParam _ExternalInjuryParam = null;
		/// <summary>
		/// Set when a new external injury parameter arrives; applyInjuryParam applies it once and
		/// clears the flag.
		/// </summary>
		private bool _ExternalInjuryParamUpdated = false;

		/// <summary>
		/// ゲームカメラの画角。
		/// </summary>
		private float _IngameCameraFov = 0f;

		/// <summary>
		/// プレイヤーのアニメーション補間と、FOVの基本値補間とを行う。
		/// </summary>
		private float ChangeRate;
		/// <summary>
		/// 制御率。
		/// </summary>
		private float controlRate {
			get; set;
		} = 0;
		/// <summary>
		/// 上半身のトランスフォーム使用率。
		/// </summary>
		public float upperBodyTransformRate {
			get;
			private set;
		}
		/// <summary>
		/// 画角の規定値との操作権の遷移に使われるレート。
		/// 0で最大操作量で遷移後
		/// 1で独立した場合
		/// </summary>
		private float _FovControlRate;

		/// <summary>
		/// Aim zoom progress 0..1, raised over AimFOVStartSec while aiming and lowered over
		/// AimFOVEndSec otherwise; it also serves as the aim-assist rate.
		/// </summary>
		private float AimFOVControlRate = 0f;
		/// <summary>
		/// AimFOV使用時のEaseType。
		/// </summary>
		private via.curve.EaseType AimFOVEaseType;

		/// <summary>
		/// Inertia state for the old path's stick turning, separate from each controller's own.
		/// </summary>
		private TinyTimer _RotateHorizontalSpeedChangeTimer = new TinyTimer();
		private float _RotateHorizontalSpeedStart = 0f;
		private float _RotateHorizontalCurrentSpeed = 0f;
		private bool _IsRotateHorizontalStable = true;
		/// <summary>
		/// スティックの向きを判定するのに使う符号
		/// </summary>
		private float _RotateHorizontalSign = 0f;
		private float _RotateHorizontalSpeedChangeSec = 0f;

		private TinyTimer _RotateVerticalSpeedChangeTimer = new TinyTimer();
		private float _RotateVerticalSpeedStart = 0f;
		private float _RotateVerticalCurrentSpeed = 0f;
		private bool _IsRotateVerticalStable = true;
		/// <summary>
		/// スティックの向きを判定するのに使う符号
		/// </summary>
		private float _RotateVerticalSign = 0f;
		private float _RotateVerticalSpeedChangeSec = 0f;

		/// <summary>
		/// 角度の差分量を取る。
		/// </summary>
		private float AdditionalHorizontalRotation = 0f;
		/// <summary>
		/// 角度の差分量を取る。
		/// </summary>
		private float AdditionalVerticalRotation = 0f;

		/// <summary>
		/// Old-path blend ends: the pose at the last control change and the targets from the
		/// animation or posture chain, blended by ChangeRate.
		/// </summary>
		private via.vec3 OldCameraLocalPosition = via.vec3.Zero;
		private via.vec3 OldCameraPosition = via.vec3.Zero;
		private via.Quaternion OldCameraRotation = via.Quaternion.Identity;
		private via.vec3 DesiredWorldCameraPosition = via.vec3.Zero;
		private via.vec3 DesiredLocalCameraPosition = via.vec3.Zero;
		private via.vec3 LerpStartLocalPosition = via.vec3.Zero;
		private via.vec3 LerpEndLocalPosition = via.vec3.Zero;
		private via.Quaternion LerpEndRotation = via.Quaternion.Identity;
		private via.vec3 DefaultCameraJointOffset = new via.vec3(0f, 0.03f, 0.08f);

		private bool IsOldCameraFullyOperatable = true;
		private bool IsOldControlledByAnimation = false;

		/// <summary>
		/// Motion frame when the old path last began taking control.
		/// </summary>
		private float LerpStartFrame = 0f;
		/// <summary>
		/// Countdown of fully operable frames before the old path's manual offset is cleared.
		/// </summary>
		private int TimerClearControlledCamAngOfs = 0;
		/// <summary>
		/// ゲームステート初期ではクリアせず、入力がなにもない状態を連続した時にクリアするためのクリア待ちフレーム数
		/// </summary>
		private static readonly int WaitCountClearControlledCamAngOfs = 4;

		/// <summary>
		/// 開始回転値。
		/// </summary>
		private via.Quaternion InterpRotationStart = via.Quaternion.Identity;
		/// <summary>
		/// 終了回転値。
		/// </summary>
		private via.Quaternion InterpRotationEnd = via.Quaternion.Identity;
		/// <summary>
		/// 回転補間フレーム数。
		/// </summary>
		private float InterpRotationFrame = 0;
		/// <summary>
		/// 慣性付きか。
		/// </summary>
		private bool IsInterpRotationWithInertia = false;
		/// <summary>
		/// Drives the old-path rotation interpolation started by interpRotation.
		/// </summary>
		private TinyTimer InterpRotationTimer = new TinyTimer();

		/// <summary>
		/// Previous frame's controlRate, used to reset inertia on the frame controlRate first
		/// reaches 1.
		/// </summary>
		private float OldControlRate = 0f;

		/// <summary>
		/// 低い天井エリア時に加算するロール値（度）
		/// </summary>
		[via.attribute.DataMember]
		[via.attribute.DisplayName("低い天井エリアで加算するロール（度）")]
		private float LowCeilingAreaAdditionalRoll = -10f;

		/// <summary>
		/// 船揺れモーションの最大フレーム
		/// </summary>
		private float ShipShakeMaxFrame = 300f;

		/// <summary>
		/// 低い天井エリアの補間ブレンド率。
		/// </summary>
		private float LowCeilingAreaBlendRateInterpolationTimer = 0f;
		/// <summary>
		/// Eased 0..1 share of the low-ceiling roll, built from a timer that counts up inside the
		/// area and down outside it over 0.5 s.
		/// </summary>
		private float LowCeilingAreaBlendRate = 0f;

		private const float LowCeilingAreaBlendRateInterpolationSec = 0.5f;

		/// <summary>
		/// アニメで使用するカメラ揺れの上下移動上限値
		/// </summary>
		private const float MovementShakePositionYMin = -3f;
		private const float MovementShakePositionYMax = 3f;

		/// <summary>
		/// 階段揺れ用のブレンド率。
		/// </summary>
		private float StairsShakeBlendRateInterpolationTimer = 0f;
		[via.attribute.DisplayName("階段揺れのブレンド率")]
		[via.attribute.VolatileDataMember]
		[via.attribute.ReadOnly(true)]
		private float StairsShakeBlendRate = 0f;

		private const float StairsShakeBlendRateInterpolationSec = 0.2f;

		/// <summary>
		/// 船揺れ用のブレンド率。
		/// </summary>
		private bool IsShipShakeRequested;

		private float ShipShakeBlendRateInterpolationTimer = 0f;

		[via.attribute.VolatileDataMember]
		[via.attribute.DisplayName("船揺れのブレンド率")]
		[via.attribute.ReadOnly(true)]
		private float ShipShakeBlendRate;
		/// <summary>
		/// Playback position of the looping ship shake, advanced by DeltaTime and wrapped at
		/// ShipShakeMaxFrame; it resets to 0 once the shake is fully off.
		/// </summary>
		private float ShipShakeFrame = 0f;

		private const float ShipShakeBlendRateInterpolationSec = 0.5f;

		/// <summary>
		/// Farthest distance for the look ray and the aim-at-enemy check.
		/// </summary>
		private const float MaxLookTargetDistance = 50f;

		/// <summary>
		/// 各種カメラ揺れの値
		/// </summary>
		private via.vec3 MovementShakePosition = via.vec3.Zero;
		private via.Quaternion MovementShakeRotation = via.Quaternion.Identity;
		private via.vec3 ActionShakePosition = via.vec3.Zero;
		private via.Quaternion ActionShakeRotation = via.Quaternion.Identity;
		private via.vec3 PosturalShakePosition = via.vec3.Zero;
		private via.Quaternion PosturalShakeRotation = via.Quaternion.Identity;
		private via.vec3 DamageShakePosition = via.vec3.Zero;
		private via.Quaternion DamageShakeRotation = via.Quaternion.Identity;
		private via.vec3 OtherShakePosition = via.vec3.Zero;
		private via.Quaternion OtherShakeRotation = via.Quaternion.Identity;
		private via.vec3 CameraPositionWithMovementShake = via.vec3.Zero;
		private via.Quaternion CameraRotationWithMovementShake = via.Quaternion.Identity;
		private via.vec3 CameraPositionWithCameraShake = via.vec3.Zero;
		private via.Quaternion CameraRotationWithCameraShake = via.Quaternion.Identity;

		/// <summary>
		/// 射撃方向のレイ
		/// </summary>
		private via.Ray ShootRay = default(via.Ray);
		/// <summary>
		/// 視線方向のレイ
		/// </summary>
		private via.Ray LookRay = default(via.Ray);
		/// <summary>
		/// Hit list reused by the look ray, so no list is allocated each frame.
		/// </summary>
		private System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult> LookTargetHitResultList = new System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult>();
		private app.Collision.CollisionSystem.HitResult LookTargetHitResult = new app.Collision.CollisionSystem.HitResult();
		/// <summary>
		/// 注視点までの距離
		/// </summary>
		private float LookTargetDistance = 50f;

		/// <summary>
		/// カメラコントローラーに渡すパラメータ
		/// </summary>
		private CameraControllerParam CameraCtrlParam = new CameraControllerParam();
		/// <summary>
		/// 外部カメラ揺れの排他用
		/// </summary>
		private object ShakeCameraLock = new object();

		/// <summary>
		/// 背骨の回転を適用するかどうかのフラグ
		/// </summary>
		[via.attribute.DataMember]
		private bool IsBendSpine;

		/// <summary>
		/// Motion joint indices resolved in doStart; CamRange carries the angle limits, and the
		/// CamAdd joints carry the shake layers read in updateCameraShakeValue.
		/// </summary>
		private int CamAddMJointIndex;
		private int CamAddAJointIndex;
		private int CamAddPJointIndex;
		private int CamAddDJointIndex;
		private int CamAddOJointIndex;
		private int CamRangeJointIndex;

		/// <summary>
		/// エイムアシストのターゲットマーカー。
		/// </summary>
		private EnemyAimAssistController.Unit TargetMarker = null;

		private class AimAssistTargetInfo {
			/// <summary>ターゲットの割り当てインスタンスID。</summary>
			public int ownerID { get; private set; }
			/// <summary>ターゲットの割り当てインスタンスの距離。</summary>
			public float ownerDistanceSq { get; private set; }
			/// <summary>ターゲットの近さ（カメラからの距離）。</summary>
			public float distanceSq { get; private set; }
			/// <summary>画面中央からの距離の二乗。</summary>
			public float screenSq { get; private set; }
			/// <summary>用途的には aimAssistTargetMarkerController.Unit と同じものだけれど、かかわり方が違うので別物と考える。</summary>
			public EnemyAimAssistController.Unit aimAssistMarker { get; private set; }

			/// <summary>
			/// パラメータコンストラクタ。
			/// </summary>
			public AimAssistTargetInfo(int id, float ownerDistSq, float distSq, float scrSq, EnemyAimAssistController.Unit marker) {
				ownerID = id;
				ownerDistanceSq = ownerDistSq;
				distanceSq = distSq;
				screenSq = scrSq;
				aimAssistMarker = marker;
			}
		}

		/// <summary>
		/// IsGunAimStart is true only on the first frame of an aim, when the target marker is
		/// chosen.
		/// </summary>
		private bool IsGunAim = false;
		private bool IsGunAimStart = false;
		private System.Collections.Generic.List<AimAssistTargetInfo> AimAssistTargetInfoList = new System.Collections.Generic.List<AimAssistTargetInfo>();

		/// <summary>
		/// カメラの制御系の変形クラス。
		/// </summary>
		private BaseTransformSolver BaseTransSolver = null;
		private via.Camera Camera = null;
		private DOFController DOFController = null;
		/// <summary>
		/// プレイヤーのステータス。
		/// </summary>
		private IPlayerStatus PlayerStatus = null;
		private via.motion.Motion Motion;
		/// <summary>
		/// モーションマネージャー。
		/// </summary>
		private MotionManager MotionManager;
		/// <summary>
		/// 移動コントローラー。
		/// </summary>
		private MovementController MovementController;
		/// <summary>
		/// 入力取得。
		/// </summary>
		private Command.CommandUpdater Commander;

		/// <summary>
		/// 現在のカメラタイプ。
		/// </summary>
		private CameraTypeEnum CameraType = CameraTypeEnum.MaximumOperatable;
		/// <summary>
		/// Set by prepareToReleaseControlFromAnimation and cleared at the end of every lateUpdate,
		/// so the request lasts one frame.
		/// </summary>
		private bool IsReqPrepareToReleaseControlFromAnimation = false;
		/// <summary>
		/// Last frame's isSetMotionExternalTask; updatePostureParam uses it to catch the frame an
		/// external task ends.
		/// </summary>
		private bool IsOldSetExternalTask = false;

		private via.Joint _CameraJoint;
		private via.Joint HeadJoint = null;

		/// <summary>
		/// 角度制限の下限。
		/// </summary>
		private float _CurrentXRotateLowerLimit = 0;
		/// <summary>
		/// 角度制限の上限。
		/// </summary>
		private float _CurrentXRotateUpperLimit = 0;
		/// <summary>
		/// アニメーションによる画角の適用率。
		/// </summary>
		private float AnimatedFovRate = 0;

		/// <summary>
		/// 敵がいるかどうか
		/// </summary>
		public bool isEnemyDetected { get; private set; } = false;
		/// <summary>
		/// サーミスタ熱源センサー等のデバイスを装備したことで、待ち状態になり位置を調整するまで操作を受け付けてはならない場合
		/// </summary>
		public bool isWaitingForOperation { get; private set; } = false;

		/// <summary>
		/// 前回のカメラ回転
		/// </summary>
		private via.Quaternion PrevCameraRotation = via.Quaternion.Identity;

		/// <summary>
		/// カメラの親（頭）ジョイントのワールド行列。
		/// </summary>
		private via.mat4 CameraParentWorldMatrix {
			get {
				// Head joint world matrix; controller local positions are in this joint's space.
				return HeadJoint.WorldMatrix;
			}
		}

		/// <summary>
		/// メインカメラ。
		/// </summary>
		public via.Camera camera {
			get {
				return Camera;
			}
		}

		/// <summary>
		/// カメラ位置。
		/// </summary>
		public via.vec3 CameraPosition {
			get;
			private set;
		}

		/// <summary>
		/// カメラ回転。
		/// </summary>
		public via.Quaternion CameraRotation {
			get;
			private set;
		}

		/// <summary>
		/// カメラ画角。
		/// </summary>
		public float CameraFov {
			get;
			private set;
		}

		/// <summary>
		/// 操作によるカメラ位置。
		/// </summary>
		public via.vec3 OperatedCameraPos {
			get;
			private set;
		}

		/// <summary>
		/// 操作によるカメラ回転。
		/// </summary>
		public via.Quaternion OperatedCameraRot {
			get;
			private set;
		}

		/// <summary>
		/// 目標のカメラ回転。
		/// </summary>
		public via.Quaternion DesiredCameraRot {
			get;
			private set;
		}

		/// <summary>
		/// 目標のカメラ画角。
		/// </summary>
		public float DesiredCameraFov {
			get;
			private set;
		}

		public float defaultControlledAngleLRLimit {
			get {
				return _ControlledAngleLRLimit;
			}
		}

		public float currentControlledAngleLRLimit {
			get {
				return CurrentControlledAngleLRLimit;
			}
		}

		public float currentXRotateLowerLimit {
			get {
				return _CurrentXRotateLowerLimit;
			}
		}

		public float currentXRotateUpperLimit {
			get {
				return _CurrentXRotateUpperLimit;
			}
		}

		public float currentWaistRotationRate {
			get {
				return _CurrentPostureParam.WaistRotationRate;
			}
		}

		public float currentStomachRotationRate {
			get {
				return _CurrentPostureParam.StomachRotationRate;
			}
		}

		public float currentChestRotationRate {
			get {
				return _CurrentPostureParam.ChestRotationRate;
			}
		}

		/// <summary>
		/// 移動揺れ込みのカメラ位置。
		/// </summary>
		public via.vec3 cameraPositionWithMovementShake {
			get {
				return CameraPositionWithMovementShake;
			}
		}

		/// <summary>
		/// 移動揺れ込みのカメラ回転。
		/// </summary>
		public via.Quaternion cameraRotationWithMovementShake {
			get {
				return CameraRotationWithMovementShake;
			}
		}

		/// <summary>
		/// 射撃方向のレイ。
		/// </summary>
		public via.Ray shootRay {
			get {
				// In stereo VR both rays come from head tracking rather than the camera.
				if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
					return SingletonBehavior<app.vr.VrManager>.Instance.HmdTrackingController.LookRayWithTracking;
				}
				return ShootRay;
			}
		}

		/// <summary>
		/// 視線方向のレイ。
		/// </summary>
		public via.Ray lookRay {
			get {
				if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
					return SingletonBehavior<app.vr.VrManager>.Instance.HmdTrackingController.LookRayWithTracking;
				}
				return LookRay;
			}
		}

		/// <summary>
		/// 強制FOVを考慮したゲームカメラの画角。
		/// </summary>
		private float IngameCameraFov {
			get {
				// A positive forced value overrides the option-based FOV.
				if (_CurrentForceNormalFov > 0f) {
					return _CurrentForceNormalFov;
				}
				return _IngameCameraFov;
			}
		}

		public float aimFOVControlRate {
			get {
				return AimFOVControlRate;
			}
		}

		/// <summary>
		/// オプションのパラメータを設定する。
		/// </summary>
		public void setOptionParam(OptionParam param) {
			// null is ignored, and the values are copied, so later edits to the argument have no
			// effect.
			if (param == null) {
				return;
			}
			_Option.copyFrom(param);
		}

		/// <summary>
		/// オプションのパラメータを取得する。
		/// </summary>
		public OptionParam getOptionParam() {
			// Returns the live instance, so changes made to it take effect directly.
			return _Option;
		}

		protected override void doAwake() {
			// Components must be gathered before the shared controller param is filled and the
			// solver built, since the controllers keep the param's references.
			base.doAwake();
			gatherComponents();

			CameraCtrlParam.PlayerStatus = PlayerStatus;
			CameraCtrlParam.Commander = Commander;
			CameraCtrlParam.Trans = GameObject.Transform;
			CameraCtrlParam.CameraJoint = GameObject.Transform.getJointByHash(PlayerJoint.Hash.Cam);
			CameraCtrlParam.MotManager = MotionManager;
			CameraCtrlParam.Motion = Motion;
			BaseTransSolver = new BaseTransformSolver(CameraCtrlParam);

			_CameraJoint = GameObject.Transform.getJointByHash(PlayerJoint.Hash.Cam);
			HeadJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Head);

			// Sets the Stand posture and the NormalIdle limits directly, without blending.
			initializePostureParam();

			// Each valid prefab is instantiated once as a child of the player; an invalid one
			// leaves its command set null, and that direction is never replaced.
			createCommandInfoSet(LRCommandPrefab, ref LRCommand);
			createCommandInfoSet(LRInverseCommandPrefab, ref LRInverseCommand);
			createCommandInfoSet(UDCommandPrefab, ref UDCommand);
			createCommandInfoSet(UDInverseCommandPrefab, ref UDInverseCommand);
		}

		protected override void doStart() {
			base.doStart();

			// The camera starts facing the player's direction, and every rotation history field is
			// seeded with it so no blend starts from identity.
			setCameraTransformRotation(GameObject.Transform.Rotation);
			CameraRotation = getCameraTransformRotation();
			OperatedCameraRot = CameraRotation;
			OldCameraRotation = CameraRotation;
			PrevCameraRotation = CameraRotation;
			IsOldCameraFullyOperatable = true;
			IsOldControlledByAnimation = false;
			ChangeRate = 1f;
			controlRate = 0f;

			MotionManager.prepareForReference();

			if (Motion != null) {
				CamRangeJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamRange);
				CamAddMJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamAdd_M);
				CamAddAJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamAdd_A);
				CamAddPJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamAdd_P);
				CamAddDJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamAdd_D);
				CamAddOJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.CamAdd_O);

				// 船揺れモーションの長さを取得する
				via.motion.MotionInfo shipShakeInfo = new via.motion.MotionInfo();
				// The ship shake length comes from that motion's end frame when the motion info
				// exists; otherwise 300 stays.
				if (Motion.getMotionInfo(1u, 1000u, shipShakeInfo)) {
					ShipShakeMaxFrame = shipShakeInfo.MotionEndFrame;
				}
			}

			for (uint layerIndex = 0; layerIndex < Motion.Layer.Count; ++layerIndex) {
				MotionManager.InterpolationJointGroup.setGroup(layerIndex, PlayerDefine.JointGroup.NoInterpolation, PlayerJoint.Hash.CamRange, false);
				MotionManager.InterpolationJointGroup.setInterpolation(layerIndex, PlayerDefine.JointGroup.NoInterpolation, 0f, 0f, true);
			}

			// Saved camera options are applied last, once the camera and components exist.
			SingletonBehavior<SaveDataManager>.Instance.applayCameraOption(this);
		}

		public override void update() {
			// update runs before lateUpdate: the direction commands are swapped first, then the
			// control rate and FOV target that lateUpdate uses are computed.
			updateRotationDirection();
			updateInternal();
		}

		public override void lateUpdate() {
			// These reset every frame; only the old path's stick reads set the input speeds again.
			inputHorizontalRotationSpeed = 0f;
			inputVerticalRotationSpeed = 0f;
			normalizedHorizontalRotationSpeed = 0f;
			normalizedVerticalRotationSpeed = 0f;

			// Without a main camera nothing else runs.
			if (Camera == null) {
				return;
			}

			isEnemyDetected = false;

			// エイムアシストのターゲットを探す
			if (SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance != null) {
				var enemyList = SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.getAimAssistTargetList();
				AimAssistTargetInfoList.Clear();
				// Targets are chosen only on the first aim frame, and the marker then stays until
				// the next aim starts.
				if (IsGunAimStart) {
					TargetMarker = null;
					if (_Option.IsEnableAimAssistOption) {
						via.vec3 cameraPos = Camera.GameObject.Transform.Position;
						via.vec3 cameraDir = -Camera.GameObject.Transform.AxisZ;
						// If the view already rests on an enemy, no assist target is picked.
						if (!checkAimAtEnemy(cameraPos, cameraDir, MaxLookTargetDistance)) {
							int ownerID = 0;
							foreach (EnemyActionController enemy in enemyList) {
								++ownerID;
								float ownerDistanceSq = MathEx.distanceSq(cameraPos, enemy.GameObject.Transform.Position);
								foreach (EnemyAimAssistController.Unit marker in enemy.aimAssistTargetMarkers) {
									float distanceSq = MathEx.distanceSq(cameraPos, marker.position);
									// Markers farther than 20 units (400 squared), or outside a
									// screen circle of half the view width times
									// aimAssistScreenThreshold measured from the screen centre,
									// are dropped.
									float maxDistanceSq = 400f;
									if (maxDistanceSq < distanceSq) {
										continue;
									}

									via.Size viewSize = via.SceneManager.MainView.Size;
									via.vec2 screenPos = via.math.worldPos2ScreenPos(marker.position, Camera.ViewMatrix, Camera.ProjectionMatrix, viewSize);
									float screenThreshold = viewSize.w * 0.5f;
									screenPos.x -= screenThreshold;
									screenPos.y -= viewSize.h * 0.5f;
									screenThreshold *= PlayerCameraParameter.aimAssistScreenThreshold;
									float screenSq = via.vector.lengthSq(screenPos);
									if (screenThreshold * screenThreshold < screenSq) {
										continue;
									}

									AimAssistTargetInfoList.Add(new AimAssistTargetInfo(ownerID, ownerDistanceSq, distanceSq, screenSq, marker));
								}
							}

							// Markers of different enemies sort by that enemy's distance, nearest
							// first; ties and markers of the same enemy sort by closeness to the
							// screen centre. ownerID is the enemy's position in the list, so one
							// enemy's markers share an ID.
							AimAssistTargetInfoList.Sort((AimAssistTargetInfo a, AimAssistTargetInfo b) => {
								if (a.ownerID != b.ownerID) {
									if (a.ownerDistanceSq < b.ownerDistanceSq) {
										return -1;
									}
									if (b.ownerDistanceSq < a.ownerDistanceSq) {
										return 1;
									}
								}
								return a.screenSq.CompareTo(b.screenSq);
							});

							// The first marker in that order with no EffectCheckBullet hit on the
							// way becomes the target.
							foreach (AimAssistTargetInfo info in AimAssistTargetInfoList) {
								via.vec3 markerPos = info.aimAssistMarker.position;
								bool isBlocked = SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(cameraPos, markerPos, app.Collision.CollisionSystem.Filter.EffectCheckBullet, false);
								if (!isBlocked) {
									TargetMarker = info.aimAssistMarker;
									break;
								}
							}
						}
					}
				}
			}

			// Parameter updates come before the camera type decision, because the type and the
			// controllers read the posture, limits and animation flag.
			updatePostureParam();
			updateLowCeilingAreaBlendRate();
			updateStairShakeBlendRate();
			updateShipShakeBlendRate();
			updateLimitParam();
			checkControlledByAnimation();

			// isChanged marks a change of control for the old path: full control toggled, or,
			// while not fully operable, the pivot mode or the animation control toggled.
			bool isCameraFullyOperatable = PlayerStatus.isCameraFullyOperatable;
			bool isChanged = false;
			if (isCameraFullyOperatable != IsOldCameraFullyOperatable) {
				isChanged = true;
				if (isCameraFullyOperatable) {
					// Regaining full control starts the offset-clear countdown and holds the
					// camera until the player acts.
					TimerClearControlledCamAngOfs = WaitCountClearControlledCamAngOfs;
					isWaitingForOperation = true;
				}
			}
			else if (!isCameraFullyOperatable) {
				if (_IsAddPivotRotation != _IsOldAddPivotRotation) {
					isChanged = true;
				}
				else if (!_IsAddPivotRotation && IsControlledByAnimation != IsOldControlledByAnimation) {
					isChanged = true;
				}
			}

			// Type decision, param fill and solver update must run in this order, since each step
			// reads what the one before it wrote.
			updateCameraType();
			updateCameraControllerParam();
			BaseTransSolver.update();
			// upperBodyTransformRate comes from the old control rate or from the solver, matching
			// the path in use.
			if (IsOldCameraCtrl) {
				upperBodyTransformRate = controlRate;
			}
			else {
				upperBodyTransformRate = BaseTransSolver.upperBodyTransformRate;
			}

			// A control change restarts the old path's blend from the current camera pose, stored
			// relative to the head joint.
			if (isChanged) {
				OldCameraPosition = CameraPosition;
				OldCameraRotation = CameraRotation;
				ChangeRate = 0f;
				LerpStartLocalPosition = MathEx.multiply(MathEx.inverse(CameraParentWorldMatrix), CameraPosition);
				if (isCameraFullyOperatable != IsOldCameraFullyOperatable) {
					if (isCameraFullyOperatable) {
						controlRate = 1f;
						OperatedCameraRot = CameraRotation;
						fitLimitParamToCurrentRotation();
					}
					else {
						controlRate = 0f;
						// Losing control samples the motion _RobControlSec ahead, at 60 frames per
						// second, for the old path's blend target, as AnimationBase.start does for
						// the solver.
						float currentFrame = MotionManager.getMotionFrame(0);
						LerpStartFrame = currentFrame;
						MotionManager.updateMotionForReference(0, _RobControlSec * 60f + currentFrame);
						via.Quaternion lerpRot;
						MotionManager.getLocalPosRotForReference(PlayerJoint.Hash.Cam, out LerpEndLocalPosition, out lerpRot);
						via.vec3 lerpPos;
						MotionManager.getWorldPosRotForReference(PlayerJoint.Hash.Cam, out lerpPos, out LerpEndRotation);
					}
				}
			}
			else if (OldControlRate < 1f && controlRate >= 1f) {
				resetInertia();
			}

			IsOldCameraFullyOperatable = PlayerStatus.isCameraFullyOperatable;
			IsOldControlledByAnimation = IsControlledByAnimation;

			if (PlayerStatus.isCameraFullyOperatable) {
				// Counts down on fully operable frames. Set to 4 on regaining control, it clears
				// the offset on the fourth frame counting the change frame, and on every frame
				// after.
				TimerClearControlledCamAngOfs = via.math.max(0, TimerClearControlledCamAngOfs - 1);
				if (TimerClearControlledCamAngOfs <= 0) {
					ControlledCameraAngleOffset = via.vec3.Zero;
				}
				updateOperatedCameraAngle();
				updateOperatedCameraPos();
				// The position blends by ChangeRate from the stored start, re-placed on the moving
				// head, to the posture-chain target.
				CameraPosition = via.vector.lerp(MathEx.multiply(CameraParentWorldMatrix, LerpStartLocalPosition), DesiredWorldCameraPosition, ChangeRate);
			}
			else if (IsControlledByAnimation || _IsAddPivotRotation) {
				// Under animation or pivot control there is no manual offset; while control is
				// still being taken the old stick rotation keeps running.
				ControlledCameraAngleOffset = via.vec3.Zero;
				if (controlRate < 1f) {
					updateOperatedCameraAngle();
				}
				updateFullControlledByAnimation();
				via.vec3 localPos = via.vector.lerp(LerpStartLocalPosition, DesiredLocalCameraPosition, ChangeRate);
				CameraPosition = MathEx.multiply(CameraParentWorldMatrix, localPos);
			}
			else {
				if (controlRate < 1f) {
					updateOperatedCameraAngle();
				}
				updateControlledCamera();
				via.vec3 localPos = via.vector.lerp(LerpStartLocalPosition, DesiredLocalCameraPosition, ChangeRate);
				CameraPosition = MathEx.multiply(CameraParentWorldMatrix, localPos);
			}

			// An interpRotation blend overrides the rotation while it runs; with inertia it starts
			// from the live operated rotation, otherwise from the rotation at the request.
			if (InterpRotationTimer.isSet) {
				InterpRotationTimer.update();
				if (!InterpRotationTimer.isOver) {
					float interpRate = InterpRotationTimer.timerRatio;
					if (IsInterpRotationWithInertia) {
						CameraRotation = via.quaternion.slerp(OperatedCameraRot, InterpRotationEnd, interpRate);
					}
					else {
						CameraRotation = via.quaternion.slerp(InterpRotationStart, InterpRotationEnd, interpRate);
					}
				}
				else {
					InterpRotationTimer.clear();
					ChangeRate = 1f;
				}
			}
			// Without one, the rotation blends by ChangeRate from the pose at the last change to
			// the target.
			if (!InterpRotationTimer.isSet) {
				CameraRotation = via.quaternion.slerp(OldCameraRotation, DesiredCameraRot, ChangeRate);
			}

			DesiredCameraFov = IngameCameraFov;
			// _FovControlRate is 0 here, so CameraFov takes the target directly.
			CameraFov = via.math.lerp(CameraFov, DesiredCameraFov, 1f - _FovControlRate);
			// The camera joint's X scale carries an animated FOV, clamped to 1..150 and mixed in
			// by AnimatedFovRate from its Z scale.
			if (AnimatedFovRate > 0f) {
				via.vec3 jointScale = _CameraJoint.LocalScale;
				float animatedFov = via.math.clamp(jointScale.x, 1f, 150f);
				CameraFov = via.math.lerp(CameraFov, animatedFov, AnimatedFovRate);
			}

			// In debug follow mode the camera object is left as it is.
			if (PlayerStatus.IsDebugCameraFollowMove) {
				return;
			}

			// The solver's output replaces the old path's position and rotation here, so
			// everything below uses the solver's pose.
			if (!IsOldCameraCtrl) {
				CameraPosition = MathEx.multiply(CameraParentWorldMatrix, BaseTransSolver.localPosition);
				CameraRotation = BaseTransSolver.rotation;
			}

			// Rotation change since last frame, normalized by the maximum speeds for the exposed
			// speed properties.
			via.vec3 deltaAngle = via.quaternion.eulerAngle(CameraRotation * MathEx.inverse(PrevCameraRotation), via.math.RotationOrder.ZXY);
			normalizedHorizontalRotationSpeed = via.math.clamp(via.math.rad2deg(deltaAngle.y) / (getHorizontalMaxRotationSpeed() * via.Application.ElapsedSecond), -1f, 1f);
			normalizedVerticalRotationSpeed = via.math.clamp(via.math.rad2deg(deltaAngle.x) / (getVerticalMaxRotationSpeed() * via.Application.ElapsedSecond), -1f, 1f);
			PrevCameraRotation = CameraRotation;

			updateCameraShakeValue();
			// Shakes stack in a fixed order: movement and postural shake form the movement-shaken
			// pose, then action, damage and other rotations go on top; only movement shake moves
			// the position.
			CameraPositionWithMovementShake = CameraPosition + MathEx.multiplyNormal(CameraRotation, MovementShakePosition);
			CameraRotationWithMovementShake = PosturalShakeRotation * MovementShakeRotation * CameraRotation;
			CameraPositionWithCameraShake = CameraPositionWithMovementShake;
			CameraRotationWithCameraShake = OtherShakeRotation * DamageShakeRotation * ActionShakeRotation * CameraRotationWithMovementShake;

			// In stereo VR, unless forced, the transform is left to the VR code; the FOV is still
			// written.
			if (!app.vr.VrManager.IsStereoModeWithInstanceCheck || SingletonBehavior<app.vr.VrManager>.Instance.ForceVrMode) {
				Camera.GameObject.Transform.Position = CameraPositionWithCameraShake;
				setCameraTransformRotation(CameraRotationWithCameraShake);
			}
			Camera.VerticalEnable = false;
			Camera.FOV = CameraFov;

			ShootRay.from = Camera.GameObject.Transform.Position;
			// ShootRay uses the unflipped rotation's +Z and leaves out action shake; LookRay
			// follows the camera transform's -Z, which includes it.
			ShootRay.dir = MathEx.multiplyNormal(OtherShakeRotation * DamageShakeRotation * CameraRotationWithMovementShake, via.vec3.AxisZ);
			LookRay.from = Camera.GameObject.Transform.Position;
			LookRay.dir = -Camera.GameObject.Transform.AxisZ;

			// 注視点までの距離を求める
			float lookDistance = MaxLookTargetDistance;
			// The first hit that isn't tagged Player and is unlabelled, or labelled as an enemy or
			// event character, sets the distance; a bullet-filter ray up to that distance can then
			// shorten it.
			if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(LookRay.from, LookRay.dir, lookDistance, LookTargetHitResultList, app.Collision.CollisionSystem.Filter.PressCheckDefault, false)) {
				foreach (app.Collision.CollisionSystem.HitResult hitResult in LookTargetHitResultList) {
					if (hitResult.GameObject == null || hitResult.GameObject.Tag == "Player") {
						continue;
					}
					ObjectLabel label = hitResult.GameObject.getComponent<ObjectLabel>();
					if (label == null || label.hasSameGroupObjectID(Group.Enemy) || label.hasSameGroupObjectID(Group.EventChara)) {
						LookTargetHitResult = hitResult;
						lookDistance = via.vector.distance(LookRay.from, hitResult.Position);
						break;
					}
				}
			}
			if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(LookRay.from, LookRay.dir, lookDistance, ref LookTargetHitResult, app.Collision.CollisionSystem.Filter.EffectCheckBullet, false)) {
				lookDistance = via.vector.distance(LookRay.from, LookTargetHitResult.Position);
			}
			LookTargetDistance = lookDistance;

			if (DOFController != null) {
				// Codex-related upper actions use a smaller sensor size for the focus request; all
				// others use 0.023.
				float sensorSize = 0.023f;
				switch (PlayerStatus.upperActionID) {
					case PlayerDefine.UpperActionID.CommonForceCodexStart:
					case PlayerDefine.UpperActionID.CommonForceCodexIdle:
					case PlayerDefine.UpperActionID.CommonForceCodexMove:
					case PlayerDefine.UpperActionID.CommonForceCodexEnd:
					case PlayerDefine.UpperActionID.CommonForceCodexInstallStart:
					case PlayerDefine.UpperActionID.CommonForceCodexInstall:
					case PlayerDefine.UpperActionID.CommonForceCodexOperation:
					case PlayerDefine.UpperActionID.HandsCodexStart:
					case PlayerDefine.UpperActionID.HandsCodexIdle:
					case PlayerDefine.UpperActionID.HandsCodexMove:
					case PlayerDefine.UpperActionID.HandsCodexEnd:
					case PlayerDefine.UpperActionID.MeleeCodexStart:
					case PlayerDefine.UpperActionID.MeleeCodexIdle:
					case PlayerDefine.UpperActionID.MeleeCodexMove:
					case PlayerDefine.UpperActionID.MeleeCodexEnd:
					case PlayerDefine.UpperActionID.GunCodexStart:
					case PlayerDefine.UpperActionID.GunCodexIdle:
					case PlayerDefine.UpperActionID.GunCodexMove:
					case PlayerDefine.UpperActionID.GunCodexEnd:
					case PlayerDefine.UpperActionID.ItemCodexStart:
					case PlayerDefine.UpperActionID.ItemCodexIdle:
					case PlayerDefine.UpperActionID.ItemCodexMove:
					case PlayerDefine.UpperActionID.ItemCodexEnd:
						sensorSize = 0.01f;
						break;
				}
				var viewPointData = new DOFController.ViewPointControlData() {
					Enabled = _Option.IsEnableViewPointDOFOption,
					SensorSize = sensorSize,
					FocusDistance = LookTargetDistance
				};
				DOFController.requestViewPointControl(viewPointData);
			}

			// The old-path pivot orbit moves the camera transform after it has been written.
			if (IsOldCameraCtrl) {
				updateAddPivotRotation();
			}

			OldControlRate = controlRate;
			// One-off rotation additions last a single frame.
			AdditionalHorizontalRotation = 0f;
			AdditionalVerticalRotation = 0f;
			IsReqPrepareToReleaseControlFromAnimation = false;
			IsOldSetExternalTask = PlayerStatus.isSetMotionExternalTask;
		}

		protected override void doOnDestroy() {
			base.doOnDestroy();
			releaseComponents();
		}

		/// <summary>
		/// リスタート時の初期化。
		/// </summary>
		public virtual void restart() {
			// Treats the camera as fully operable last frame, drops the pivot and counter modes
			// and stops waiting for operation.
			IsOldCameraFullyOperatable = true;
			clearAddPivotRotation();
			isWaitingForOperation = false;
			IsElasticRotationForCounter = false;
		}

		public void resetPosition() {
		}

		/// <summary>
		/// カメラの回転をプレイヤーの向きにリセットする。
		/// </summary>
		public void resetRotation() {
			setCameraTransformRotation(GameObject.Transform.Rotation);
			OperatedCameraRot = getCameraTransformRotation();
			CameraRotation = getCameraTransformRotation();
			OldCameraRotation = CameraRotation;
			DesiredCameraRot = getCameraTransformRotation();
			resetInertia();
			// CameraCtrlParam.CameraRotation is written before the solver reset because each
			// controller copies it.
			CameraCtrlParam.CameraRotation = CameraRotation;
			BaseTransSolver.resetRotation();
		}

		/// <summary>
		/// 画角をカメラの値にリセットする。
		/// </summary>
		public void resetFov() {
			// Takes both the current and the target FOV from the camera.
			CameraFov = Camera.FOV;
			DesiredCameraFov = Camera.FOV;
		}

		/// <summary>
		/// カメラのトランスフォームに回転を設定する（Y軸で反転させる）。
		/// </summary>
		public void setCameraTransformRotation(via.Quaternion rot) {
			// The camera transform holds the rotation turned half a turn about its own Y axis; the
			// first assignment sets that axis before the flip is built.
			Camera.GameObject.Transform.Rotation = rot;
			via.Quaternion flipRotation = via.quaternion.makeRotationAxis(Camera.GameObject.Transform.AxisY, (float)System.Math.PI);
			Camera.GameObject.Transform.Rotation = via.quaternion.mul(rot, flipRotation);
		}

		/// <summary>
		/// カメラのトランスフォームから回転を取得する（Y軸で反転させる）。
		/// </summary>
		public via.Quaternion getCameraTransformRotation() {
			// Undoes setCameraTransformRotation: a second half turn about the same Y axis gives
			// back the stored rotation.
			via.Quaternion flipRotation = via.quaternion.makeRotationAxis(Camera.GameObject.Transform.AxisY, (float)System.Math.PI);
			return via.quaternion.mul(Camera.GameObject.Transform.Rotation, flipRotation);
		}

		public via.vec3 getCameraTransformPosition() {
			return Camera.GameObject.Transform.Position;
		}

		/// <summary>
		/// 強制的に表示するFOVを設定する。
		/// </summary>
		public void setForceNormalFov(float fov, float sec) {
			// A positive FOV ramps in from the current FOV over sec; zero or less ends a forced
			// FOV.
			if (fov > 0f) {
				_ForceNormalFov = fov;
				_ForceNormalFovTimer.set(sec, false, TinyTimer.Mode.Up);
				_ForceChangeStartFov = CameraFov;
				return;
			}
			clearForceNormalFov(sec);
		}

		/// <summary>
		/// 強制的に表示するFOVを解除する。
		/// </summary>
		public void clearForceNormalFov(float sec) {
			// Nothing happens when no forced FOV is active; otherwise the timer counts down and
			// updateInternal blends back to the normal FOV.
			if (_ForceNormalFov <= 0f) {
				return;
			}
			_ForceNormalFovChangeSec = sec;
			_ForceChangeStartFov = _ForceNormalFov;
			_ForceNormalFov = 0f;
			_ForceNormalFovTimer.set(sec, false, TinyTimer.Mode.Down);
		}

		/// <summary>
		/// 左右の回転を加算する（度）。
		/// </summary>
		public void addHorizontalRotation(float angle) {
			// Wraps into -180..180 before adding, so 270 becomes -90; the sum lasts until the end
			// of the next lateUpdate.
			angle = MathEx.repeat(angle, 360f);
			if (180f < angle) {
				angle -= 360f;
			}
			AdditionalHorizontalRotation += angle;
		}

		/// <summary>
		/// 上下の回転を加算する（度）。
		/// </summary>
		public void addVerticalRotation(float angle) {
			angle = MathEx.repeat(angle, 360f);
			if (180f < angle) {
				angle -= 360f;
			}
			// Stored with its sign flipped; updateOperatedCameraAngle and the controllers add the
			// stored value.
			AdditionalVerticalRotation -= angle;
		}

		public void startAddPivotRotation(float distance) {
			// The pivot orbit only moves the camera with a positive distance.
			_IsAddPivotRotation = true;
			_PivotDistance = distance;
		}

		public void endAddPivotRotation() {
			_IsAddPivotRotation = false;
			clearAddPivotRotation();
		}

		public void startElasticRotationForCounter() {
			IsElasticRotationForCounter = true;
		}

		public void endElasticRotationForCounter() {
			IsElasticRotationForCounter = false;
		}

		/// <summary>
		/// モーションのカメラ位置へ回転を補間する。
		/// </summary>
		public void interpRotation(float startSec, float sec, float motionFrame, via.vec3 originalPosAtStartOfMotion, via.Quaternion originalRotAtStartOfMotion, uint bankID, uint bankType, uint motionID, uint jointMaskID, via.motion.MotionJackFsm jackFsm) {
			// Does nothing without a jack FSM. Otherwise it samples the camera joint at
			// motionFrame of the given motion through the FSM, stores the end pose and start
			// position for InterpRotation2FullAnim, starts the old path's rotation timer and
			// requests the type change after startSec.
			if (jackFsm == null) {
				return;
			}

			via.Quaternion startRotation = CameraRotation;
			MotionManager.updateMotionForReference(bankID, bankType, motionID, jointMaskID, motionFrame, jackFsm);
			via.vec3 endWorldPos;
			via.Quaternion endWorldRot;
			MotionManager.getWorldPosRotForReference(PlayerJoint.Hash.Cam, out endWorldPos, out endWorldRot);
			via.vec3 endLocalPos;
			via.Quaternion endLocalRot;
			MotionManager.getLocalPosRotForReference(PlayerJoint.Hash.Cam, out endLocalPos, out endLocalRot);
			via.mat4 rootMatrix = MotionManager.getWorldMatrixForReference(HumanJoint.Hash.root);
			// End position relative to the motion's root.
			via.vec3 endPosFromRoot = MathEx.multiply(MathEx.inverse(rootMatrix), endWorldPos);

			via.vec3 startMotionPos;
			via.Quaternion startMotionRot;
			MotionManager.calcWorldPosRot(PlayerJoint.Hash.Cam, jackFsm, bankID, bankType, motionID, jointMaskID, 0f, out startMotionPos, out startMotionRot);

			CameraCtrlParam.CamPosFromRootAtStartOfMotion = startMotionPos;
			CameraCtrlParam.AnimLerpEndLocalPositionFromRoot = endPosFromRoot;
			CameraCtrlParam.AnimLerpEndLocalPosition = endLocalPos;

			via.Quaternion endRotation = endWorldRot * originalRotAtStartOfMotion;
			// If an interpolation is already running, the new one starts from the fixed start
			// rotation; otherwise it eases from the live operated rotation.
			IsInterpRotationWithInertia = !InterpRotationTimer.isSet;
			InterpRotationStart = startRotation;
			InterpRotationEnd = endRotation;
			// sec converted to 60-per-second frames.
			InterpRotationFrame = sec * 60f;
			InterpRotationTimer.setFromFrame(InterpRotationFrame, false, TinyTimer.Mode.Up);

			CameraCtrlParam.AnimLerpEndRotation = endRotation;
			CameraCtrlParam.AnimLerpEndMotionFrame = motionFrame;
			CameraCtrlParam.OriginalPosAtStartOfMotion = originalPosAtStartOfMotion;
			CameraCtrlParam.OriginalRotAtStartOfMotion = originalRotAtStartOfMotion;
			// The parent's rotation at the start, or identity with no parent, lets
			// InterpRotation2FullAnim follow later parent turns.
			CameraCtrlParam.ParentRotAtStartOfMotion = via.Quaternion.Identity;
			if (GameObject.Transform.Parent != null) {
				CameraCtrlParam.ParentRotAtStartOfMotion = GameObject.Transform.Parent.Rotation;
			}

			BaseTransSolver.changeType(CameraTypeEnum.InterpRotation2FullAnim, sec, startSec);
		}

		public ColorCorrectController getColorCorrectController() {
			if (Camera != null) {
				return Camera.GameObject.getComponent<ColorCorrectController>();
			}
			return null;
		}

		/// <summary>
		/// 外部からのカメラ揺れを再生する。
		/// </summary>
		public void playExternalShakeCamera(PlayerDefine.ExternalShakeType type) {
			// Calls are serialized by a lock; shake type 0 clears the layer, and other types play
			// the motion with that ID on layer 10.
			lock (ShakeCameraLock) {
				if (type == 0) {
					MotionExtension.changeMotionAppToEmpty(Motion, 10, 20f);
				}
				else {
					uint motionID = (uint)type;
					MotionExtension.changeMotionApp(Motion, 10, 1u, motionID, 0f, 10f, 1f);
				}
			}
		}

		public void requestStartShipShake() {
			IsShipShakeRequested = true;
		}

		public void requestFinishShipShake() {
			IsShipShakeRequested = false;
		}

		public void prepareToReleaseControlFromAnimation() {
			IsReqPrepareToReleaseControlFromAnimation = true;
		}

		private void gatherComponents() {
			Camera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			DOFController = Camera != null ? Camera.GameObject.getComponent<DOFController>() : null;
			PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);
			Motion = GameObject.getComponent<via.motion.Motion>();
			MotionManager = GameObject.getComponent<MotionManager>();
			MovementController = GameObject.getComponent<MovementController>();
			Commander = GameObject.getComponent<app.Command.CommandUpdater>();
		}

		private void releaseComponents() {
			Camera = null;
			DOFController = null;
			PlayerStatus = null;
			Motion = null;
			MotionManager = null;
			MovementController = null;
			Commander = null;
		}

		private void updateInternal() {
			// Injury limits and control rates update first; the FOV target then eases between the
			// normal and aim FOV by the aim rate.
			updateInjuryParam();
			updateControlRate();

			float normalFov = getNormalFov();
			float aimFov = getAimFov();
			_IngameCameraFov = via.curve.ease(AimFOVEaseType, normalFov, aimFov, AimFOVControlRate);

			// The forced FOV is recomputed each frame: while active it ramps from the starting
			// FOV, and while clearing it blends from the normal FOV toward the old forced value by
			// timerSec / _ForceNormalFovChangeSec.
			_CurrentForceNormalFov = 0f;
			_ForceNormalFovTimer.update();
			if (_ForceNormalFovTimer.isSet) {
				if (_ForceNormalFov > 0f) {
					_CurrentForceNormalFov = via.math.lerp(_ForceChangeStartFov, _ForceNormalFov, _ForceNormalFovTimer.timerRatio);
					// Returns early so the clearing branch is skipped.
					return;
				}
				if (!_ForceNormalFovTimer.isOver && _ForceNormalFovChangeSec > 0f) {
					_CurrentForceNormalFov = via.math.lerp(_IngameCameraFov, _ForceChangeStartFov, _ForceNormalFovTimer.timerSec / _ForceNormalFovChangeSec);
				}
			}
		}

		/// <summary>
		/// アニメーションからカメラ揺れの値を取得する。
		/// </summary>
		private void updateCameraShakeValue() {
			// Every shake layer resets each frame and is set only from joints the current motion
			// animates.
			MovementShakePosition = via.vec3.Zero;
			MovementShakeRotation = via.Quaternion.Identity;
			ActionShakePosition = via.vec3.Zero;
			ActionShakeRotation = via.Quaternion.Identity;
			PosturalShakePosition = via.vec3.Zero;
			PosturalShakeRotation = via.Quaternion.Identity;
			DamageShakePosition = via.vec3.Zero;
			DamageShakeRotation = via.Quaternion.Identity;
			OtherShakePosition = via.vec3.Zero;
			OtherShakeRotation = via.Quaternion.Identity;

			if (Motion != null) {
				// Movement, stairs and postural shake obey the shake option; action, damage and
				// other shake always apply.
				if (_Option.IsEnableCameraShakeOption) {
					if (Motion.isPositionAnimated(CamAddMJointIndex)) {
						MovementShakePosition = Motion.getCalculatedLocalPosition(CamAddMJointIndex);
					}
					if (Motion.isRotationAnimated(CamAddMJointIndex)) {
						MovementShakeRotation = Motion.getCalculatedLocalRotation(CamAddMJointIndex);
					}

					// 階段揺れ
					if (!MathEx.approximate(StairsShakeBlendRate, 0f, 0.0001f)) {
						// On stairs the vertical bob is pushed outward by 1 − (1 − y/limit)³ with
						// limits ±3, then blended in: -1.5 becomes -2.625 at full blend.
						float stairsShakeY = 0f;
						if (MovementShakePosition.y < 0f) {
							float rate = 1f - via.math.clamp(MovementShakePosition.y / MovementShakePositionYMin, 0f, 1f);
							stairsShakeY = (1f - rate * rate * rate) * MovementShakePositionYMin;
						}
						else {
							float rate = 1f - via.math.clamp(MovementShakePosition.y / MovementShakePositionYMax, 0f, 1f);
							stairsShakeY = (1f - rate * rate * rate) * MovementShakePositionYMax;
						}
						MovementShakePosition.y = via.math.lerp(MovementShakePosition.y, stairsShakeY, StairsShakeBlendRate);
					}

					if (Motion.isPositionAnimated(CamAddPJointIndex)) {
						PosturalShakePosition = Motion.getCalculatedLocalPosition(CamAddPJointIndex);
					}
					if (Motion.isRotationAnimated(CamAddPJointIndex)) {
						PosturalShakeRotation = Motion.getCalculatedLocalRotation(CamAddPJointIndex);
					}
				}

				if (Motion.isPositionAnimated(CamAddAJointIndex)) {
					ActionShakePosition = Motion.getCalculatedLocalPosition(CamAddAJointIndex);
				}
				if (Motion.isRotationAnimated(CamAddAJointIndex)) {
					ActionShakeRotation = Motion.getCalculatedLocalRotation(CamAddAJointIndex);
				}
				if (Motion.isPositionAnimated(CamAddDJointIndex)) {
					DamageShakePosition = Motion.getCalculatedLocalPosition(CamAddDJointIndex);
				}
				if (Motion.isRotationAnimated(CamAddDJointIndex)) {
					DamageShakeRotation = Motion.getCalculatedLocalRotation(CamAddDJointIndex);
				}
				if (Motion.isPositionAnimated(CamAddOJointIndex)) {
					OtherShakePosition = Motion.getCalculatedLocalPosition(CamAddOJointIndex);
				}
				if (Motion.isRotationAnimated(CamAddOJointIndex)) {
					OtherShakeRotation = Motion.getCalculatedLocalRotation(CamAddOJointIndex);
				}
			}

			// 船揺れ
			if (MotionManager != null) {
				if (!MathEx.approximate(ShipShakeBlendRate, 0f, 0.0001f)) {
					via.vec3 shipShakePosition = via.vec3.Zero;
					via.Quaternion shipShakeRotation = via.Quaternion.Identity;
					// The looping ship motion is sampled at ShipShakeFrame and blended into the
					// other shake by ShipShakeBlendRate; the early return keeps the frame counter
					// running.
					ShipShakeFrame = (ShipShakeFrame + via.Application.DeltaTime) % ShipShakeMaxFrame;
					MotionManager.calcLocalPosRot(PlayerJoint.Hash.CamAdd_O, null, 1u, 0u, 1000u, 145u, ShipShakeFrame, out shipShakePosition, out shipShakeRotation);
					OtherShakePosition += via.vector.lerp(via.vec3.Zero, shipShakePosition, ShipShakeBlendRate);
					OtherShakeRotation = via.quaternion.slerp(via.Quaternion.Identity, shipShakeRotation, ShipShakeBlendRate) * OtherShakeRotation;
					return;
				}
				// The frame counter resets once the ship shake is fully off.
				ShipShakeFrame = 0f;
			}
		}

		/// <summary>
		/// 操作時のカメラ位置を更新します。
		/// </summary>
		private void updateOperatedCameraPos() {
			// Same posture-chain placement as the controllers' version, but from OperatedCameraRot
			// and straight into world space; the result also becomes the old path's position
			// target.
			via.vec3 cameraOffset = _CurrentPostureParam.CameraOffset;
			via.vec3 neckOffset = _CurrentPostureParam.NeckOffset;
			via.vec3 chestOffset = _CurrentPostureParam.ChestOffset;
			via.vec3 stomachOffset = _CurrentPostureParam.StomachOffset;
			via.vec3 waistOffset = _CurrentPostureParam.WaistOffset;

			via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(OperatedCameraRot));
			via.mat4 invPlayerWMat = via.matrix.inverse(GameObject.Transform.WorldMatrix);
			eulerAngle += via.matrix.eulerAngleZXY(invPlayerWMat);

			if (IsBendSpine) {
				float normalizedDegree = MathEx.normalizeDeg(via.math.rad2deg(eulerAngle.x));

				float waistRatio = normalizedDegree * _CurrentPostureParam.WaistRotationRate;
				float stomachRatio = normalizedDegree * _CurrentPostureParam.StomachRotationRate;
				float chestRatio = normalizedDegree * _CurrentPostureParam.ChestRotationRate;
				float neckRatio = normalizedDegree * _CurrentPostureParam.NeckRotationRate;

				via.vec3 cameraPos = waistOffset;

				via.Quaternion rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(waistRatio));
				cameraPos += MathEx.multiplyNormal(rotAngle, stomachOffset - waistOffset);

				rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(stomachRatio)) * rotAngle;
				cameraPos += MathEx.multiplyNormal(rotAngle, chestOffset - stomachOffset);

				rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(chestRatio)) * rotAngle;
				cameraPos += MathEx.multiplyNormal(rotAngle, neckOffset - chestOffset);

				rotAngle = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(neckRatio)) * rotAngle;
				cameraPos += MathEx.multiplyNormal(rotAngle, cameraOffset - neckOffset);

				cameraOffset = cameraPos;

				cameraOffset = via.vector.transformCoord(cameraOffset, via.matrix.makeRotateAxis(via.vec3.AxisY, eulerAngle.y));
			}
			else {
				float normalizedDegree = MathEx.normalizeDeg(via.math.rad2deg(eulerAngle.x));
				normalizedDegree *= _CurrentPostureParam.NeckRotationRate;

				cameraOffset = neckOffset + via.vector.transformCoord(
					cameraOffset - neckOffset,
					via.matrix.makeRotateAxis(via.vec3.AxisX, via.math.deg2rad(normalizedDegree))
					);

				cameraOffset = via.vector.transformCoord(cameraOffset, via.matrix.makeRotateAxis(via.vec3.AxisY, eulerAngle.y));
			}

			OperatedCameraPos = via.vector.transformCoord(cameraOffset, GameObject.Transform.WorldMatrix);
			DesiredWorldCameraPosition = OperatedCameraPos;
		}

		/// <summary>
		/// 向きからカメラ位置を算出する。
		/// </summary>
		public via.vec3 calcCameraPosFromDirection(via.Quaternion rot) {
			return calcOperatedCameraPos(_CurrentPostureParam, rot);
		}

		private via.vec3 calcOperatedCameraPos(PostureParam param, via.Quaternion cameraRot) {
			// Neck-only placement for any rotation, whatever IsBendSpine says.
			via.vec3 cameraOffset = param.CameraOffset;
			via.vec3 neckOffset = param.NeckOffset;

			via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(cameraRot));
			via.mat4 invPlayerWMat = via.matrix.inverse(GameObject.Transform.WorldMatrix);
			eulerAngle += via.matrix.eulerAngleZXY(invPlayerWMat);

			float normalizedDegree = MathEx.normalizeDeg(via.math.rad2deg(eulerAngle.x));
			normalizedDegree *= param.NeckRotationRate;

			cameraOffset = neckOffset + via.vector.transformCoord(cameraOffset - neckOffset, via.matrix.makeRotateAxis(via.vec3.AxisX, via.math.deg2rad(normalizedDegree)));
			cameraOffset = via.vector.transformCoord(cameraOffset, via.matrix.makeRotateAxis(via.vec3.AxisY, eulerAngle.y));

			return via.vector.transformCoord(cameraOffset, GameObject.Transform.WorldMatrix);
		}

		/// <summary>
		/// 操作時のカメラ回転を更新します。
		/// </summary>
		private void updateOperatedCameraAngle() {
			// Old-path counterpart of MaximumOperatable's angle update; deltas are added because
			// calcDeltaHorizontalRotation negates the stick.
			via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(OperatedCameraRot));

			// 左右回転
			float deltaHorizontal = calcDeltaHorizontalRotation();
			eulerAngle.y += via.math.deg2rad(deltaHorizontal);

			// 上下回転
			float deltaVertical = calcDeltaVerticalRotation();
			eulerAngle.x += via.math.deg2rad(deltaVertical);
			eulerAngle.x = via.math.deg2rad(calcVerticalLimit(via.math.rad2deg(eulerAngle.x)));

			eulerAngle.y += via.math.deg2rad(AdditionalHorizontalRotation);
			eulerAngle.x += via.math.deg2rad(AdditionalVerticalRotation);

			// Roll is rebuilt each frame from the low-ceiling roll, never from input.
			eulerAngle.z = 0f;
			eulerAngle.z += via.math.deg2rad(LowCeilingAreaAdditionalRoll) * LowCeilingAreaBlendRate;

			OperatedCameraRot = via.quaternion.makeRotationRollPitchYaw(eulerAngle);
			DesiredCameraRot = OperatedCameraRot;
		}

		/// <summary>
		/// スティック入力の補正
		/// </summary>
		private float alternativeEvaluate(float value) {
			// Same curve as the controllers' alternativeEvaluate.
			if (value < 0.05f) {
				return 0f;
			}

			if (value < 0.9f) {
				return via.math.lerp(0f, 0.45f, (value - 0.05f) / 0.85f);
			}

			if (value < 0.95f) {
				return via.math.lerp(0.45f, 1f, (value - 0.9f) / 0.05f);
			}

			return 1f;
		}

		/// <summary>
		/// 左右の回転量を返す関数
		/// </summary>
		/// <returns>回転が無いなら0を返す</returns>
		private float calcDeltaHorizontalRotation() {
			// Old-path stick turning with the same eased-speed scheme as
			// calcDeltaRotationWithIntertia, kept in this class's own fields.
			if (PlayerStatus.IsCameraNoneOperatable) {
				return 0f;
			}

			float stickValue = Commander.getStickValue(app.Command.CommonID.CameraDirectionLeftRight);
			float stickForce = Commander.getStickForce(app.Command.CommonID.CameraDirection);
			// The stick is negated here, unlike in the controllers' version.
			float sensitivity = -stickValue * alternativeEvaluate(via.math.abs(stickForce));
			float maxSpeed = getHorizontalMaxRotationSpeed();
			float newSpeed = sensitivity * maxSpeed;
			inputHorizontalRotationSpeed = newSpeed;

			float speedChangeSecTo = getRotateSpeedChangeSec();
			float diff = newSpeed - _RotateHorizontalCurrentSpeed;
			bool isSpeedStart = false;
			// Same state machine: a settled speed, a reached target, a changed change time, a
			// reversal, or a continuing ease.
			if (_IsRotateHorizontalStable) {
				if (!MathEx.approximate(_RotateHorizontalCurrentSpeed, newSpeed, 0.1f)) {
					_IsRotateHorizontalStable = false;
					isSpeedStart = true;
				}
			}
			else if (MathEx.approximate(_RotateHorizontalCurrentSpeed, newSpeed, 0.1f)) {
				_IsRotateHorizontalStable = true;
			}
			else if (speedChangeSecTo != _RotateHorizontalSpeedChangeSec) {
				isSpeedStart = true;
			}
			else if (_RotateHorizontalSign * diff <= 0f) {
				// 入力方向が前回と変わる
				isSpeedStart = true;
			}
			else {
				_RotateHorizontalSpeedChangeTimer.update();
			}
			if (isSpeedStart) {
				_RotateHorizontalSpeedStart = _RotateHorizontalCurrentSpeed;
				_RotateHorizontalSpeedChangeSec = speedChangeSecTo;
				_RotateHorizontalSpeedChangeTimer.set(speedChangeSecTo, false, TinyTimer.Mode.None);
			}

			float result = _RotateHorizontalCurrentSpeed;
			if (!_IsRotateHorizontalStable) {
				float deltaSpeed = newSpeed - _RotateHorizontalSpeedStart;
				float abs = via.math.abs(deltaSpeed);
				float speedRate = 1f;
				if (_RotateHorizontalSpeedChangeSec > 0f) {
					speedRate = _RotateHorizontalSpeedChangeTimer.timerSec / _RotateHorizontalSpeedChangeSec;
				}
				// Same cosine ease as in calcDeltaRotationWithIntertia.
				float angle = maxSpeed * 2f / abs * speedRate * (float)System.Math.PI;
				angle = via.math.clamp(angle, 0f, (float)System.Math.PI);
				result = -abs / 2f * via.math.cos(angle) + abs / 2f;
				if (deltaSpeed > 0f) {
					result = _RotateHorizontalSpeedStart + result;
				}
				else {
					result = _RotateHorizontalSpeedStart - result;
				}
			}
			_RotateHorizontalCurrentSpeed = result;
			_RotateHorizontalSign = diff;
			return result * via.Application.ElapsedSecond;
		}

		/// <summary>
		/// 上下の回転量を返す関数
		/// </summary>
		/// <returns>回転が無いなら0を返す</returns>
		private float calcDeltaVerticalRotation() {
			// Vertical counterpart of the method above.
			if (PlayerStatus.IsCameraNoneOperatable) {
				return 0f;
			}

			float stickValue = Commander.getStickValue(app.Command.CommonID.CameraDirectionUpDown);
			float stickForce = Commander.getStickForce(app.Command.CommonID.CameraDirection);
			float sensitivity = -stickValue * alternativeEvaluate(via.math.abs(stickForce));
			float maxSpeed = getVerticalMaxRotationSpeed();
			float newSpeed = sensitivity * maxSpeed;
			inputVerticalRotationSpeed = newSpeed;

			float speedChangeSecTo = getRotateSpeedChangeSec();
			float diff = newSpeed - _RotateVerticalCurrentSpeed;
			bool isSpeedStart = false;
			if (_IsRotateVerticalStable) {
				if (!MathEx.approximate(_RotateVerticalCurrentSpeed, newSpeed, 0.1f)) {
					_IsRotateVerticalStable = false;
					isSpeedStart = true;
				}
			}
			else if (MathEx.approximate(_RotateVerticalCurrentSpeed, newSpeed, 0.1f)) {
				_IsRotateVerticalStable = true;
			}
			else if (speedChangeSecTo != _RotateVerticalSpeedChangeSec) {
				isSpeedStart = true;
			}
			else if (_RotateVerticalSign * diff <= 0f) {
				// 入力方向が前回と変わる
				isSpeedStart = true;
			}
			else {
				_RotateVerticalSpeedChangeTimer.update();
			}
			if (isSpeedStart) {
				_RotateVerticalSpeedStart = _RotateVerticalCurrentSpeed;
				_RotateVerticalSpeedChangeSec = speedChangeSecTo;
				_RotateVerticalSpeedChangeTimer.set(speedChangeSecTo, false, TinyTimer.Mode.None);
			}

			float result = _RotateVerticalCurrentSpeed;
			if (!_IsRotateVerticalStable) {
				float deltaSpeed = newSpeed - _RotateVerticalSpeedStart;
				float abs = via.math.abs(deltaSpeed);
				float speedRate = 1f;
				if (_RotateVerticalSpeedChangeSec > 0f) {
					speedRate = _RotateVerticalSpeedChangeTimer.timerSec / _RotateVerticalSpeedChangeSec;
				}
				float angle = maxSpeed * 2f / abs * speedRate * (float)System.Math.PI;
				angle = via.math.clamp(angle, 0f, (float)System.Math.PI);
				result = -abs / 2f * via.math.cos(angle) + abs / 2f;
				if (deltaSpeed > 0f) {
					result = _RotateVerticalSpeedStart + result;
				}
				else {
					result = _RotateVerticalSpeedStart - result;
				}
			}
			_RotateVerticalCurrentSpeed = result;
			_RotateVerticalSign = diff;
			return result * via.Application.ElapsedSecond;
		}

		/// <summary>
		/// Up・Downの回転制限角度を適用した角度を取得する。
		/// </summary>
		private float calcVerticalLimit(float verticalRotation) {
			// Same limit rule as the controllers' calcVerticalLimit, reading the live limits.
			float curLimitLower = _CurrentXRotateLowerLimit;
			float curLimitUpper = _CurrentXRotateUpperLimit;
			float lowerBound = MathEx.repeat(-curLimitLower, 360f);
			float upperBound = MathEx.repeat(-curLimitUpper, 360f);
			verticalRotation = MathEx.repeat(verticalRotation, 360f);

			if (curLimitUpper < curLimitLower) {
				verticalRotation = lowerBound;
			}
			else if (curLimitLower < 0f) {
				if (lowerBound < verticalRotation && verticalRotation < 180f) {
					verticalRotation = lowerBound;
				}
				else if (curLimitUpper < 0f) {
					if ((0f <= verticalRotation && verticalRotation < upperBound) ||
						(180f <= verticalRotation && verticalRotation <= 360f)) {
						verticalRotation = upperBound;
					}
				}
				else if (180f <= verticalRotation && verticalRotation < upperBound) {
					verticalRotation = upperBound;
				}
			}
			else if ((0f <= verticalRotation && verticalRotation < 180f) ||
				(lowerBound < verticalRotation && verticalRotation <= 360f)) {
				verticalRotation = lowerBound;
			}
			else if (curLimitUpper < 0f) {
				if ((0f <= verticalRotation && verticalRotation < upperBound) ||
					(180f <= verticalRotation && verticalRotation <= 360f)) {
					verticalRotation = upperBound;
				}
			}
			else if (180f <= verticalRotation && verticalRotation < upperBound) {
				verticalRotation = upperBound;
			}

			return verticalRotation;
		}

		/// <summary>
		/// 姿勢に合わせてポスチャーパラメータを更新する。
		/// </summary>
		private void updatePostureParam() {
			// Chooses the target posture container from the player status and blends to it. Within
			// stand and crouch the blend follows crouchRate; switching between that pair and crawl
			// or supine uses a 0.333 s timer instead.
			PostureParam prevNextPostureParam = _NextPostureParam;
			bool isStandOrCrouch = false;
			// On the frame an external task ends the target stays as it was, with last frame's
			// stand/crouch flag.
			if (!PlayerStatus.isSetMotionExternalTask && IsOldSetExternalTask) {
				isStandOrCrouch = IsOldStandOrCrouch;
			}
			else if (PlayerStatus.isSetMotionExternalTask && BaseTransSolver.currentType == CameraTypeEnum.Return2MaxOperatable) {
				// While an external task hands control back, the posture being returned to is
				// used.
				if (PlayerStatus.isReturnToSupine) {
					applyPostureParam("Supine");
				}
				else if (PlayerStatus.isReturnToProne) {
					applyPostureParam("Crawl");
				}
				else if (PlayerStatus.isReturnToCrouch) {
					applyPostureParam("Crouch");
					isStandOrCrouch = true;
				}
				else {
					applyPostureParam("Stand");
					isStandOrCrouch = true;
				}
			}
			else if (PlayerStatus.isSupine) {
				applyPostureParam("Supine");
			}
			else if (PlayerStatus.isProne) {
				applyPostureParam("Crawl");
			}
			else if (PlayerStatus.isCrouch) {
				applyPostureParam("Crouch");
				isStandOrCrouch = true;
			}
			else {
				applyPostureParam("Stand");
				isStandOrCrouch = true;
			}

			bool isStartTransition = false;
			if (_NextPostureParam != prevNextPostureParam) {
				// A new target snapshots the current blended posture as the blend start.
				OldPostureParam = _CurrentPostureParam.Clone();
				if (isStandOrCrouch != IsOldStandOrCrouch) {
					isStartTransition = true;
				}
			}
			else if (PostureParamTransitionTimer.isSet && PostureParamTransitionTimer.checkUpdate(false)) {
				PostureParamTransitionTimer.clear();
			}
			IsOldStandOrCrouch = isStandOrCrouch;

			if (isStartTransition) {
				PostureParamTransitionTimer.set(PostureParamTransitionSec, false, TinyTimer.Mode.Up);
			}
			// Regaining full control finishes a running timer at once; IsOldCameraFullyOperatable
			// still holds last frame's value here, since lateUpdate updates it later.
			if (!IsOldCameraFullyOperatable && PlayerStatus.isCameraFullyOperatable) {
				PostureParamTransitionTimer.forceOver();
			}

			float rate = 1f;
			if (isStandOrCrouch) {
				// Example: with crouchRate 0.3 the rate is 0.7 when not crouching and 0.3 when
				// crouching.
				rate = PlayerStatus.crouchRate;
				if (!PlayerStatus.isCrouch) {
					rate = 1f - rate;
				}
			}
			if (PostureParamTransitionTimer.isSet) {
				rate *= PostureParamTransitionTimer.timerRatio;
			}
			// VR without smooth crouching snaps to the target.
			if (app.vr.VrManager.IsStereoModeWithInstanceCheck && !SingletonBehavior<app.vr.VrManager>.Instance.getOptionParam().SmoothCrouching) {
				rate = 1f;
			}

			_CurrentPostureParam = PostureParam.Lerp(OldPostureParam, _NextPostureParam, rate);
		}

		/// <summary>
		/// 角度制限を更新する。
		/// </summary>
		private void updateLimitParam() {
			// A nonzero CamRange joint position means the animation sets the limits: x × 100
			// becomes the upper pitch limit, -|y| × 100 the lower one and |z| × 100 the yaw limit,
			// each approached by LimitBlendRateFromAnimation per frame. Example: x 0.3 targets 30
			// degrees.
			via.vec3 rangeValue = Motion.getLocalPosition(CamRangeJointIndex);
			if (rangeValue.x != 0f || rangeValue.y != 0f || rangeValue.z != 0f) {
				// アニメーションで角度制限を制御する
				rangeValue *= 100f;
				_CurrentXRotateLowerLimit = via.math.lerp(_CurrentXRotateLowerLimit, -via.math.abs(rangeValue.y), LimitBlendRateFromAnimation);
				_CurrentXRotateUpperLimit = via.math.lerp(_CurrentXRotateUpperLimit, via.math.abs(rangeValue.x), LimitBlendRateFromAnimation);
				CurrentControlledAngleLRLimit = via.math.lerp(CurrentControlledAngleLRLimit, via.math.abs(rangeValue.z), LimitBlendRateFromAnimation);
				return;
			}

			// Otherwise the limits drift toward the injury parameter and the default yaw limit;
			// with no injury parameter they stay as they are.
			if (_CurrentInjuryParam != null) {
				_CurrentXRotateLowerLimit = via.math.lerp(_CurrentXRotateLowerLimit, _CurrentInjuryParam.LowerLimit, _CurrentInjuryParam.LimitBlendRate);
				_CurrentXRotateUpperLimit = via.math.lerp(_CurrentXRotateUpperLimit, _CurrentInjuryParam.UpperLimit, _CurrentInjuryParam.LimitBlendRate);
				CurrentControlledAngleLRLimit = via.math.lerp(CurrentControlledAngleLRLimit, _ControlledAngleLRLimit, _CurrentInjuryParam.LimitBlendRate);
			}
		}

		/// <summary>
		/// 現在の回転が角度制限を超えている場合、角度制限を負傷別パラメータの値にする。
		/// </summary>
		private void fitLimitParamToCurrentRotation() {
			// Runs the calcVerticalLimit tests on the current pitch, and where the pitch lies
			// outside a limit, resets that limit straight to the injury default instead of moving
			// the view.
			if (_CurrentInjuryParam == null) {
				return;
			}

			via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(CameraRotation));
			float curLimitLower = _CurrentXRotateLowerLimit;
			float curLimitUpper = _CurrentXRotateUpperLimit;
			float lowerBound = MathEx.repeat(-curLimitLower, 360f);
			float upperBound = MathEx.repeat(-curLimitUpper, 360f);
			float verticalRotation = via.math.rad2deg(eulerAngle.x);
			verticalRotation = MathEx.repeat(verticalRotation, 360f);

			bool isOverLower = false;
			bool isOverUpper = false;
			if (curLimitUpper < curLimitLower) {
				isOverLower = true;
				isOverUpper = true;
			}
			else if (curLimitLower < 0f) {
				if (lowerBound < verticalRotation && verticalRotation < 180f) {
					isOverLower = true;
				}
				else if (curLimitUpper < 0f) {
					if ((0f <= verticalRotation && verticalRotation < upperBound) || (180f <= verticalRotation && verticalRotation <= 360f)) {
						isOverUpper = true;
					}
				}
				else if (180f <= verticalRotation && verticalRotation < upperBound) {
					isOverUpper = true;
				}
			}
			else if ((0f <= verticalRotation && verticalRotation < 180f) || (lowerBound < verticalRotation && verticalRotation <= 360f)) {
				isOverLower = true;
			}
			else if (curLimitUpper < 0f) {
				if ((0f <= verticalRotation && verticalRotation < upperBound) || (180f <= verticalRotation && verticalRotation <= 360f)) {
					isOverUpper = true;
				}
			}
			else if (180f <= verticalRotation && verticalRotation < upperBound) {
				isOverUpper = true;
			}

			if (isOverLower) {
				_CurrentXRotateLowerLimit = _CurrentInjuryParam.LowerLimit;
			}
			if (isOverUpper) {
				_CurrentXRotateUpperLimit = _CurrentInjuryParam.UpperLimit;
			}
		}

		private void initializePostureParam() {
			// If no Stand container exists a default one is created, so the container and the
			// posture fields are never null afterwards.
			applyPostureParam("Stand");
			if (_CurrentParamContainer == null) {
				_CurrentParamContainer = new ParamContainer();
				_NextPostureParam = _CurrentParamContainer.PostureParam;
			}
			_CurrentPostureParam = _NextPostureParam.Clone();
			OldPostureParam = _NextPostureParam;
			IsOldStandOrCrouch = true;

			applyInjuryParam("NormalIdle");
			if (_CurrentInjuryParam != null) {
				_CurrentXRotateLowerLimit = _CurrentInjuryParam.LowerLimit;
				_CurrentXRotateUpperLimit = _CurrentInjuryParam.UpperLimit;
			}
		}

		private void applyPostureParam(string name) {
			// An unknown name, or the posture already targeted, leaves the current target
			// unchanged.
			ParamContainer container = _Params.Find((ParamContainer p) => p.Name == name);
			if (container != null && container.PostureParam != _NextPostureParam) {
				_CurrentParamContainer = container;
				_NextPostureParam = container.PostureParam;
			}
		}

		private void updateInjuryParam() {
			// Picks the injury entry for the current move type and dying state on each update.
			CharacterDefine.MoveType moveType = CharacterDefine.MoveType.Idle;
			if (PlayerStatus.IsMoveRun) {
				moveType = CharacterDefine.MoveType.Run;
			}
			else if (PlayerStatus.IsMoveWalk) {
				moveType = CharacterDefine.MoveType.Walk;
			}
			CharacterDefine.Condition condition = PlayerStatus.isDying ? CharacterDefine.Condition.Dying : CharacterDefine.Condition.Normal;
			string name = getInjuryParamName(moveType, condition);
			if (!string.IsNullOrEmpty(name)) {
				applyInjuryParam(name);
			}
		}

		private string getInjuryParamName(CharacterDefine.MoveType moveType, CharacterDefine.Condition condition) {
			string name = "";
			// The External entry applies when the motion manager's owner task isn't next, except
			// while returning control.
			if (!MotionManager.isOwnerTaskNext && CameraType != CameraTypeEnum.Return2MaxOperatable) {
				name = "External";
			}
			else if (condition == CharacterDefine.Condition.Dying) {
				switch (moveType) {
					case CharacterDefine.MoveType.Run:
						name = "DyingRun";
						break;
					case CharacterDefine.MoveType.Walk:
						name = "DyingWalk";
						break;
					case CharacterDefine.MoveType.Idle:
						name = "DyingIdle";
						break;
				}
			}
			else {
				switch (moveType) {
					case CharacterDefine.MoveType.Run:
						name = "NormalRun";
						break;
					case CharacterDefine.MoveType.Walk:
						name = "NormalWalk";
						break;
					case CharacterDefine.MoveType.Idle:
						name = "NormalIdle";
						break;
				}
			}
			return name;
		}

		/// <summary>
		/// 移動種別と状態から負傷別パラメータを探す。
		/// </summary>
		public InjuryParam findInjuryParam(CharacterDefine.MoveType moveType, CharacterDefine.Condition condition = CharacterDefine.Condition.Normal) {
			string name = getInjuryParamName(moveType, condition);
			if (!string.IsNullOrEmpty(name)) {
				return findInjuryParam(name);
			}
			return null;
		}

		/// <summary>
		/// 名前から負傷別パラメータを探す。
		/// </summary>
		public InjuryParam findInjuryParam(string name) {
			// Searches only the current posture container's list and returns null when no entry
			// matches.
			return _CurrentParamContainer.InjuryParams.Find((InjuryParam p) => p.Name == name);
		}

		private void applyInjuryParam(string name) {
			// An external parameter is applied only on the first call after
			// setExternalInjuryParam; later calls go back to name lookup, which replaces it
			// whenever a matching entry exists.
			if (_ExternalInjuryParamUpdated) {
				_ExternalInjuryParamUpdated = false;
				_CurrentInjuryParam = _ExternalInjuryParam;
				return;
			}

			InjuryParam param = findInjuryParam(name);
			if (param != null && param != _CurrentInjuryParam) {
				_CurrentInjuryParam = param;
			}
		}

		/// <summary>
		/// 外部から負傷別パラメータを設定する。
		/// </summary>
		public void setExternalInjuryParam(InjuryParam param) {
			// Setting the same instance again doesn't apply it again.
			if (_ExternalInjuryParam != param) {
				_ExternalInjuryParam = param;
				_ExternalInjuryParamUpdated = true;
			}
		}

		private float getHorizontalMaxRotationSpeed() {
			// Speeds depend on the speed option, aiming and leg state, through
			// PlayerCameraParameter.
			return PlayerCameraParameter.getHorizontalRotationSpeed(_Option.RotationSpeedOption, PlayerStatus.isGunAim, PlayerStatus.isLegCut);
		}

		private float getVerticalMaxRotationSpeed() {
			return PlayerCameraParameter.getVerticalRotationSpeed(_Option.RotationSpeedOption, PlayerStatus.isGunAim, PlayerStatus.isLegCut);
		}

		private float getRotateSpeedChangeSec() {
			return PlayerCameraParameter.getOptionRotationSpeedChangeSec(_Option.RotationInertiaOption, PlayerStatus.isGunAim);
		}

		private float getNormalFov() {
			return PlayerCameraParameter.getOptionNormalFOV(_Option.NormalFovOption);
		}

		private float getAimFov() {
			return PlayerCameraParameter.getOptionAimFOV(_Option.AimFovOption);
		}

		/// <summary>
		/// 制御率を更新する。
		/// </summary>
		private void updateControlRate() {
			// Waiting for operation ends when the player leaves idle, guards, attacks, aims, takes
			// damage, looks at the tattoo, or gives camera or crouch input; it never ends during
			// an external motion task.
			if (isWaitingForOperation && !PlayerStatus.isSetMotionExternalTask) {
				if (!PlayerStatus.IsIdle || PlayerStatus.isGuard || PlayerStatus.IsAttack || PlayerStatus.IsAim || PlayerStatus.IsDamage || PlayerStatus.isLookAtTattoo) {
					isWaitingForOperation = false;
				}
				else if (Commander.isRequested(app.Command.CommonID.CameraDirectionLeftRight) || Commander.isRequested(app.Command.CommonID.CameraDirectionUpDown) || Commander.isRequested(app.Command.PlayerCommandID.Crouch)) {
					isWaitingForOperation = false;
				}
			}

			// controlRate rises to 1 over _RobControlSec while control is taken and falls to 0
			// over _ReturnControlSec when it returns, but not while waiting; ChangeRate rises in
			// both cases. Example: 0.5 s at 60 fps is 30 frames.
			if (!PlayerStatus.isCameraFullyOperatable) {
				if (_RobControlSec > 0f) {
					ChangeRate += via.Application.ElapsedSecond / _RobControlSec;
					controlRate += via.Application.ElapsedSecond / _RobControlSec;
				}
				else {
					ChangeRate = 1f;
					controlRate = 1f;
				}
			}
			else if (!isWaitingForOperation) {
				if (_ReturnControlSec > 0f) {
					ChangeRate += via.Application.ElapsedSecond / _ReturnControlSec;
					controlRate -= via.Application.ElapsedSecond / _ReturnControlSec;
				}
				else {
					ChangeRate = 1f;
					controlRate = 0f;
				}
			}
			ChangeRate = via.math.clamp(ChangeRate, 0f, 1f);
			controlRate = via.math.clamp(controlRate, 0f, 1f);

			_FovControlRate = 0f;

			bool isGunAim = PlayerStatus.isGunAim;
			if (isGunAim) {
				AimFOVControlRate += via.Application.ElapsedSecond / AimFOVStartSec;
				AimFOVEaseType = AimFOVStartEaseType;
				// Aim start is true only on the frame aiming begins.
				IsGunAimStart = !IsGunAim;
			}
			else {
				AimFOVControlRate -= via.Application.ElapsedSecond / AimFOVEndSec;
				AimFOVEaseType = AimFOVEndEaseType;
				IsGunAimStart = false;
			}
			AimFOVControlRate = via.math.clamp(AimFOVControlRate, 0f, 1f);
			IsGunAim = isGunAim;
		}

		/// <summary>
		/// カメラジョイントのスケールからアニメーションによる制御状態を判定する。
		/// </summary>
		private void checkControlledByAnimation() {
			if (_CameraJoint == null) {
				IsControlledByAnimation = false;
				return;
			}

			// The animation signals through the camera joint's scale: Y at 1.99 or more means it
			// controls the camera, Z − 1 is the animated FOV rate (1.5 gives 0.5), and X is the
			// FOV. Y and Z are reset to 1 after reading, so the animation must write them every
			// frame to keep the effect.
			via.vec3 jointScale = _CameraJoint.LocalScale;
			if (jointScale.y >= 1.99f) {
				IsControlledByAnimation = true;
			}
			else {
				IsControlledByAnimation = false;
			}
			AnimatedFovRate = MathEx.clamp01(jointScale.z - 1f);
			_CameraJoint.LocalScale = new via.vec3(jointScale.x, 1f, 1f);
		}

		/// <summary>
		/// アニメーションがカメラの制御をとっている時
		/// </summary>
		private void updateFullControlledByAnimation() {
			// While control is still being taken, the target holds the predicted end position and
			// slerps rotation by controlRate; after that it follows the joint.
			if (controlRate < 1f) {
				DesiredLocalCameraPosition = LerpEndLocalPosition;
				DesiredCameraRot = via.quaternion.slerp(LerpEndRotation * GameObject.Transform.Rotation, _CameraJoint.Rotation, controlRate);
				return;
			}
			DesiredLocalCameraPosition = _CameraJoint.LocalPosition;
			DesiredCameraRot = _CameraJoint.Rotation;
		}

		/// <summary>
		/// 操作制限付きのカメラ回転を更新します。
		/// </summary>
		private void updateControlledCamera() {
			// Old-path half-animation control: the manual offset applies only once controlRate
			// reaches 1 and is clamped like the controllers' version, but against the live limits.
			via.Quaternion baseRotation;
			if (controlRate < 1f) {
				baseRotation = via.quaternion.slerp(LerpEndRotation * GameObject.Transform.Rotation, _CameraJoint.Rotation, controlRate);
				DesiredLocalCameraPosition = LerpEndLocalPosition;
			}
			else {
				DesiredLocalCameraPosition = _CameraJoint.LocalPosition;
				baseRotation = _CameraJoint.Rotation;
			}

			via.vec3 eulerAngle = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(baseRotation));

			// 左右回転
			if (controlRate >= 1f) {
				float deltaHorizontal = calcDeltaHorizontalRotation();
				ControlledCameraAngleOffset.y += via.math.deg2rad(deltaHorizontal);
				ControlledCameraAngleOffset.y = via.math.clamp(ControlledCameraAngleOffset.y, via.math.deg2rad(-CurrentControlledAngleLRLimit), via.math.deg2rad(CurrentControlledAngleLRLimit));
			}

			// 上下回転
			if (controlRate >= 1f) {
				float deltaVertical = calcDeltaVerticalRotation();
				ControlledCameraAngleOffset.x += via.math.deg2rad(deltaVertical);
				ControlledCameraAngleOffset.x = via.math.deg2rad(calcVerticalLimit(via.math.rad2deg(ControlledCameraAngleOffset.x)));
			}

			eulerAngle += ControlledCameraAngleOffset;
			DesiredCameraRot = via.quaternion.makeRotationRollPitchYaw(eulerAngle);
		}

		/// <summary>
		/// 外部の点を中心にした加算回転を更新する。
		/// </summary>
		private void updateAddPivotRotation() {
			// Old-path pivot orbit: the rate eases between its value at the last toggle and 1 or 0
			// over _AddPivotRotationChangeSec, the stick builds up clamped angles, and the camera
			// transform turns about a point _PivotDistance ahead.
			float oldRate = _AddPivotRotationRate;
			_AddPivotRotationTimer.update();
			if (_IsAddPivotRotation != _IsOldAddPivotRotation) {
				_AddPivotRotationTimer.set(_AddPivotRotationChangeSec, false, TinyTimer.Mode.Up);
				_OldAddPivotRotationRate = _AddPivotRotationRate;
			}

			if (_IsAddPivotRotation) {
				_AddPivotRotationRate = (1f - _OldAddPivotRotationRate) * _AddPivotRotationTimer.timerRatio + _OldAddPivotRotationRate;
			}
			else {
				_AddPivotRotationRate = _OldAddPivotRotationRate * (1f - _AddPivotRotationTimer.timerRatio);
			}

			if (_IsAddPivotRotation) {
				float defOfStick = Commander.getStickForce(app.Command.CommonID.CameraDirection);
				float newSpeedLeftRight = Commander.getStickValue(app.Command.CommonID.CameraDirectionLeftRight);
				float newSpeedUpDown = Commander.getStickValue(app.Command.CommonID.CameraDirectionUpDown);
				float maxSpeedLeftRight = newSpeedLeftRight * via.math.abs(defOfStick);
				float maxSpeedUpDown = newSpeedUpDown * via.math.abs(defOfStick);
				float newSpeedRateLeftRight = _SpeedPivotRotationLR * maxSpeedLeftRight;
				float newSpeedRateUpDown = _SpeedPivotRotationUD * maxSpeedUpDown;
				float deltaOfLeftRight = newSpeedRateLeftRight * via.Application.ElapsedSecond;
				float deltaOfUpDown = newSpeedRateUpDown * via.Application.ElapsedSecond;
				_AddPivotRotationLR = via.math.clamp(_AddPivotRotationLR + deltaOfLeftRight, -_LimitPivotRotationLR, _LimitPivotRotationLR);
				_AddPivotRotationUD = via.math.clamp(_AddPivotRotationUD + deltaOfUpDown, -_LimitPivotRotationUD, _LimitPivotRotationUD);
			}

			if (_PivotDistance <= 0f) {
				return;
			}

			float rotationLR = _AddPivotRotationLR * _AddPivotRotationRate;
			float rotationUD = _AddPivotRotationUD * _AddPivotRotationRate * -1f;

			via.Transform cameraTrans = Camera.GameObject.Transform;
			via.vec3 pivotPos = cameraTrans.Position;
			// The pivot lies along the transform's -Z, its forward direction because of the
			// half-turn flip.
			pivotPos += cameraTrans.AxisZ * -_PivotDistance;
			via.vec3 posDiff = cameraTrans.Position - pivotPos;

			via.vec3 cameraAxisY = cameraTrans.AxisY;
			via.vec3 cameraAxisX = cameraTrans.AxisX;

			via.Quaternion rotateLeftRight = via.quaternion.makeRotationAxis(cameraAxisY, via.math.deg2rad(rotationLR));
			cameraAxisX = MathEx.multiplyNormal(rotateLeftRight, cameraAxisX);

			via.Quaternion rotateUpDown = via.quaternion.makeRotationAxis(cameraAxisX, via.math.deg2rad(rotationUD));

			via.Quaternion rotateTotalSupplement = rotateUpDown * rotateLeftRight;

			via.vec3 newPosDiff = MathEx.multiplyNormal(rotateTotalSupplement, posDiff);
			cameraTrans.Position = pivotPos + newPosDiff;

			via.vec3 newCameraLook = MathEx.normalize(newPosDiff);
			via.Quaternion newRotation = via.quaternion.makeRotationArc(cameraTrans.AxisZ, newCameraLook);
			cameraTrans.Rotation = newRotation * cameraTrans.Rotation;

			// Uses the rate from before this call, so the result feeds CameraPosition and
			// CameraRotation only once the orbit was already active.
			if (oldRate > 0f) {
				CameraPosition = cameraTrans.Position;
				CameraRotation = getCameraTransformRotation();
			}

			_IsOldAddPivotRotation = _IsAddPivotRotation;
		}

		private void clearAddPivotRotation() {
			_IsAddPivotRotation = false;
			_AddPivotRotationRate = 0f;
			_OldAddPivotRotationRate = 0f;
			_AddPivotRotationLR = 0f;
			_AddPivotRotationUD = 0f;
		}

		private void resetInertia() {
			// Brings stick turning to rest on both axes; the timers and change times are left as
			// they are.
			_RotateHorizontalCurrentSpeed = 0f;
			_IsRotateHorizontalStable = true;
			_RotateHorizontalSign = 0f;
			_RotateHorizontalSpeedStart = 0f;
			_RotateVerticalCurrentSpeed = 0f;
			_IsRotateVerticalStable = true;
			_RotateVerticalSign = 0f;
			_RotateVerticalSpeedStart = 0f;
		}

		/// <summary>
		/// 回転方向のオプションに合わせてコマンドを差し替える。
		/// </summary>
		private void updateRotationDirection() {
			RotationDirectionType directionType = _Option.RotationDirectionOption;
			// Acts only when the option has changed and an input updater exists; directions that
			// aren't inverted get the normal command set, inverted ones the inverse set.
			if (OldRotationDirectionType == directionType) {
				return;
			}
			if (Commander == null) {
				return;
			}

			OldRotationDirectionType = directionType;

			app.Command.CommandInfoSet lrCommand = LRCommand;
			app.Command.CommandInfoSet udCommand = UDCommand;
			switch (directionType) {
				case RotationDirectionType.InvertHorizontal:
					lrCommand = LRInverseCommand;
					break;
				case RotationDirectionType.InvertVertical:
					udCommand = UDInverseCommand;
					break;
				case RotationDirectionType.InvertAll:
					lrCommand = LRInverseCommand;
					udCommand = UDInverseCommand;
					break;
			}

			if (lrCommand != null) {
				// In the updater, index 3 holds the horizontal command and index 4 the vertical
				// one.
				Commander.replaceCommandInfoSet(LRCommandIndex, lrCommand);
			}
			if (udCommand != null) {
				Commander.replaceCommandInfoSet(UDCommandIndex, udCommand);
			}
		}

		private void createCommandInfoSet(via.Prefab prefab, ref app.Command.CommandInfoSet infoSet) {
			// An invalid prefab leaves the set null.
			if (!prefab.Valid) {
				return;
			}
			via.GameObject commandObject = prefab.instantiate(via.vec3.Zero);
			commandObject.Transform.Parent = GameObject.Transform;
			infoSet = commandObject.getComponent<app.Command.CommandInfoSet>();
		}

		private void updateLowCeilingAreaBlendRate() {
			// The timer counts up inside the area and down outside it, is clamped to 0..0.5 s, and
			// is then eased quadratically into a 0..1 blend.
			if (PlayerStatus.isInLowCeilingArea) {
				LowCeilingAreaBlendRateInterpolationTimer += via.Application.ElapsedSecond;
			}
			else {
				LowCeilingAreaBlendRateInterpolationTimer -= via.Application.ElapsedSecond;
			}
			LowCeilingAreaBlendRateInterpolationTimer = via.math.clamp(LowCeilingAreaBlendRateInterpolationTimer, 0f, LowCeilingAreaBlendRateInterpolationSec);
			LowCeilingAreaBlendRate = via.curve.easeInOutQuad(0f, 1f, LowCeilingAreaBlendRateInterpolationTimer / LowCeilingAreaBlendRateInterpolationSec);
		}

		private void updateStairShakeBlendRate() {
			bool isOnStairs = false;
			// Stairs count when the ground material is stairs, the player is moving and the
			// movement slopes by at least 10 degrees.
			if (MovementController.isGroundMaterialStairs && PlayerStatus.IsMove && 10f <= via.math.abs(MathEx.xAngleDeg(MovementController.ActualDeltaPosition))) {
				isOnStairs = true;
			}
			if (isOnStairs) {
				StairsShakeBlendRateInterpolationTimer += via.Application.ElapsedSecond;
			}
			else {
				StairsShakeBlendRateInterpolationTimer -= via.Application.ElapsedSecond;
			}
			StairsShakeBlendRateInterpolationTimer = via.math.clamp(StairsShakeBlendRateInterpolationTimer, 0f, StairsShakeBlendRateInterpolationSec);
			StairsShakeBlendRate = via.curve.easeInOutQuad(0f, 1f, StairsShakeBlendRateInterpolationTimer / StairsShakeBlendRateInterpolationSec);
		}

		private void updateShipShakeBlendRate() {
			if (IsShipShakeRequested) {
				ShipShakeBlendRateInterpolationTimer += via.Application.ElapsedSecond;
			}
			else {
				ShipShakeBlendRateInterpolationTimer -= via.Application.ElapsedSecond;
			}
			ShipShakeBlendRateInterpolationTimer = via.math.clamp(ShipShakeBlendRateInterpolationTimer, 0f, ShipShakeBlendRateInterpolationSec);
			ShipShakeBlendRate = via.curve.easeInOutQuad(0f, 1f, ShipShakeBlendRateInterpolationTimer / ShipShakeBlendRateInterpolationSec);
		}

		/// <summary>
		/// プレイヤーの状態からカメラタイプを決めて変更する。
		/// </summary>
		private void updateCameraType() {
			// Decides the wanted type by priority: release request, counter elastic, full control,
			// pivot, animation control, terrain move, then half animation.
			CameraTypeEnum type = BaseTransSolver.currentType;
			if (IsReqPrepareToReleaseControlFromAnimation) {
				type = CameraTypeEnum.Return2MaxOperatable;
			}
			else if (IsElasticRotationForCounter) {
				type = CameraTypeEnum.ElasticRotationForCounter;
			}
			else if (PlayerStatus.isCameraFullyOperatable) {
				type = CameraTypeEnum.MaximumOperatable;
			}
			else if (_IsAddPivotRotation) {
				type = CameraTypeEnum.PivotRotation;
			}
			else if (IsControlledByAnimation) {
				type = CameraTypeEnum.FullAnimation;
			}
			else if (PlayerStatus.isTerrainMove) {
				type = CameraTypeEnum.HalfAnimationNoResetAngle;
			}
			else {
				type = CameraTypeEnum.HalfAnimation;
			}

			// A pending interpolation, or a running one that isn't about to end, is left alone;
			// while the layer is still jacked, even an ending interpolation doesn't hand back to
			// MaximumOperatable.
			if (BaseTransSolver.nextType == CameraTypeEnum.InterpRotation2FullAnim) {
				return;
			}

			if (BaseTransSolver.currentType == CameraTypeEnum.InterpRotation2FullAnim) {
				if (!BaseTransSolver.isTransitionEndOnNextUpdate) {
					return;
				}
				if (type == CameraTypeEnum.MaximumOperatable && MotionExtension.getLayerApp(Motion, 0).Jacked) {
					return;
				}
			}

			// MaximumOperatable doesn't cut Return2MaxOperatable short while waiting for
			// operation.
			if (BaseTransSolver.currentType == CameraTypeEnum.Return2MaxOperatable && type == CameraTypeEnum.MaximumOperatable && !BaseTransSolver.isTransitionEndOnNextUpdate && isWaitingForOperation) {
				return;
			}

			if (type != BaseTransSolver.currentType) {
				CameraType = type;
				// Transition time: the rob time (shorter on damage), the return time into
				// MaximumOperatable, 0 after an interpolation, and SmoothSecOnReturnControl into
				// Return2MaxOperatable; the two returns also fit the limits to the current pitch.
				float sec = _RobControlSec;
				if (PlayerStatus.IsDamage) {
					sec = RobControlSecOnDamage;
				}

				if (CameraType == CameraTypeEnum.MaximumOperatable) {
					sec = _ReturnControlSec;
					fitLimitParamToCurrentRotation();
				}
				else if (BaseTransSolver.currentType == CameraTypeEnum.InterpRotation2FullAnim) {
					sec = 0f;
				}
				else if (CameraType == CameraTypeEnum.Return2MaxOperatable) {
					sec = SmoothSecOnReturnControl;
					fitLimitParamToCurrentRotation();
				}

				BaseTransSolver.changeType(CameraType, sec, 0f);
			}
		}

		/// <summary>
		/// カメラコントローラーに渡すパラメータを更新する。
		/// </summary>
		private void updateCameraControllerParam() {
			CameraCtrlParam.IsCameraNoneOperatable = PlayerStatus != null && PlayerStatus.IsCameraNoneOperatable;
			CameraCtrlParam.CameraRotation = CameraRotation;
			CameraCtrlParam.CameraParentWorldMatrix = CameraParentWorldMatrix;
			CameraCtrlParam.HorizontalRotationSpeed = getHorizontalMaxRotationSpeed();
			CameraCtrlParam.VerticalRotationSpeed = getVerticalMaxRotationSpeed();
			CameraCtrlParam.RotationSpeedRate = 1f;
			CameraCtrlParam.RotateSpeedChangeSec = getRotateSpeedChangeSec();
			CameraCtrlParam.CurrentXRotateLowerLimit = _CurrentXRotateLowerLimit;
			CameraCtrlParam.CurrentXRotateUpperLimit = _CurrentXRotateUpperLimit;
			CameraCtrlParam.AdditionalRotation.x = AdditionalVerticalRotation;
			CameraCtrlParam.AdditionalRotation.y = AdditionalHorizontalRotation;
			// Low-ceiling roll in degrees, scaled by its blend.
			CameraCtrlParam.AdditionalRotation.z = LowCeilingAreaAdditionalRoll * LowCeilingAreaBlendRate;
			CameraCtrlParam.CurrentPostureParam = _CurrentPostureParam;
			CameraCtrlParam.IsBendSpine = IsBendSpine;
			CameraCtrlParam._SpeedPivotRotationLR = _SpeedPivotRotationLR;
			CameraCtrlParam._SpeedPivotRotationUD = _SpeedPivotRotationUD;
			CameraCtrlParam._LimitPivotRotationLR = _LimitPivotRotationLR;
			CameraCtrlParam._LimitPivotRotationUD = _LimitPivotRotationUD;
			CameraCtrlParam._PivotDistance = _PivotDistance;
			CameraCtrlParam._ControlledAngleLRLimit = CurrentControlledAngleLRLimit;
			CameraCtrlParam.ElasticReturn2OriginSec = ElasticReturn2OriginSec;
			CameraCtrlParam.ElasticReturnAngle = ElasticReturnAngle;
			CameraCtrlParam.ElasticDecreaseSec = ElasticDecreaseSec;
			CameraCtrlParam.MaxSpeedOnElasticMode = MaxSpeedOnElasticMode;
			CameraCtrlParam.MinDeltaSpeedOnElasticMode = MinDeltaSpeedOnElasticMode;
			CameraCtrlParam.MaxDeltaSpeedOnElasticMode = MaxDeltaSpeedOnElasticMode;
			CameraCtrlParam.IsWaitingForOperation = isWaitingForOperation;
			CameraCtrlParam.SmoothSecOnReturnControl = SmoothSecOnReturnControl;

			// Aim assist needs aiming, the option and a chosen marker.
			if (!IsGunAim || !_Option.IsEnableAimAssistOption || TargetMarker == null) {
				CameraCtrlParam.IsAimAssistEnabled = false;
				CameraCtrlParam.TargetMarkerPosition = via.vec3.Zero;
			}
			else {
				CameraCtrlParam.IsAimAssistEnabled = true;
				CameraCtrlParam.TargetMarkerPosition = TargetMarker.position;
			}
			CameraCtrlParam.AimAssistRate = AimFOVControlRate;

			if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
				CameraCtrlParam.IsAimAssistEnabled = false;
				CameraCtrlParam.TargetMarkerPosition = via.vec3.Zero;
			}

			// Terrain movement uses its start rotation as reference; otherwise the player's
			// rotation is used.
			if (PlayerStatus.isTerrainMove) {
				CameraCtrlParam.HalfAnimStartRotation = PlayerStatus.terrainMoveStartRotation;
				return;
			}
			CameraCtrlParam.HalfAnimStartRotation = GameObject.Transform.Rotation;
		}

		/// <summary>
		/// 視線の先に敵がいるか判定する。
		/// </summary>
		private bool checkAimAtEnemy(via.vec3 start, via.vec3 dir, float distance) {
			// A bullet-filter ray first shortens the distance to its hit; damage hits within that
			// distance are then walked: Player-tagged hits are skipped, a non-enemy stops the
			// walk, enemy hits of SystemQuery priority are skipped, and any other enemy hit
			// returns true.
			app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
			bool isHit = SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(start, dir, distance, ref hitResult, app.Collision.CollisionSystem.Filter.EffectCheckBullet, false);
			if (isHit) {
				distance = MathEx.distance(start, hitResult.Position);
			}

			System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult> hitResults = new System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult>();
			isHit = SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(start, dir, distance, hitResults, app.Collision.CollisionSystem.Filter.DamageCheckDefault, false);
			if (isHit) {
				foreach (app.Collision.CollisionSystem.HitResult hit in hitResults) {
					if (hit.GameObject.Tag == "Player") {
						continue;
					}
					if (hit.GameObject.Tag != "Enemy") {
						break;
					}
					var userData = hit.Collidable.UserData as via.physics.RequestSetColliderUserData;
					if (userData != null) {
						var damageUserData = userData.ParentUserData as app.Collision.DamageUserData;
						if (damageUserData != null && damageUserData.Priority == app.Collision.ContactBaseUserData.PriorityLevel.SystemQuery) {
							continue;
						}
					}
					return true;
				}
			}
			return false;
		}
	}

}
