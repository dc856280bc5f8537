/*
 * Controls a car that the player or an enemy can drive, and keeps its physics, sound, lights and
 * animated parts in step with who is driving. doAwake caches components from the car's own
 * GameObject and sets up the front and rear wheel sets. doStart looks up joints, registers motion
 * and FSM tag handlers, and finds the player and the enemy. Each update applies any pending
 * movable change, runs blowout and window logic, swaps NextAction into CurrentAction and runs it,
 * then drives engine sound. lateUpdate then poses the car from state left by update: broken door,
 * blowout offsets, speedometer needle, wheel spin, body roll and pitch, and steering-wheel hand
 * IK. The public request methods check the FSM state and FsmParamSaver before they set a parameter
 * or global flag.
 */
using via;
using via.physics;
using via.havok;
using via.fsm;
using via.motion;
using via.hid;
using via.render;
using via.attribute;
using System.Collections.Generic;
using app;
using app.Havok;
using app.SequenceTrackObject;

namespace app
{
    /// <summary>
    /// 車(C03-1)の制御クラス
    /// </summary>
    [UpdateOrder(30)]
    public partial class CarInGarage : DoomsBehavior
    {
        #region メンバ変数
        /// <summary>
        /// 内輪半径の二乗
        /// </summary>
        private const float InnerWheelRadiusSq = 0.040000003f;

        // ここから　インスペクタパラメータ
        /// <summary>
        /// 窓の設定
        /// </summary>
        [DescriptionAttribute("窓の設定")]
        [DataMember]
        List<WindowSetting> WindowSettings;

        /// <summary>
        /// 車を焦がすタイムライン
        /// </summary>
        [DescriptionAttribute("車を焦がすタイムライン")]
        [DataMember]
        GameObjectRef BurnTimeline;

        /// <summary>
        /// 左ヘッドライト
        /// </summary>
        [DescriptionAttribute("左ヘッドライト")]
        [DataMember]
        GameObjectRef LeftHeadLight;

        /// <summary>
        /// 右ヘッドライト
        /// </summary>
        [DescriptionAttribute("右ヘッドライト")]
        [DataMember]
        GameObjectRef RightHeadLight;

        /// <summary>
        /// ドーナツターン用パラメータ
        /// </summary>
        [DescriptionAttribute("ドーナツターン用パラメータ")]
        [DataMember]
        DonutSetting DonutSet;

        /// <summary>
        /// ドーナツターンの最低周回数(乗っ取り中)
        /// </summary>
        [DescriptionAttribute("ドーナツターンの最低周回数(乗っ取り中)")]
        [DataMember]
        int MinNumLapsOnHijackDonut;

        /// <summary>
        /// プレイヤー運転中のスピード(サウンド用)
        /// </summary>
        [DescriptionAttribute("プレイヤー運転中のスピード(サウンド用)")]
        [DataMember, WwiseProperty, Browsable(false)]
        float SpeedForPlayerDrive;

        /// <summary>
        /// 敵運転中のスピード(サウンド用)
        /// </summary>
        [DescriptionAttribute("敵運転中のスピード(サウンド用)")]
        [DataMember, WwiseProperty, Browsable(false)]
        float SpeedForEnemyDrive;

        /// <summary>
        /// 運転席ドア
        /// </summary>
        [DescriptionAttribute("運転席ドア")]
        [DataMember]
        GameObjectRef BrokenLeftDoor;

        /// <summary>
        /// デバッグ表示をするかどうか
        /// </summary>
        [VolatileDataMember]
        private bool IsDebugDraw = false;

        /// <summary>
        /// 常にパンクパラメーターを更新するか
        /// </summary>
        [DescriptionAttribute("常にパンクパラメーターを更新するか")]
        [VolatileDataMember]
        private bool IsBlowoutParameterAlwaysUpdated = false;

        /// <summary>
        /// プレイヤーを轢いたか
        /// </summary>
        private bool IsHitPlayer = false;

        /// <summary>
        /// 敵を轢いたか
        /// </summary>
        private bool IsHitEnemy = false;

        /// <summary>
        /// 敵の正面に向けて進んでいるか
        /// </summary>
        private bool IsAimEnemyFront = false;

        /// <summary>
        /// 衝突済みか
        /// </summary>
        private bool IsCrashed = false;

        /// <summary>
        /// スティック登場許可
        /// </summary>
        private bool IsAppearStick = false;

        /// <summary>
        /// 敵を轢いた時点の運転スピード
        /// </summary>
        private float SpeedOnHitEnemy = 0f;

        /// <summary>
        /// 敵を轢いた回数
        /// </summary>
        private int EnemyHitCount = 0;

        /// <summary>
        /// 現在実行しているステートのクラスインスタンス
        /// </summary>
        private Action CurrentAction = null;

        /// <summary>
        /// 直後にFSM処理で実行したいステートのクラスインスタンス
        /// </summary>
        private Action NextAction = null;

        /// <summary>
        /// 運転スピード
        /// </summary>
        private float DriveSpeed = 0f;

        /// <summary>
        /// 前フレームの運転スピード
        /// </summary>
        private float OldDriveSpeed = 0f;

        /// <summary>
        /// ドリフトの回転速度
        /// </summary>
        private float DriftRotationSpeed = 0f;

        /// <summary>
        /// 回転速度
        /// </summary>
        private float RotationSpeed = 0f;

        /// <summary>
        /// 1フレームで加算する最大回転量
        /// </summary>
        private float MaxAddAngle = 0f;

        /// <summary>
        /// 通常運転時の最大回転速度
        /// </summary>
        private float MaxRotSpeedOnNormalMove = 0f;

        /// <summary>
        /// プレイヤー向けに行先を向ける
        /// </summary>
        private bool IsUpdateDestinationToPlayer = false;

        /// <summary>
        /// 技直後用座標更新
        /// </summary>
        private bool IsUpdateCoordOnTechnique = false;

        /// <summary>
        /// 技直後用ドリフト回転速度更新
        /// </summary>
        private bool IsUpdateDriftRotationSpeedOnTechnique = false;

        /// <summary>
        /// 車のステートマシン
        /// </summary>
        private Fsm Fsm = null;

        /// <summary>
        /// FSMパラメータ退避クラス
        /// </summary>
        private FsmParamSave FsmParamSaver = null;

        /// <summary>
        /// モーションステートマシン
        /// </summary>
        private MotionFsm MotionFsm = null;

        /// <summary>
        /// サウンド送信インターフェイス
        /// </summary>
        private WwiseContainerApp Wwise = null;

        /// <summary>
        /// ステート名取得
        /// </summary>
        private FsmStateTracker Tracker = null;

        /// <summary>
        /// 剛体
        /// </summary>
        private via.havok.RigidBody RigidBody = null;

        /// <summary>
        /// Cached physics dynamics; setMovable sets its IsBreakOnContact to match the movable
        /// state. It can be null, so each use is guarded.
        /// </summary>
        private RigidBodyDynamics RigidBodyDynamics = null;

        /// <summary>
        /// Mesh whose Materials list gets one EmissiveRate parameter per light material in
        /// setupMaterialParams; when it is null no parameters are created, and the loops in
        /// setCarLights then do nothing.
        /// </summary>
        private Mesh Mesh = null;

        /// <summary>
        /// モーションマネージャ
        /// </summary>
        private MotionManager MotManager = null;

        /// <summary>
        /// プレイヤー
        /// </summary>
        private GameObject Player = null;

        /// <summary>
        /// プレイヤーモーション
        /// </summary>
        private Motion PlayerMotion = null;

        /// <summary>
        /// 敵
        /// </summary>
        private GameObject Enemy = null;

        /// <summary>
        /// 敵モーション
        /// </summary>
        private Motion EnemyMotion = null;

        /// <summary>
        /// 敵の当たり判定
        /// </summary>
        private RequestSetCollider EnemyCollider = null;

        /// <summary>
        /// 敵への指示
        /// </summary>
        private IEm3000Order EnemyOrder = null;

        /// <summary>
        /// 敵のダメージ制御
        /// </summary>
        private EnemyDamageController EnemyDamage = null;

        /// <summary>
        /// 敵のイベント処理
        /// </summary>
        private GameEventActionController EnemyEventActionController = null;

        /// <summary>
        /// 敵用処理
        /// </summary>
        private MotionJackFsm MotionJackOfEnemyForEnemyDrive = null;

        /// <summary>
        /// 車を焦がすタイムラインキッカー
        /// </summary>
        private TimeLineKicker BurnTimelineKicker = null;

        /// <summary>
        /// 敵のスケール値
        /// </summary>
        private float EnemyScale = 0f;

        /// <summary>
        /// インタラクト
        /// </summary>
        private InteractEventAction Interact = null;

        /// <summary>
        /// 敵が運転を終了する攻撃をした
        /// </summary>
        private bool IsAimCrash = false;

        /// <summary>
        /// 爆裂要求
        /// </summary>
        private bool IsRequestExplosion = false;

        /// <summary>
        /// 二度目の爆裂要求
        /// </summary>
        private bool IsRequestSecondExplosion = false;

        /// <summary>
        /// オブジェクトエフェクト管理クラス
        /// </summary>
        private ObjectEffectManager ObjEffMgr = null;

        /// <summary>
        /// ヘッドライトのエフェクト
        /// </summary>
        private CreatedEffectContainer LeftHeadLightEffect = null;
        /// <summary>
        /// Created and killed together with LeftHeadLightEffect; setCarLights uses only the left
        /// container being null as the test for both.
        /// </summary>
        private CreatedEffectContainer RightHeadLightEffect = null;

        /// <summary>
        /// ドアが壊された
        /// </summary>
        bool IsDoorBroken = false;

        /// <summary>
        /// エンジン始動待機時間
        /// </summary>
        private int WaitCountForStartEngine = 0;

        /// <summary>
        /// プレイヤーがエンジンを起動した
        /// </summary>
        private bool IsPlayerStartEngine = false;

        /// <summary>
        /// ドライバーチェンジ待ち
        /// </summary>
        private bool IsWaitDriverChange = false;

        /// <summary>
        /// 敵乗っ取り中
        /// </summary>
        private bool IsEnemyHijack = false;

        /// <summary>
        /// 敵の乗っ取り中にホイールにIKを適用するかどうか
        /// </summary>
        private bool IsEnableIKOnHijack = false;

        /// <summary>
        /// 敵が弱っている
        /// </summary>
        private bool IsEnemyWearingThin = false;

        /// <summary>
        /// 車の移動量
        /// </summary>
        private vec3 MoveVec = new vec3();

        /// <summary>
        /// ステア操作量
        /// </summary>
        private float SteeringAngle = 0f;

        /// <summary>
        /// 前後輪軸間距離
        /// </summary>
        private float WheelBase = 0f;

        /// <summary>
        /// 車根本からの車輪中心までの高さ
        /// </summary>
        private float HeightWheelCenter = 0f;

        /// <summary>
        /// 現在のボディのロール角
        /// </summary>
        private float CurrentBodyRoll = 0f;

        /// <summary>
        /// 現在のボディのピッチ角
        /// </summary>
        private float CurrentBodyPitch = 0f;

        /// <summary>
        /// ホイールの回転により上がるロール角
        /// </summary>
        private float WheelSpinBodyRoll = 0f;

        /// <summary>
        /// プレイヤーが運転中かどうか
        /// </summary>
        private bool IsPlayerDriving = false;

        /// <summary>
        /// 敵が運転中かどうか
        /// </summary>
        private bool IsEnemyDriving = false;

        /// <summary>
        /// ダメージリアクション中か
        /// </summary>
        private bool IsDamageReactionEnable = false;

        /// <summary>
        /// ギアドライブ中か
        /// </summary>
        private bool IsGearDrive = false;

        /// <summary>
        /// プレイヤー運転ハンドルのIK用補間係数
        /// </summary>
        private float RatioApplySteeringForPlayer = 0f;

        /// <summary>
        /// 敵乗っ取りハンドルのIK用補間係数
        /// </summary>
        private float RatioApplySteeringForEnemy = 0f;

        /// <summary>
        /// ドーナツターンの最低周回数
        /// </summary>
        private int MinNumLapsOnDonut = 0;

        /// <summary>
        /// ドーナツターン中か
        /// </summary>
        private bool IsDoDonut = false;

        /// <summary>
        /// 左ヘッドライトのオブジェクト
        /// </summary>
        private GameObject LeftHeadLightObj = null;

        /// <summary>
        /// 右ヘッドライトのオブジェクト
        /// </summary>
        private GameObject RightHeadLightObj = null;

        /// <summary>
        /// 左前輪
        /// </summary>
        private Joint WheelFrontLeft = null;

        /// <summary>
        /// 右前輪
        /// </summary>
        private Joint WheelFrontRight = null;

        /// <summary>
        /// 連結用ルートジョイント
        /// </summary>
        private Joint SubRoot = null;

        /// <summary>
        /// ボディジョイント
        /// </summary>
        private Joint Body = null;

        /// <summary>
        /// 運転席ドア
        /// </summary>
        private Joint LeftDoorJoint = null;

        /// <summary>
        /// 助手席ドア
        /// </summary>
        private Joint RightDoorJoint = null;

        /// <summary>
        /// ハンドル
        /// </summary>
        private Joint Handle = null;

        /// <summary>
        /// スピードメーター
        /// </summary>
        private Joint SpeedMeter = null;

        /// <summary>
        /// プレイヤーの左手首
        /// </summary>
        private Joint PlayerLeftHand = null;

        /// <summary>
        /// プレイヤーの右手首
        /// </summary>
        private Joint PlayerRightHand = null;

        /// <summary>
        /// プレイヤー用 左手IK
        /// </summary>
        private IKBase IKPlayerLeftHand = null;

        /// <summary>
        /// プレイヤー用 右手IK
        /// </summary>
        private IKBase IKPlayerRightHand = null;

        /// <summary>
        /// 敵の左手首
        /// </summary>
        private Joint EnemyLeftHand = null;

        /// <summary>
        /// 敵の右手首
        /// </summary>
        private Joint EnemyRightHand = null;

        /// <summary>
        /// 敵用 左手IK
        /// </summary>
        private IKBase IKEnemyLeftHand = null;

        /// <summary>
        /// 敵用 右手IK
        /// </summary>
        private IKBase IKEnemyRightHand = null;

        /// <summary>
        /// プレイヤー指示
        /// </summary>
        private IPlayerOrder PlayerOrder = null;

        /// <summary>
        /// プレイヤーのシーケンスコントローラ
        /// </summary>
        private SequenceController PlayerSequenceController = null;

        /// <summary>
        /// プレイヤーの運転が一時不可になっているか
        /// </summary>
        private bool IsDrivingForbidden = false;

        /// <summary>
        /// 敵のシーケンスコントローラ
        /// </summary>
        private SequenceController EnemySequence = null;

        /// <summary>
        /// シーケンスコントローラ
        /// </summary>
        private SequenceController SeqController = null;

        /// <summary>
        /// 窓破壊演出トラックを確認するか
        /// </summary>
        private bool IsCheckBreakCarWindowTrack = false;

        /// <summary>
        /// 被弾制御
        /// </summary>
        private app.Collision.HitController HitController = null;

        /// <summary>
        /// コライダー
        /// </summary>
        private Colliders Colliders = null;

        /// <summary>
        /// コライダー設定クラス
        /// </summary>
        private RequestSetCollider RequestSet = null;

        /// <summary>
        /// 移動コントローラ
        /// </summary>
        private MovementController MoveController = null;

        /// <summary>
        /// キャラクターコントローラー
        /// </summary>
        private CharacterController[] CharaControllers = null;

        /// <summary>
        /// キャラクターコントローラーの半径
        /// </summary>
        private float CharaControllerRadius = 0f;

        /// <summary>
        /// 壊れた左ドア
        /// </summary>
        private GameObject BrokenLeftDoorObj = null;

        /// <summary>
        /// 運転席ドアの初期配置が完了しているか
        /// </summary>
        bool IsSetupedBrokenLeftDoor = false;

        /// <summary>
        /// オイル漏れエフェクト
        /// </summary>
        private CreatedEffectContainer LeakOilEffect = null;

        /// <summary>
        /// 移動可能状態が変わった
        /// </summary>
        bool IsMovableChanged = false;

        /// <summary>
        /// 移動可能
        /// </summary>
        bool IsMovable = false;

        /// <summary>
        /// スピンサウンドを発報したか
        /// </summary>
        bool IsSpinSoundTriggered = false;

        /// <summary>
        /// 衝突煙を発生させたかどうか
        /// </summary>
        bool IsSmokeGenerated = false;

        /// <summary>
        /// エンジンサウンド統合制御リクエストをするかどうか
        /// </summary>
        bool IsForceEngineSound = false;

        /// <summary>
        /// エンジンサウンドに統合制御リクエストする値
        /// </summary>
        float EngineSoundValue = 0f;

        /// <summary>
        /// ミッション中に敵に投げ出されたら表示させるメッセージをするかどうか
        /// </summary>
        bool IsShowMsgOnEnemyGetPlayerOut = false;

        /// <summary>
        /// プレイヤーと敵が接近したときに、敵の座標へ向けて垂直面で角度を調整して移動させる際の目標
        /// </summary>
        float TargetAngleForAdjustCoord = 0f;

        /// <summary>
        /// プレイヤーと敵が接近したときに、敵の座標へ向けて垂直面で角度を調整して移動させる経過秒
        /// </summary>
        float SecAdjustCoord = 0f;

        /// <summary>
        /// 窓破壊の演出フラグ
        /// </summary>
        int FlagWindowBroken = 0;

        /// <summary>
        /// 前面ボディへの衝撃蓄積回数
        /// </summary>
        int CrashCountForFrontBody = 0;

        /// <summary>
        /// 後方ボディへの衝撃蓄積回数
        /// </summary>
        int CrashCountForRearBody = 0;

        /// <summary>
        /// プレイヤーがエンジンを起動して一度でも運転したか
        /// </summary>
        bool IsPlayerDriveStarted = false;

        /// <summary>
        /// スピードメータの現在の角度
        /// </summary>
        float CurrentSpeedMeterAngle = 0f;

        #region パンク

        /// <summary>
        /// 左前輪パンク中
        /// </summary>
        private bool IsFrontLeftBlownOut = false;
        /// <summary>
        /// 右前輪パンク中
        /// </summary>
        private bool IsFrontRightBlownOut = false;
        /// <summary>
        /// 左後輪パンク中
        /// </summary>
        private bool IsRearLeftBlownOut = false;
        /// <summary>
        /// 右後輪バースト中
        /// </summary>
        private bool IsRearRightBlownOut = false;

        /// <summary>
        /// いずれかのタイヤのパンクが発生したか
        /// </summary>
        private bool IsTriggerAnyWheelBlownOut = false;

        /// <summary>
        /// アングル調整角度
        /// </summary>
        float AngleByBlowout = 0f;

        /// <summary>
        /// バーストの時に振動するか
        /// </summary>
        bool VibrationByBlowout = false;

        #endregion

#region プロパティ
        /// <summary>
        /// 敵が轢かれた際のリアクションが可能か
        /// 運転スピードが一定以上か、轢いた回数が規定回数に達するか
        /// </summary>
        public bool isEnableEnemyRunOverReaction
        {
            // EnemyHitCount + 1 counts the hit that is about to be registered, because
            // notifyHitEnemy increments the counter after this check can be made. Example:
            // HitEnemyCountForHijack is 3 and two hits are recorded, so 2 + 1 >= 3 and this
            // returns true even at low speed.
            get { return DriveSpeed >= SpeedEnableEnemyRunOver || (EnemyHitCount + 1) >= HitEnemyCountForHijack; }
        }

        /// <summary>
        /// ハンドル操作量に対しての移動量あたりの回転量
        /// </summary>
        private float rotationPerMove
        {
            // Turning in degrees per unit of forward travel: 2·sin(steer/2) / WheelBase, with the
            // sine value passed through rad2deg. Example: SteeringAngle 30 and WheelBase 2.5 give
            // sin(15°) ≈ 0.2588, then rad2deg ≈ 14.83, ×2 ≈ 29.66, /2.5 ≈ 11.9 degrees per unit.
            // WheelBase stays 0 when doStart cannot find both left wheel joints, and float
            // division then gives infinity, or NaN at zero steering.
            get { return 2f * math.rad2deg(math.sin(math.deg2rad(SteeringAngle / 2))) / WheelBase; }
        }

        /// <summary>
        /// 敵が弱っている状態の秒数
        /// </summary>
        public float secEnemyWearingThin { get { return SecEnemyWearingThin; } }
        #endregion
#endregion

#region フレームワーク
        /// <summary>
        /// Caches components from this GameObject only. Each reference can be null when the
        /// component is absent, and later code guards some of them, not all.
        /// </summary>
        protected override void doAwake()
        {
            Mesh = this.GameObject.getComponent<Mesh>();
            Fsm = this.GameObject.getSameComponent<Fsm>();
            MotionFsm = this.GameObject.getComponent<MotionFsm>();
            MotManager = this.GameObject.getComponent<MotionManager>();
            FsmParamSaver = this.GameObject.getComponent<FsmParamSave>();
            Tracker = this.GameObject.getComponent<FsmStateTracker>();
            Interact = this.GameObject.getComponent<InteractEventAction>();
            ObjEffMgr = this.GameObject.getComponent<ObjectEffectManager>();
            Wwise = this.GameObject.getComponent<WwiseContainerApp>();

            // The front pair is the pair that lateUpdate passes SteeringAngle to; the rear pair
            // gets 0, so only the front wheels turn.
            this.FrontWheels.setup(
                this.GameObject.Transform,
                CarInGarage.JointHash.WheelFrontLeft,
                CarInGarage.JointHash.WheelFrontRight);

            this.RearWheels.setup(
                this.GameObject.Transform,
                CarInGarage.JointHash.WheelRearLeft,
                CarInGarage.JointHash.WheelRearRight);

            // Rear wheel spin state changes call RearWheels_OnWheelSpinChange, which starts or
            // stops the spin sound. The handler is subscribed once here.
            this.RearWheels.OnWheelSpinChange += RearWheels_OnWheelSpinChange;

            SeqController = this.GameObject.getComponent<SequenceController>();
            HitController = this.GameObject.getComponent<app.Collision.HitController>();
            Colliders = this.GameObject.getComponent<Colliders>();
            RequestSet = this.GameObject.getComponent<RequestSetCollider>();
            MoveController = this.GameObject.getComponent<MovementController>();
            // Collects controllers from the car and its children. Only the first controller's
            // Radius is read; with an empty array the radius stays 0 and doStart skips the offset
            // setup.
            CharaControllers = Util.getComponentsInGameObjectOrChildren<CharacterController>(this.GameObject);
            if (CharaControllers.Length > 0)
                CharaControllerRadius = CharaControllers[0].Radius;

            RigidBody = this.GameObject.getComponent<via.havok.RigidBody>();
            RigidBodyDynamics = this.GameObject.getComponent<RigidBodyDynamics>();

            // エンジンサウンド統合制御率用タイマーセット
            this.TimerEngineSound.set(0, false, TinyTimer.Mode.Up);
        }

        protected override void doStart()
        {
            // Sets IsMovable false and raises IsMovableChanged, so the first update pushes the
            // disabled state to MoveController and every character controller. It also re-enables
            // Colliders.
            this.setMovable(false);

            // Each stored offset is raised by the controller radius. Example: a local offset y of
            // 0.5 with radius 0.3 is stored as 0.8.
            if (MoveController != null && CharaControllers.Length > 0)
            {
                this.CharaControllerOffsets[0] = this.CharaControllers[0].LocalOffsetPosition;
                this.CharaControllerOffsets[1] = this.MoveController.SubAdjustOffset;
                this.CharaControllerOffsets[0].y += this.CharaControllerRadius;
                this.CharaControllerOffsets[1].y += this.CharaControllerRadius;
            }

            // Motion tag handlers; processEnemyGetInto is registered here and again on the Tracker
            // below, so both motion tags and FSM tags can reach it.
            this.MotManager.addOwnerDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[]{
                this.processPlayerDriveForMotDelegate,
                this.processPlayerHitEnemyForMotDelegate,
                this.processEnemyGetInto,
                this.processEscapeFromProhibitArea
            });

            // The references are resolved once here. If either is unset, the object stays null and
            // setCarLights skips it.
            this.LeftHeadLightObj = this.LeftHeadLight.Target;
            this.RightHeadLightObj = this.RightHeadLight.Target;

            // モデルのマテリアル操作設定
            this.setupMaterialParams();

            // Door joints; lateUpdate writes the stored broken-door pose to LeftDoorJoint once
            // IsDoorBroken is set.
            this.LeftDoorJoint = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.LeftDoor);
            this.RightDoorJoint = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.RightDoor);

            // WheelBase is the front-left to rear-left distance, and HeightWheelCenter is the
            // front wheel's height above the car root. Example: wheels at z 1.3 and −1.2 on the
            // same side give WheelBase 2.5; a wheel at y 0.35 with the root at 0 gives 0.35. If
            // either joint is missing, WheelBase stays 0.
            Joint wheelFrontLeft = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.WheelFrontLeft);
            Joint wheelRearLeft = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.WheelRearLeft);
            if (wheelFrontLeft != null && wheelRearLeft != null)
                this.WheelBase = MathEx.length(wheelFrontLeft.Position - wheelRearLeft.Position);

            if (wheelFrontLeft != null)
                this.HeightWheelCenter = wheelFrontLeft.Position.y - this.GameObject.Transform.Position.y;

            // Cached again for lateUpdate, which reads WheelFrontLeft.Position with no null check.
            this.WheelFrontLeft = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.WheelFrontLeft);
            this.WheelFrontRight = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.WheelFrontRight);
            // SubRoot takes the blowout offsets that lateUpdate eases in on each call.
            this.SubRoot = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.SubRoot);

            this.Body = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.Body);

            // The steering wheel; applySteeringOnPlayerDriving stops early when it is null.
            this.Handle = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.Handle);

            // lateUpdate writes the needle angle to this joint with no null check.
            this.SpeedMeter = this.GameObject.Transform.getJointByHash(CarInGarage.JointHash.SpeedMeter);

            // FSM tag handlers. Tracker is also used by notifyHitEnemy to jump straight to the
            // EnemyHit state.
            this.Tracker.addOwnerDelegate(new System.Action<FsmStateTracker.TagHandler>[] {
                this.processPlayerStartEngine,
                this.processRestartPlayerDriving,
                this.processPlayerDrive,
                this.processWaitEnemyGetPlayerOut,
                this.processEnemyGetPlayerOut,
                this.processPlayerWaitInCar,
                this.processPlayerInOutCar,
                this.processEnemyHit,
                this.processSignOfEnemyHijack,
                this.processSoundFromRoof,
                this.processEnemyHijack,
                this.processEnemyGetInto,
                this.processCrashOnEnemyDrive,
                this.processCrashOnHijack,
                this.processEnemyGetOutAfterHijack,
            });

            // プレイヤーの取得
            this.Player = GameManager.getPlayer();
            // Player is used without a null check, so GameManager.getPlayer must return an object
            // by this point; the hand IK handles stay null when the player has no Humanoid.
            Humanoid playerHumanoid = this.Player.getComponent<Humanoid>();
            if (playerHumanoid != null)
            {
                this.IKPlayerLeftHand = playerHumanoid.IKHandL;
                this.IKPlayerRightHand = playerHumanoid.IKHandR;
            }

            this.PlayerLeftHand = this.Player.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
            this.PlayerRightHand = this.Player.Transform.getJointByHash(HumanJoint.Hash.R_Hand);

            // The as cast leaves PlayerOrder null when no component on the player implements
            // IPlayerOrder.
            this.PlayerOrder = this.Player.getComponent(typeof(IPlayerOrder)) as IPlayerOrder;
            this.PlayerSequenceController = this.Player.getComponent<SequenceController>();
            
            // 敵の取得
            this.gatherEnemyObject();

            // Separate broken-door object; its first placement is tracked by
            // IsSetupedBrokenLeftDoor.
            this.BrokenLeftDoorObj = this.BrokenLeftDoor.Target;


            // The burn timeline is optional; without it BurnTimelineKicker stays null.
            GameObject burnTimeline = this.BurnTimeline.Target;
            if (burnTimeline != null)
            {
                this.BurnTimelineKicker = burnTimeline.getComponent<TimeLineKicker>();
            }
        }

        /// <summary>
        /// Per-frame order: movable flags, blowout, window break, action swap, action update,
        /// engine sound. The action runs after MoveVec is cleared, so only movement written to it
        /// afterwards is seen by lateUpdate.
        /// </summary>
        public override void update()
        {
            // setMovable only records the request. The MoveController and character controller
            // changes are made here, once per change, and the flag is cleared first.
            if (IsMovableChanged)
            {
                // 車が移動可能状態が変わった
                IsMovableChanged = false;

                if (MoveController != null)
                {
                    MoveController.IsAdjust = IsMovable;
                    MoveController.IsApplyGravity = IsMovable;
                    MoveController.IsSubAdjust = IsMovable;
                    if (IsMovable)
                    {
                        // The radius is restored only when movement is re-enabled; disabling just
                        // turns adjustment and gravity off.
                        MoveController.changeRadius(0, CharaControllerRadius, 0);
                    }
                }
                foreach (CharacterController controller in CharaControllers)
                {
                    controller.Enabled = IsMovable;
                }
            }

            #region パンク
            // Blowout parameters are refreshed before the action runs, so the action and
            // lateUpdate see this frame's tyre state.
            updateBlowOut();
            #endregion

            updateBreakWindow();

            // Movement is per frame; lateUpdate turns the wheels by the length of this vector.
            MoveVec = vec3.Zero;

            // A queued action takes over only here. It gets its owner, the previous action's end()
            // runs, and then the new action's first update runs in the same frame. Queuing twice
            // before an update keeps only the last action.
            if (NextAction != null)
            {
                NextAction.setOwner(base.GameObject, this);
                if (CurrentAction != null)
                {
                    CurrentAction.end();
                }

                CurrentAction = NextAction;
                NextAction = null;
            }

            if (CurrentAction != null)
            {
                CurrentAction.update();
            }

            // Runs after the action so engine sound reflects this frame's speed and flags.
            controlEngineSound();
        }

        /// <summary>
        /// Runs after base.lateUpdate, so the joint writes below override the animated pose for
        /// this frame.
        /// </summary>
        public override void lateUpdate()
        {
            base.lateUpdate();

            // The window-break track is polled only while IsCheckBreakCarWindowTrack is set.
            if (IsCheckBreakCarWindowTrack)
            {
                processBreakCarWindowTrack(SeqController);
            }

            // The broken door is pinned to the stored pose on each call, replacing whatever the
            // animation set.
            if (IsDoorBroken && LeftDoorJoint != null)
            {
                LeftDoorJoint.Position = this.PositionBrokenDoor;
                LeftDoorJoint.Rotation = this.RotationBrokenDoor;
            }

            #region パンク
            // Each call moves 30% of the remaining gap toward the blowout target, so the easing
            // depends on frame rate. Example: a 0.1 gap becomes 0.07, then 0.049.
            SubRootPosition = vector.lerp(SubRootPosition, SubRootPositionByBlowout, 0.3f);
            SubRoot.LocalPosition = SubRootPosition;

            SubRootRotation = quaternion.slerp(SubRootRotation, SubRootRotationByBlowout, 0.3f);
            SubRoot.LocalRotation = SubRootRotation;
            #endregion

            // The needle target uses speed magnitude, so reversing also moves the needle. Example:
            // DriveSpeed −10 gives 10·3600/1600 = 22.5; with RateForSpeedMeter 1 and
            // MaxSpeedMeterAngle 270 the target is 22.5/140·270 ≈ 43.4°.
            float desireSpeedMeterAngle = math.abs(DriveSpeed) * 3600f / 1600f * this.RateForSpeedMeter;
            float desireCurrAngle = (desireSpeedMeterAngle / 140f) * this.MaxSpeedMeterAngle;
            // The needle moves in proportion to the gap per second and is clamped so it never
            // passes the target. Example: gap 43.4, SpeedRotMeterPerDiff 5, frame 1/60 s gives
            // about +3.6° this frame.
            float speedDiff = desireCurrAngle - this.CurrentSpeedMeterAngle;
            if (speedDiff > 0)
            {
                this.CurrentSpeedMeterAngle += speedDiff * this.SpeedRotMeterPerDiff * via.Application.ElapsedSecond;
                this.CurrentSpeedMeterAngle = math.min(this.CurrentSpeedMeterAngle, desireCurrAngle);
            }
            else
            {
                this.CurrentSpeedMeterAngle += speedDiff * this.SpeedRotMeterPerDiff * via.Application.ElapsedSecond;
                this.CurrentSpeedMeterAngle = math.max(this.CurrentSpeedMeterAngle, desireCurrAngle);
            }

            float speedMeterAngle = this.CurrentSpeedMeterAngle;
            // Only the z angle is replaced, converted to radians; the other axes keep their
            // current values.
            vec3 rotOfSpeedMeter = this.SpeedMeter.LocalEulerAngle;
            rotOfSpeedMeter.z = math.deg2rad(speedMeterAngle);
            this.SpeedMeter.LocalEulerAngle = rotOfSpeedMeter;


            // 移動量
            float move = MathEx.length(this.MoveVec);
            // Movement against the car's forward axis makes the distance negative, so the wheels
            // spin backward when reversing.
            if (vector.dot(this.MoveVec, this.GameObject.Transform.AxisZ) < 0)
                move = -move;

            // Both pairs roll by the same signed distance; only the front pair gets the steering
            // angle.
            this.FrontWheels.update(move, this.SteeringAngle);
            this.RearWheels.update(move, 0f);            

            #region ロール、ピッチ計算
            // 車体ロール
            float roll = math.clamp(this.CurrentBodyRoll, -this.MaxBodyRoll, this.MaxBodyRoll);
            // Pitch is computed only while the enemy drives; otherwise it is 0 and only the
            // clamped roll is applied.
            float pitch = 0f;
            if (this.IsEnemyDriving)
            {
                // Acceleration is the speed change since the last lateUpdate divided by frame
                // time. OldDriveSpeed is stored at the end of this method.
                float addSpeed = DriveSpeed - OldDriveSpeed;
                float accel = addSpeed / via.Application.ElapsedSecond;
                
                float pitchPerSec = this.SpeedBodyPitch * via.Application.ElapsedSecond;
                // With near-zero acceleration the pitch relaxes toward 0 at SpeedBodyPitch degrees
                // per second and stops at 0 without crossing it.
                if (MathEx.approximate(accel, 0f, 0.0001f))
                {
                    if (this.CurrentBodyPitch > 0)
                        this.CurrentBodyPitch = math.max(0, this.CurrentBodyPitch - pitchPerSec);
                    else
                        this.CurrentBodyPitch = math.min(0, this.CurrentBodyPitch + pitchPerSec);
                }
                else
                {
                    // The sign is flipped so braking tilts one way and accelerating the other.
                    // Example: accel 5, AccelForMaxBodyPitch 10, MaxBodyPitch 4 give rate −0.5 and
                    // a target of −2°, reached at SpeedBodyPitch degrees per second.
                    float rate = (-accel) / this.AccelForMaxBodyPitch;
                    rate = math.clamp(rate, -1f, 1f);
                    float desirePitch = rate * this.MaxBodyPitch;
                    if (desirePitch > this.CurrentBodyPitch)
                        this.CurrentBodyPitch = math.min(desirePitch, this.CurrentBodyPitch + pitchPerSec);
                    else
                        this.CurrentBodyPitch = math.max(desirePitch, this.CurrentBodyPitch - pitchPerSec);
                }

                // A final clamp keeps the stored pitch within ±MaxBodyPitch.
                this.CurrentBodyPitch = math.clamp(this.CurrentBodyPitch, -this.MaxBodyPitch, this.MaxBodyPitch);
                pitch = this.CurrentBodyPitch;
            }

            // The roll and pitch rotation is multiplied onto the body's current rotation, not
            // assigned, so it stacks on the pose already set this frame.
            Quaternion q = quaternion.makeRotationRollPitchYaw(math.deg2rad(pitch), 0f, math.deg2rad(roll));
            this.Body.Rotation = q * this.Body.Rotation;
            #endregion
            
            // Runs after the body is tilted, so the handle matrices used for hand IK include this
            // frame's roll and pitch.
            this.applySteeringOnPlayerDriving();

            // The wheel position is stored at root height, and the speed is kept so the next
            // lateUpdate can compute acceleration.
            vec3 wheelPos = this.WheelFrontLeft.Position;
            wheelPos.y = this.GameObject.Transform.Position.y;
            this.OldWheelPos = wheelPos;
            this.OldDriveSpeed = DriveSpeed;
        }

#endregion


#region メソッド
        /// <summary>
        /// 爆裂要求
        /// </summary>
        public void requestExplosion()
        {
            // Only sets the flag; calling again before it is cleared changes nothing.
            this.IsRequestExplosion = true;
        }

        /// <summary>
        /// 二度目の爆裂要求
        /// </summary>
        public void requestSecondExplosion()
        {
            this.IsRequestSecondExplosion = true;
        }

        /// <summary>
        /// 敵が乗車に来るポイント取得
        /// </summary>
        public GameObject getEnemyGetIntoPoint()
        {
            // Looks up a child of the car by name, the same way as getEnemyRidePoint.
            return Util.findChild(this.GameObject, "Interact_EnemyGetInto");
        }

        /// <summary>
        /// 敵が乗るポイント取得
        /// </summary>
        public GameObject getEnemyRidePoint()
        {
            return Util.findChild(this.GameObject, "Interact_EnemyRide");
        }

        /// <summary>
        /// 自動爆発を可能にする
        /// </summary>
        /// <param name="isEnable">trueならば自動爆発を有効にする</param>
        public void setEnableAutoExplosion(bool isEnable)
        {
            // Only stores the flag; it does not start an explosion by itself.
            this.IsEnableAutoExplosion = isEnable;
        }

        /// <summary>
        /// プレイヤーを轢いた
        /// </summary>
        /// <param name="go">轢かれたゲームオブジェクト</param>
        public void notifyHitPlayer(GameObject go)
        {
            // 何もしない
        }

        /// <summary>
        /// プレイヤーを轢いた後、離れた
        /// </summary>
        public void notifyReleasePlayer()
        {
            // Does nothing unless a player hit is flagged. The flag is cleared before the interact
            // event starts, so repeated calls start PlayerHitEnd once.
            if (!this.IsHitPlayer)
                return;

            this.IsHitPlayer = false;
            this.Interact.startInteract(CarInGarage.EventName.PlayerHitEnd);
        }

        /// <summary>
        /// 敵を轢いた
        /// </summary>
        public void notifyHitEnemy(GameObject go)
        {
            // Hits are ignored after a crash and while a hit is already flagged; this method never
            // clears IsHitEnemy, so each hit counts once.
            if (IsCrashed)
                return;
            if (IsHitEnemy)
                return;

            // モーションフラグ
            if (this.MotManager != null)
            {
                // Tells the motion FSM about the hit; this runs even when the hit count is below
                // the hijack threshold.
                this.MotManager.setBoolToMotionFsmVariable(UserVariables.bHitEnemy, true);
            }

            // 敵にぶつかったときの速度を保存しておく
            this.SpeedOnHitEnemy = DriveSpeed;
            // Marks the hit so later contacts are ignored while it stays set.
            this.IsHitEnemy = true;

            // 轢いた回数を更新
            this.EnemyHitCount++;
            // Example with HitEnemyCountForHijack 3: hits 1 and 2 return here. Hit 3 jumps to
            // EnemyHit only if the car is aimed at the enemy's front; otherwise the count stays
            // above the threshold and the next aimed hit triggers it.
            if (this.EnemyHitCount < this.HitEnemyCountForHijack) // 規定回数轢いたか
                return;

            if (!this.IsAimEnemyFront)          // 敵の正面に向かっているか
                return;

            // Forces the state change at once, without waiting for the FSM's own transitions.
            Tracker.playImmediately(CarInGarage.StateName.EnemyHit);
        }

        /// <summary>
        /// 敵を助手席に乗せる要求
        /// </summary>
        /// <returns>true:成功, false:失敗</returns>
        public bool requestEnemyGetInto()
        {
            // Succeeds only in the WaitPlayerGetInto state with no pending parameter. Setting Open
            // makes later calls fail until the parameter is back to None.
            if (Fsm.getCurrentState(0) == CarInGarage.StateName.WaitPlayerGetInto
                && FsmParamSaver.checkParam(FsmParam.None))
            {
                FsmParamSaver.setParam(FsmParam.Open);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 敵がプレイヤーを車から引きずり降ろす要求
        /// </summary>
        /// <returns>true:成功、 false:失敗</returns>
        public bool requestEnemyGetPlayerOut()
        {
            // Either the waiting state or a weakened enemy allows the request, but only with no
            // pending parameter. The saver is not changed, so repeated calls keep succeeding and
            // re-set the global flag.
            if (Fsm.getCurrentState(0) == CarInGarage.StateName.WaitEnemyGetPlayerOut
                || this.IsEnemyWearingThin)
            {
                if (FsmParamSaver.checkParam(FsmParam.None))
                {
                    GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_JackGetPlayerOut, true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 敵が運転席を乗っ取る要求
        /// </summary>
        /// <returns>true:成功、 false:失敗</returns>
        public bool requestEnemyHijack()
        {
            // Needs the player driving and the enemy weakened. The enemy object is deactivated and
            // the global flag tells the FSMs the enemy left the garage.
            if (IsPlayerDriving
                    && IsEnemyWearingThin)
            {
                Util.setActive(this.Enemy, false);
                GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_JackDissapearInGarage, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// マテリアルの設定
        /// </summary>
        private void setupMaterialParams()
        {
            // Without a mesh no parameters are made, so setCarLights has nothing to change.
            if (Mesh == null)
                return;

            MaterialParam param = null;
            // Adds one EmissiveRate parameter per light material, starting at 0, so the lights
            // begin off. setCarLights matches MaterialParams to DefaultLightMaterialValues by
            // index, so both lists must list materials in the same order.
            foreach (string materialName in LightMaterialNames)
            {
                // エミッション率を与えて光らせる
                param = new MaterialParam();
                param.MaterialName = materialName;
                param.VariableName = "EmissiveRate";
                param.ValueF = 0f;

                Mesh.Materials.Add(param);
                MaterialParams.Add(param);
            }
        }

        /// <summary>
        /// 後部車輪スピン音の切り替え
        /// </summary>
        /// <param name="isOn"></param>
        private void RearWheels_OnWheelSpinChange(bool isOn)
        {
            // 後部車輪が浮いているか
            if (isOn) 
            {
                // スピン音が鳴っているかどうか
                if (!IsSpinSoundTriggered)
                {
                    // スピン音再生中ではない
                    IsSpinSoundTriggered = true;

                    // スピン音
                    if (IsEnemyHijack) {
                        // The start sound depends on IsEnemyHijack at start time, and the stop
                        // sound on its value at stop time. IsSpinSoundTriggered makes start and
                        // stop alternate, so repeated events of the same kind are ignored.
                        Wwise.trigger(3711248827); // 乗っ取られている時のスピン音
                    } else {
                        Wwise.trigger(3657908272); // 通常のスピン音
                    }
                }
            }
            else
            {
                // 後部車輪が接地している
                // スピン音が鳴っているかどうか
                if (IsSpinSoundTriggered)
                {
                    // スピン音が再生中になっている
                    IsSpinSoundTriggered = false;

                    // スピン音 終了
                    if (IsEnemyHijack) {
                        // If the hijack state changed while the wheels spun, the stop event is the
                        // other kind from the start event.
                        Wwise.trigger(2475991837); // 乗っ取られている時のスピン終了
                    } else {
                        Wwise.trigger(705620722); // 通常のスピン終了
                    }
                }
            }
        }

        /// <summary>
        /// 攻撃で車が破壊されることを通知する
        /// </summary>
        private void notifyAimCrash()
        {
            // Sets the local flag and the global FSM flag together, so the car and the FSM graph
            // both see that a crash attack started.
            this.IsAimCrash = true;

            GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_JackStartCrash, true);
        }

        /// <summary>
        /// ライトを付けるか消すか
        /// </summary>
        /// <param name="isOn"></param>
        private void setCarLights(bool isOn)
        {
            // Turning on creates effects, shows the light models and restores each material's
            // default emissive value. Turning off reverses all three.
            if (isOn)
            {
                // エフェクト
                if (this.LeftHeadLightEffect == null && this.ObjEffMgr != null)
                {
                    // Both effects are requested together, and only when none exist yet, so
                    // turning the lights on twice does not duplicate effects.
                    this.LeftHeadLightEffect = this.ObjEffMgr.requestEffect(CarInGarage.CarEffect.LeftHeadLight);
                    this.RightHeadLightEffect = this.ObjEffMgr.requestEffect(CarInGarage.CarEffect.RightHeadLight);
                }

                // モデルの点灯
                if (this.LeftHeadLightObj != null)
                    this.LeftHeadLightObj.DrawSelf = true;
                if (this.RightHeadLightObj != null)
                    this.RightHeadLightObj.DrawSelf = true;

                // マテリアルの発光
                for (int cnt = 0; cnt < MaterialParams.Count; cnt++)
                {
                    // Index cnt reads DefaultLightMaterialValues with the same position as the
                    // parameter made in setupMaterialParams.
                    this.MaterialParams[cnt].ValueF = this.DefaultLightMaterialValues[cnt];
                }
            }
            else
            {
                // エフェクト
                if (this.LeftHeadLightEffect != null)
                {
                    // Both containers are killed and cleared in one step, keyed on the left one.
                    this.LeftHeadLightEffect.killAll();
                    this.LeftHeadLightEffect = null;
                    this.RightHeadLightEffect.killAll();
                    this.RightHeadLightEffect = null;
                }

                // モデルの非点灯
                if (this.LeftHeadLightObj != null)
                    this.LeftHeadLightObj.DrawSelf = false;
                if (this.RightHeadLightObj != null)
                    this.RightHeadLightObj.DrawSelf = false;

                // マテリアルの発光無し
                for (int cnt = 0; cnt < MaterialParams.Count; cnt++)
                {
                    this.MaterialParams[cnt].ValueF = 0f;
                }
            }
        }

        /// <summary>
        /// 煙を出させるか
        /// </summary>
        /// <param name="isOn"></param>
        private void setSmoke(bool isOn)
        {
            // Repeated calls with the same value return early, so the global flag is written only
            // when the smoke state changes.
            if (isOn == IsSmokeGenerated)
                return;

            if (isOn)
            {
                GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_SmokeInGarage, true);
            }
            else
            {
                GameManager.setFsmGlobalBoolValue(CarInGarage.GlobalVariables.c03_1_SmokeInGarage, false);
            }

            // IsSmokeGenerated mirrors the last value written to the global flag.
            IsSmokeGenerated = isOn;
        }

        /// <summary>
        /// プレイヤーがハンドル握っている時はIK使う
        /// </summary>
        private void applySteeringOnPlayerDriving()
        {
            // The ratios ramp linearly. Example: SecIncreaseApplySteering 0.5 at 1/60 s adds about
            // 0.033 per frame, reaching 1 in 30 frames. The hijack IK flag also raises the player
            // ratio.
            if (this.IsPlayerDriving || this.IsEnableIKOnHijack)
            {
                this.RatioApplySteeringForPlayer += via.Application.ElapsedSecond / this.SecIncreaseApplySteering;
            }
            else
            {
                this.RatioApplySteeringForPlayer -= via.Application.ElapsedSecond / this.SecDecreaseApplySteering;
            }

            // The enemy ratio follows only the hijack IK flag.
            if (this.IsEnableIKOnHijack)
            {
                this.RatioApplySteeringForEnemy += via.Application.ElapsedSecond / this.SecIncreaseApplySteering;
            }
            else
            {
                this.RatioApplySteeringForEnemy -= via.Application.ElapsedSecond / this.SecDecreaseApplySteering;
            }


            // なんらかの理由でハンドルが存在しない場合は処理を終了
            if (this.Handle == null)
                return;

            // 適用率を0～1に制限する
            this.RatioApplySteeringForPlayer = MathEx.clamp01(this.RatioApplySteeringForPlayer);
            // Both ratios are limited to 0–1 here, after the ramp and after the handle check.
            this.RatioApplySteeringForEnemy = MathEx.clamp01(this.RatioApplySteeringForEnemy);

            // With both ratios at zero the handle is left as animated and no IK runs.
            if (this.RatioApplySteeringForPlayer <= 0f && this.RatioApplySteeringForEnemy <= 0f)
                return;

            // ハンドルを回転させる

            // 回転を取り消す用
            mat4 invHandleMatrix = MathEx.inverse(this.Handle.WorldMatrix);

            // Steering is normalised to −1…1 and scaled to the handle's range. Example:
            // SteeringAngle 15, DefaultMaxSteeringAngle 30, MaxAngleSteeringHandle 180 give 90°,
            // and z is blended toward −90° by the player ratio.
            float angle = this.SteeringAngle / DefaultMaxSteeringAngle;
            angle = math.clamp(angle, -1f, 1f);
            float angleHandle = angle * this.MaxAngleSteeringHandle;
            vec3 r = this.Handle.LocalEulerAngle;
            r.z = math.lerp(r.z, math.deg2rad(-angleHandle), this.RatioApplySteeringForPlayer);
            this.Handle.LocalEulerAngle = r;
            // Renormalises after the Euler write so the rotation stays a unit quaternion.
            this.Handle.LocalRotation = MathEx.normalize(this.Handle.LocalRotation);
            // Each hand is taken into handle space with the pre-rotation inverse, then out again
            // with the rotated matrix, so the hand target turns with the wheel this frame.
            mat4 handleMatrix = this.Handle.WorldMatrix;

            // プレイヤーIKの設定
            if (this.RatioApplySteeringForPlayer > 0f)
            {
                // プレイヤーが運転しているのなら、フラグ取得
                if (this.PlayerSequenceController != null)
                {
                    // Reads flags from the player's CarInGarageTrack. Each callback with
                    // isGearChanged flips IsGearDrive, publishes it globally and clears the
                    // ChangeGear global.
                    this.PlayerSequenceController.foreachTrackObj<CarInGarageTrack>(0, CarInGarageTrack, (track) =>
                    {
                        // 演出に合わせて右手のIK適用率を変化させる
                        this.IKPlayerRightHandTransition = track.ikPlayerRightHandTransition;
                        // 運転を一時不可にするかを取得
                        this.IsDrivingForbidden = track.isDrivingForbidden;
                        // ギア状態切替フラグ検知
                        if (track.isGearChanged) {
                            this.IsGearDrive = !this.IsGearDrive;
                            GameManager.setFsmGlobalBoolValue(GlobalVariables.c03_1_GearDrive, this.IsGearDrive);
                            GameManager.setFsmGlobalBoolValue(GlobalVariables.c03_1_ChangeGear, false);
                        }
                    });
                }

                mat4 leftHandMatrixRate =
                    this.PlayerLeftHand.WorldMatrix * invHandleMatrix;

                mat4 leftHandMatrix =
                    leftHandMatrixRate * handleMatrix;

                // The left hand is fully on the wheel; the right hand's weight comes from the
                // track, so the sequence can lift it off.
                this.IKPlayerLeftHand.Transition = 1f;
                this.IKPlayerLeftHand.Target.Position = MathEx.getPosition(leftHandMatrix);
                this.IKPlayerLeftHand.Target.Rotation = MathEx.getRotation(leftHandMatrix);
                this.IKPlayerLeftHand.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
                this.IKPlayerLeftHand.calc();

                mat4 rightHandMatrixRate =
                    this.PlayerRightHand.WorldMatrix * invHandleMatrix;

                mat4 rightHandMatrix =
                    rightHandMatrixRate * handleMatrix;

                this.IKPlayerRightHand.Transition = this.IKPlayerRightHandTransition;
                this.IKPlayerRightHand.Target.Position = MathEx.getPosition(rightHandMatrix);
                this.IKPlayerRightHand.Target.Rotation = MathEx.getRotation(rightHandMatrix);
                this.IKPlayerRightHand.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
                this.IKPlayerRightHand.calc();
            }

            // 敵IKの設定
            if (this.RatioApplySteeringForEnemy > 0f)
            {
                // Only the enemy's right hand follows the wheel, weighted by
                // IKEnemyRightHandTransition.
                mat4 rightHandMatrixRate =
                    this.EnemyRightHand.WorldMatrix * invHandleMatrix;

                mat4 rightHandMatrix =
                    rightHandMatrixRate * handleMatrix;

                this.IKEnemyRightHand.Transition = this.IKEnemyRightHandTransition;
                this.IKEnemyRightHand.Target.Position = MathEx.getPosition(rightHandMatrix);
                this.IKEnemyRightHand.Target.Rotation = MathEx.getRotation(rightHandMatrix);
                this.IKEnemyRightHand.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
                this.IKEnemyRightHand.calc();
            }
        }

        /// <summary>
        /// 敵乗っ取り用MOTのステート設定
        /// </summary>
        /// <param name="stateName">MOTの設定したいステート名</param>
        private void setEnemyHandling(string stateName)
        {
            // Sets the same state on the enemy's motion jack FSM and on this car's motion FSM so
            // the enemy's driving motion and the car's animation switch together; the two calls
            // differ only in their second argument.
            MotionJackOfEnemyForEnemyDrive.setCurrentState(
                stateName,
                0,
                0,
                20,
                InterpolationMode.Standard,
                InterpolationCurve.Linear);

            MotionFsm.setCurrentState(
                stateName,
                5,
                0,
                20,
                InterpolationMode.Standard,
                InterpolationCurve.Linear);
        }

        /// <summary>
        /// 敵が衝突した
        /// </summary>
        private void onEnemyCrash()
        {
        }

        /// <summary>
        /// While movable, the static Colliders are disabled and the rigid body breaks on contact.
        /// Controller and character-controller changes wait for the next update through
        /// IsMovableChanged.
        /// </summary>
        private void setMovable(bool isEnable)
        {
            if (Colliders != null)
                Colliders.Enabled = !isEnable;
            if (RigidBodyDynamics != null)
                RigidBodyDynamics.IsBreakOnContact = isEnable;

            this.IsMovableChanged = true;
            this.IsMovable = isEnable;
        }

        /// <summary>
        /// 敵が弱っている状態の設定
        /// </summary>
        /// <param name="isOn">true:設定する, false:戻す</param>
        private void setEnemyWearingThin(bool isOn)
        {
            // The enemy order is told only when the state changes, but every call with false also
            // clears the get-player-out global flag.
            if (this.IsEnemyWearingThin != isOn)
            {
                if (this.EnemyOrder != null)
                {
                    this.EnemyOrder.setFlagGetPlayerOut(isOn);
                }

                this.IsEnemyWearingThin = isOn;
            }

            if (!isOn)
            {
                GameManager.setFsmGlobalBoolValue(GlobalVariables.c03_1_JackGetPlayerOut, false);
            }
        }

        /// <summary>
        /// 敵の取得
        /// </summary>
        private void gatherEnemyObject()
        {
            // Once an enemy is found this returns at once; if the lookup fails the fields stay
            // null and a later call tries again.
            if (this.Enemy != null)
                return;

            // Looks up the enemy by TargetEnemyID in the object manager; all enemy components
            // below are cached only when it is found.
            this.Enemy = SingletonBehavior<ObjectManager>.Instance.findObject(TargetEnemyID);
            if (this.Enemy != null)
            {
                this.EnemyOrder = this.Enemy.getComponent(typeof(IEm3000Order)) as IEm3000Order;
                this.EnemyCollider = this.Enemy.getComponent<RequestSetCollider>();
                this.EnemyDamage = this.Enemy.getComponent<EnemyDamageController>();

                // Hand IK handles come from the enemy's Humanoid and stay null without one, even
                // though the hand joints below are still looked up.
                Humanoid enemyHumanoid = this.Enemy.getComponent<Humanoid>();
                if (enemyHumanoid != null)
                {
                    this.IKEnemyLeftHand = enemyHumanoid.IKHandL;
                    this.IKEnemyRightHand = enemyHumanoid.IKHandR;
                }

                this.EnemyLeftHand = this.Enemy.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
                this.EnemyRightHand = this.Enemy.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
                this.EnemySequence = this.Enemy.getComponent<SequenceController>();
            }
        }
#endregion

    }
}
