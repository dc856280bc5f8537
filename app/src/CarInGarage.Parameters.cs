using System.Collections.Generic;
using System;

using via;
using via.attribute;
using via.behavior;
using via.navigation;
using via.physics;
using via.render;
using via.timeline;
using via.wwise;
using Range = via.Range;

namespace app
{
    /// <summary>
    /// [概要]
    /// ゲームのメインスクリプトとも言えるクラス
    /// どんな処理もこのクラスで行っている処理なはずです
    ///
    /// [用語]
    /// ハンドル：プレイヤーが操作するハンドル
    /// 持ち手　：プレイヤーが持つ部分
    ///
    /// </summary>
    public partial class CarInGarage : DoomsBehavior
    {
//▽パラメータ▽
#if true
        [Description("攻撃当たりを出す速度(m/s)")]
        [DataMember] private float AttackSpeed = 1.0f;

        [Description("攻撃当たりを出す回転速度(deg/s)")]
        [DataMember] private float AttackRotationSpeed = 20.0f;


        [DataMember]
        [Description("敵運転中にダメージリアクションを取る速度")]
        private float SpeedDamageReactionEnableOnDrift = 3.0f;

        [Description("車体が壊れる速度(m/s)")]
        [DataMember] private float SpeedBreakBody = 4.0f;

        [DataMember]
        [Description("車体前方が小壊れする衝突回数")]
        private int CountFrontBodyLittleBreak = 1;

        [Description("車体前方が大壊れする衝突回数")]
        [DataMember] private int CountFrontBodyBreak = 2;

        [Description("車体後方が大壊れする衝突回数")]
        [DataMember] private int CountRearBodyBreak = 1;


        [DataMember]
        [Description("敵が轢かれリアクションを取る速度(m/s)")]
        private float SpeedEnableEnemyRunOver = 2.0f;

        [DataMember]
        private via.OBB EnemyDrivingArea = default(via.OBB);


        [DataMember]
        [Description("壁にぶつかったときの向きの調整速度")]
        private float AngleAdjustRotationOnHitWall = 90.0f;


        [DataMember]
        [Description("プレイヤー運転中の加速度")]
        private float AccelWithPl = 5.0f;

        [Description("プレイヤー運転中の減速度")]
        [DataMember] private float BrakeWithPl = 10.0f;

        [Description("プレイヤー運転中の最大旋回速度")]
        [DataMember] private float MaxRotSpeedWithPl = 30.0f;

        [DataMember]
        [Description("敵運転中の最大旋回速度")]
        private float MaxRotSpeedWithEm = 45.0f;

        [DataMember]
        [Description("敵が前進で衝突させた際の衝突後のインターバル")]
        private Range ForwardInterval = new Range(1.5f, 0.0f);

        [DataMember]
        [Description("敵が後退で衝突させた際の衝突後のインターバル")]
        private Range ReverseInterval = new Range(1.0f, 0.0f);


        [DataMember]
        [Description("降りモーション開始から燃え始めるまでのフレーム数")]
        private float FireFrame = 60.0f;

        [DataMember]
        [Description("敵が降りてから爆破するまでの秒数")]
        private float SecBeforeExplosion = 8.0f;

        [DataMember]
        [Description("1回目の爆発からの秒数")]
        private float SecBeforeSecondExplosion = 2.0f;

        [DataMember]
        [Description("爆破後、敵の炎上が収まるまでの秒数")]
        private float SecEndEmFireAfterExplosion = 7.0f;


        [DataMember]
        [Description("敵運転中のLookAt")]
        private List<LookAt.JointInfo> EnemyLookAtJointInfoList
            = new List<LookAt.JointInfo>();

        [DataMember]
        [Description("敵が激突炎上するまでの壁との衝突回数")]
        private int HitCountForCrashEnemy = 6;


        [DataMember]
        [Description("敵を何回轢いたら乗っ取りに移るか")]
        private int HitEnemyCountForHijack = 3;


        [DataMember]
        [Description("敵運転中の加速度")]
        private float AccelFromEnemy = 10.0f;

        [DataMember]
        [Description("敵運転中にダメージ受けた時の加速度")]
        private float AccelOnEnemyDamage = 16.0f;


        [DataMember]
        private Range SecRevUpEngine = new Range(1.0f, 0.0f);


        [DataMember]
        private float WheelRotSpeedOnSpin = 3600.0f;

        [DataMember]
        private float SecUntilWheelSpin = 0.2f;

        [DataMember]
        [Description("ホイール空転の終了にかける時間")]
        private float SecUntilEndWheelSpin = 0.5f;

        [DataMember]
        private Range SecIdleWheelSpin = new Range(1.0f, 0.0f);

        [DataMember]
        private float AccelOnWheelSpinStart = 5.0f;

        [DataMember]
        private float AccelAfterWheelSpinStart = 50.0f;

        [DataMember]
        private float SecReduceRotationOffset = 2.0f;

        [DataMember]
        private float SecWaitRevUpEngine = 2.0f;


        [DataMember]
        [Description("ドリフトのステアリング調整速度")]
        private float AngleAdjustSteeringOnSpin = 90.0f;


        [DataMember]
        private float RollRate = 0.04f;

        [DataMember]
        private float MaxBodyRoll = 2.0f;


        [DataMember]
        [Description("加減速による車体のピッチ速度")]
        private float SpeedBodyPitch = 10.0f;

        [DataMember]
        [Description("加減速による車体の最大ピッチ")]
        private float MaxBodyPitch = 5.0f;

        [DataMember]
        [Description("車体のピッチが最大になる加速度")]
        private float AccelForMaxBodyPitch = 6.0f;

        [DataMember]
        private float SpeedMinPlayerSteering = 30.0f;

        [DataMember]
        private float SpeedMaxPlayerSteeringOnMove = 180.0f;

        [DataMember]
        private float SpeedMaxPlayerSteeringOnIdle = 90.0f;

        [DataMember]
        private float DriveSpeedForSpeedMaxPlayerSteeringOnMove = 3.0f;


        [DataMember]
        [Description("ハンドルや持ち手へのステアリング適用率を増やす秒数")]
        private float SecIncreaseApplySteering = 0.3f;

        [DataMember]
        [Description("ハンドルや持ち手へのステアリング適用率を減らす秒数")]
        private float SecDecreaseApplySteering = 0.5f;

        [DataMember]
        private float MaxAngleSteeringHandle = 60.0f;

        [DataMember]
        private float MaxDriveSpeedForChangeSteering = 2.5f;

        [DataMember]
        private float MinDriveSpeedForChangeSteering = 1.0f;

        [DataMember]
        private float DecelOnWheelSpinStart = 1.0f;


        [DataMember]
        [Description("疑似的に遠心力を発生させるための比率")]
        private float CentrifugalForceRate = 2.5f;


        [DataMember]
        [Description("ドリフト中の摩擦力")]
        private float FrictionOnDrift = 0.05f;

        [DataMember]
        [Description("ドリフト中の回転の抵抗力(速度比例)")]
        private float ResistRotationOnDrift = 1.0f;

        [DataMember]
        [Description("ドリフトの回転中心のずらし具合(0でホイール側、1で左右ホイールの中心)")]
        private float RatioRotationOffset = 0.1f;


        [DataMember]
        [Description("ドリフト中にカウンター開始する、プレイヤーとの角度差")]
        private float DiffAnglePerDriftRotSpeedForStartCounter = 1.6f;


        [DataMember]
        [Description("乗っ取りからの激突イベントでライトを消すタイミング")]
        private float FrameLightOffOnCrashOnHijack = 408.0f;


        [DataMember]
        [Description("運転開始して敵がしびれを切らすまでの時間")]
        private float SecEnemyWearingThin = 20.0f;

        [DataMember]
        [Description("敵がしびれを切らす速度")]
        private float SpeedForEnemyWearingThin = 2.0f;


        [DataMember]
        [Description("ドーナツターンの半径")]
        private float DonutRadius = 4.6f;

        [DataMember]
        [Description("ドーナツターンの中心ずらす単位")]
        private float UnitShiftDonutCenter = 0.25f;

        [DataMember]
        [Description("ドーナツターン準備中の加速")]
        private float AccelOnPrepareDonut = 1.0f;

        [DataMember]
        [Description("ドーナツターン準備中の最高速度")]
        private float MaxSpeedOnPrepareDonut = 3.0f;

        [DataMember]
        [Description("ドーナツターンを開始する進入点からの距離")]
        private float DistanceStartDonut = 1.0f;

        [DataMember]
        [Description("ドーナツターンへの補間時間")]
        private float SecInterpToDonut = 1.0f;

        [DataMember]
        [Description("ドーナツターンへの補間時間(回転用)")]
        private float SecInterpToDonutForRot = 4.0f;

        [DataMember]
        [Description("ドーナツターン中の最高速度")]
        private float MaxSpeedOnDonut = 6.0f;

        [DataMember]
        [Description("ドーナツターン中の最低速度")]
        private float MinSpeedOnDonut = 3.0f;

        [DataMember]
        [Description("ドーナツターン中の加速度")]
        private float AccelOnDonut = 10.0f;

        [DataMember]
        [Description("ドーナツターン中の加速を中断する回転速度")]
        private float AccelLimitDriftRotSpeedOnDonut = 100.0f;

        [DataMember]
        [Description("ドーナツターン中の減速を中断する回転速度")]
        private float DecelLimitDriftRotSpeedOnDonut = 30.0f;

        [DataMember]
        [Description("ドーナツターン中の円の垂線からの傾き具合")]
        private float AngleOnDonut = 45.0f;

        [DataMember]
        [Description("ドーナツターンの最低周回数(敵運転中)")]
        private int MinNumLapsOnEmDriveDonut = 2;

        [DataMember]
        [Description("ドーナツターン中のステアリング調整速度")]
        private float AngleAdjustSteeringOnDonut = 60.0f;

        [DataMember]
        [Description("ドーナツターン中のドリフトによる回転速度")]
        private via.Range DriftRotationSpeedRangeOnDonut = new via.Range(150f, 50f);

        [DataMember]
        [Description("ドーナツターン中の回転速度調整のための調整値")]
        private float AdjustWheelAngleOnDonut = 0.1f;

        [DataMember]
        [Description("ドーナツターン中のステアリング")]
        private float SteeringAngleOnDonut = 30.0f;

        [DataMember]
        [Description("ドーナツターン中の目標点をずらす角度")]
        private float AngleDonutDestination = 15.0f;

        [DataMember]
        [Description("ドーナツターン中でスピードを落とすステアリング角度")]
        private float SteeringAngleSlowdownOnDonut = 10.0f;

        [DataMember]
        [Description("ドーナツターン中で逆方向に切っていいステアリングの最大角度")]
        private float MaxReverseSteeringAngleOnDonut = 10.0f;

        [DataMember]
        [Description("ドーナツターン終了にかける時間")]
        private float SecFinishDonut = 2.0f;

        [DataMember]
        [Description("ドーナツターン終了時のドリフトによる旋回比率")]
        private float RotRatioFromDriftOnFinishDonut = 0.75f;

        [DataMember]
        [Description("ドーナツターン終了時のスピード")]
        private float DriveSpeedOnFinishedDonut = 1.0f;


        [DataMember]
        [Description("スピンさせる時のエンジン音の値(サウンド用)")]
        private float EngineSoundValueForSpin = 10.0f;

        [DataMember]
        [Description("スピンさせるときのエンジン音の比率(サウンド用)")]
        private float EngineSoundRatioForSpin = 0.3333f;


        [DataMember]
        [Description("プレイヤーがエンジンかけるモーションでエンジン音開始するフレーム")]
        private float FrameStartEngine = 88f;

        [DataMember]
        [Description("プレイヤー引きずり出すときにメッセージ表示するフレーム数")]
        private float FrameForMsgOnEnemyGetPlayerOut = 70f;

        [DataMember]
        [Description("乗っ取り運転用の南北の壁の開始地点")]
        private float StartNorthSouthWall = 33.4f;

        [DataMember]
        [Description("乗っ取り運転用の南北の壁の終了地点")]
        private float EndNorthSouthWall = 38.6f;

        [DataMember]
        [Description("乗っ取り運転用の東西の壁の開始地点")]
        private float StartEastWestWall = -4.9f;

        [DataMember]
        [Description("乗っ取り運転用の東西の壁の終了地点")]
        private float EndEastWestWall = 5.6f;

        [DataMember]
        [Description("乗っ取り中のステアリングの最大角度")]
        private float MaxSteeringAngleOnHijack = 40.0f;

        [DataMember]
        [Description("ドーナツターンへの進入中のステアリングの最大角度")]
        private float MaxSteeringAngleOnApproachDonut = 40.0f;

        [DataMember]
        [Description("乗っ取り時に棚壊しに行くときの目的地")]
        private vec3 DestinationForBreakShelf
            = new vec3(EastWestCenter, -1.8361f, NorthWallPos);

        [DataMember]
        [Description("鉄骨前")]
        private vec3 WaitPosOnFrontSteelFrame = new vec3(35.79662f, -1.836079f, -3.315387f);

        [DataMember]
        [Description("鉄骨前に来た時の向き")]
        private float AngleOnFrontSteelFrame = 175f;

        [DataMember]
        [Description("鉄骨突っ込む前のイベント開始位置")]
        private vec3 PosStartAccidentEvent = new vec3( 34.6266f, -1.85f, 3.0326f );

        [DataMember]
        [Description("鉄骨突っ込む前のイベント開始の向き")]
        private float AngleStartAccidentEvent = 169.018f;

        [DataMember]
        [Description("鉄骨前で待機する秒数")]
        private float SecWaitOnFrontSteelFrame = 3.0f;

        [DataMember]
        [Description("乗っ取り運転中の通常インターバル")]
        private float SecNormalIntervalOnHijack = 0.5f;

        [DataMember]
        [Description("乗っ取り運転中の鉄骨出す時のインターバル")]
        private float SecIntervalOnBreakShelf = 1.0f;

        [DataMember]
        [Description("鉄骨前まで補間する時間")]
        private float SecAdjustCoordToSteelFrame = 3.0f;

        [DataMember]
        [Description("鉄骨イベント開始位置まで補間する時間")]
        private float SecAdjustCoordToAccidentEvent = 1.0f;

        [DataMember]
        [Description("位置補正中のステアリングの補間秒数")]
        private float SecInterpSteeringOnAdjustCoord = 0.5f;

        [DataMember]
        [Description("衝突したときのコントローラー振動秒数")]
        private float SecVibrationOnCrash = 0.3f;


        [DataMember]
        [Description("敵の衝突炎上エリア北側開始点")]
        private float StartNorthPosForEnemyCrash = 35.0f;

        [DataMember]
        [Description("敵の衝突炎上エリア北側終了点")]
        private float EndNorthPosForEnemyCrash = 38.1f;

        [DataMember]
        [Description("敵の衝突炎上エリア東側開始点")]
        private float StartWestPosForEnemyCrash = -4.5f;

        [DataMember]
        [Description("敵の衝突炎上エリア東側終了点")]
        private float EndWestPosForEnemyCrash = 3.6f;

        [DataMember]
        [Description("敵の衝突炎上エリア南側開始点")]
        private float StartSouthPosForEnemyCrash = 34.5f;

        [DataMember]
        [Description("敵の衝突炎上エリア南側終了点")]
        private float EndSouthPosForEnemyCrash = 38.6f;


        [DataMember]
        [Description("実際の速度から何倍をスピードメーターで表示するか")]
        private float RateForSpeedMeter = 2.0f;

        [DataMember]
        [Description("スピードメーターの最大角度")]
        private float MaxSpeedMeterAngle = 270.0f;

        [DataMember]
        [Description("スピードメーターの角度差に対して角速度どれぐらいで合わせに行くか")]
        private float SpeedRotMeterPerDiff = 360.0f;


        [DataMember]
        [Description("運転席ドア投げる時の力の作用点(ドアからのオフセット)")]
        private vec3 PointOfApplicationForDoor = vec3.Zero;

        [DataMember]
        [Description("運転席ドア投げる時の力のベクトル(ドアからのローカル方向)")]
        private vec3 VectorForDoor = vec3.AxisZ;



        [DataMember]
        [Description("壁激突禁止エリアの設定")]
        private List<AreaProhibitCrash> AreaProhibitCrashList = new List<AreaProhibitCrash>();

#endif
//△パラメータ△



//▽プレイヤー乗車▽
#if true
        private static readonly float WheelRadius = 0.338f;
#endif
//△プレイヤー乗車△




//▽敵乗車▽
#if true
        private static readonly float EnemyMaxScale = 1.1f;
        private static readonly float EnemyMinScale = 1.05f;
        private static readonly float DefaultMaxSteeringAngle = 30f;

        private static readonly vec3 RotationPointOffset = new vec3(0f, 0f, 1.5f);
        private static readonly float Track = 0.8701926f;

        private bool IsRotationEnable = true;
        private vec3 EnemyDestination = vec3.Zero;
        private vec3 RotationOffset = vec3.Zero;

        private static readonly float NorthWallPos = 5.6f;
        private static readonly float EastWallPos = 31.4f;
        private static readonly float SouthWallPos = -6.9f;
        private static readonly float WestWallPos = 40.6f;

        private static readonly float NorthSouthCenter = (NorthWallPos + SouthWallPos) / 2f;
        private static readonly float EastWestCenter = (EastWallPos + WestWallPos) / 2f;
        
#endif
//△敵乗車△




//▽演出用ステート▽
#if true
        private List<MaterialParam> MaterialParams = new List<MaterialParam>();
        private static readonly vec3 InterpEndPosOnEnemyGetInto = new vec3(0.3858f, -0.375f, -0.0738f);
        private static readonly float FrameInterpStartOnEnemyGetInto = 285f;
        private static readonly float FrameInterpOnEnemyGetInto = 60f;
        
        private bool IsEnableAutoExplosion = true;

        private vec3 PositionBrokenDoor = vec3.Zero;
        private Quaternion RotationBrokenDoor = Quaternion.Identity;
#endif
//△演出用ステート△





        //▽内部用変数▽
#if true
        public class ObjectName
        {
            public static readonly string Chp3_1Car = "Chp3-1_Car_Garage";
        }

        private class UserVariables
        {
            public static readonly uint bHitEnemy = str.makeHash("bHitEnemy");
            public static readonly uint bAccidentFront = str.makeHash("bAccidentFront");
            public static readonly uint bAccidentBack = str.makeHash("bAccidentBack");
            public static readonly uint bFinalAccident = str.makeHash("bFinalAccident");
        }

        private partial class StateTag
        {
        }

        private float SecSteeringOnIdle = 0.5f;

        private float MaxSteeringAngle = DefaultMaxSteeringAngle;
        private vec3? HighPriorityDonutCenter = null;

        private WheelController FrontWheels = new WheelController();
        private WheelController RearWheels = new WheelController();

        private app.SequenceTrackObject.CarInGarageTrack CarInGarageTrack = new app.SequenceTrackObject.CarInGarageTrack();

        private float IKPlayerRightHandTransition = 1f;
        
        private app.SequenceTrackObject.CarJack CarJackTrack = new app.SequenceTrackObject.CarJack();
        private float IKEnemyRightHandTransition = 1f;

        private app.SequenceTrackObject.BreakCarWindow BreakCarWindowTrack
            = new app.SequenceTrackObject.BreakCarWindow();

        private vec3[] CharaControllerOffsets = new vec3[ 2 ];

        private vec3 LocalPositionOfLeftDoor = vec3.Zero;

        private ObjectID TargetEnemyID = new ObjectID( EnemyID.Em3000 );

        private TinyTimer InterpTimerOnEnemyGetInto = new TinyTimer();
        private vec3 InterpStartPosOnEnemyGetInto = vec3.Zero;

        //▽エンジンサウンド▽
        private TinyTimer TimerEngineSound = new TinyTimer();

        //▽爆発用ステート▽
        private vec3 OldWheelPos = vec3.Zero;
        private mat4 MatExplosionStart = mat4.Identity;
        private vec3 PosExplosionStart = vec3.Zero;
        private vec3 PosExplosionEnd = vec3.Zero;


//△内部用変数△

#endif


        #region 非公開フィールド

        private SequenceTrackObject.MoveRateOnGarageClimax MoveRateTrack
            = new SequenceTrackObject.MoveRateOnGarageClimax();

        //プレイヤー運転中の車内のプレイヤーのローカルポジション
        private vec3 PlayerLocalPosOnPlayerDrive = vec3.Zero;

        //プレイヤー運転中の車内のプレイヤーのローカルの向き
        private Quaternion PlayerLocalRotOnPlayerDrive = Quaternion.Identity;

        //プレイヤー運転中の乗っ取り前のitem_hold01のローカルポジション
        private vec3 PlayerLocalPosFromBodyOnPlayerDrive = vec3.Zero;

        //プレイヤー運転中の乗っ取り前のitem_hold01のローカルの向き
        private Quaternion PlayerLocalRotFromBodyOnPlayerDrive = Quaternion.Identity;

        //サブルートのシーケンス再生した瞬間の座標
        private vec3 SubRootPosition = vec3.Zero;

        //サブルートのシーケンス再生した瞬間の向き
        private Quaternion SubRootRotation = Quaternion.Identity;

        //サブルートの（開始から）パンクした瞬間の座標
        private vec3 SubRootPositionByBlowout = vec3.Zero;

        //サブルートの（開始から）パンクした瞬間の向き
        private Quaternion SubRootRotationByBlowout = Quaternion.Identity;

        //パンク時の加速係数
        private float AccelCoefByBlowout = 1f;

        //パンク時のブレーキ係数
        private float BrakeCoefByBlowout = 1f;

        //パンク時の左折係数
        private float TurnLeftCoefByBlowout = 1f;

        //パンク時の右折係数
        private float TurnRightCoefByBlowout = 1f;

        //パンク時の滑る速度
        private float SlipSpeedByBlowout = 100f;


        #region プレイヤー運転中のパンク

        [DataMember]
        [Description("左側がパンクしたときの加速のしやすさ")]
        [Slider(0.0, 1.0f)]
        private float AccelCoefByLeftBlowout = 0.8f;

        [DataMember]
        [Description("右側がパンクしたときの加速のしやすさ")]
        [Slider(0.0, 1.0f)]
        private float AccelCoefByRightBlowout = 0.8f;

        [DataMember]
        [Description("両側ともパンクしたときの加速のしやすさ")]
        [Slider(0.0, 1.0f)]
        private float AccelCoefByBothBlowout = 0.5f;


        [DataMember]
        [Description("左側がパンクしたときのブレーキのかかりやすさ")]
        [Slider(0.0, 1.0f)]
        private float BrakeCoefByLeftBlowout = 0.7f;

        [DataMember]
        [Description("右側がパンクしたときのブレーキのかかりやすさ")]
        [Slider(0.0, 1.0f)]
        private float BrakeCoefByRightBlowout = 0.7f;

        [DataMember]
        [Description("両側ともパンクしたときのブレーキのかかりやすさ")]
        [Slider(0.0, 1.0f)]
        private float BrakeCoefByBothBlowout = 0.4f;


        [DataMember]
        [Description("左側がパンクしたときの左への曲がりやすさ")]
        [Slider(0.0, 1.0f)]
        private float TurnLeftCoefByLeftBlowout = 1f;

        [DataMember]
        [Description("右側がパンクしたときの左への曲がりやすさ")]
        [Slider(0.0, 1.0f)]
        private float TurnLeftCoefByRightBlowout = 0.6f;

        [DataMember]
        [Description("両側ともパンクしたときの左への曲がりやすさ")]
        [Slider(0.0, 1.0f)]
        private float TurnLeftCoefByBothBlowout = 0.6f;


        [DataMember]
        [Description("左側がパンクしたときの右への曲がりやすさ")]
        [Slider(0.0, 1.0f)]
        private float TurnRightCoefByLeftBlowout = 0.6f;

        [DataMember]
        [Description("右側がパンクしたときの右への曲がりやすさ")]
        [Slider(0.0, 1.0f)]
        private float TurnRightCoefByRightBlowout = 1f;

        [DataMember]
        [Description("両側ともパンクしたときの右への曲がりやすさ")]
        [Slider(0.0, 1.0f)]
        private float TurnRightCoefByBothBlowout = 0.6f;


        [DataMember]
        [Description("左側がパンクしたときの勝手に曲がる角度")]
        private float AngleByLeftBlowout = 10f;

        [DataMember]
        [Description("右側がパンクしたときの勝手に曲がる角度")]
        private float AngleByRightBlowout = -10f;


        [DataMember]
        [Description("左側がパンクしたときのスリップする速度")]
        private float SlipSpeedByLeftBlowout = 5f;

        [DataMember]
        [Description("右側がパンクしたときのスリップする速度")]
        private float SlipSpeedByRightBlowout = 5f;

        [DataMember]
        [Description("両側ともパンクしたときのスリップする速度")]
        private float SlipSpeedByBothBlowout = 5f;

        #endregion



        #region ミラーのランプ調整

        private string[] LightMaterialNames
            = new[] 
            {
                "sm9104_LightParts_02",
                "sm9104_LightParts_03",
                "sm9104_LightParts_00",
                "sm9104_LightParts_01",
                "sm9104_LightParts_04",
                "sm9104_LightParts_05",
                "sm9104_LightParts_06",
                "sm9104_LightParts_07",
            };

        private float[] DefaultLightMaterialValues
            = new[] 
            {
                1f,
                1f,
                1f,
                1f,
                0.25f,
                0.5f,
                0.25f,
                0.5f,
            };

        #endregion

        #endregion

    }
}
