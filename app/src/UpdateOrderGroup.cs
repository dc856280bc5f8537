/*
 * A central table of update priority numbers for the program's components, held as public int
 * constants. Values come from private steps: Before00–04 alias SystemBefore0–4 (-120 to -80),
 * Before05–Before13 run from -70 to -3, Default is 0, and After00–After11 run from 10 to 120. The
 * notes here assume a smaller number updates earlier. Names in the Before, After and Late sections
 * reuse the same numbers, and components sharing a value get no order from it.
 */
using System;
using System.Collections.Generic;

namespace app
{
    public static class UpdateOrderGroup
    {
        //-------------------------------------------------------------------------
        //Before
        //-------------------------------------------------------------------------
        
        //システム系の最初
        public const int SystemBefore0 = -120;
        /// <summary>
        /// SystemBefore steps are 10 apart, from -120 to -80.
        /// </summary>
        public const int SystemBefore1 = -110;
        /// <summary>
        /// GameManager at -110 follows ObjectManager at -120 and precedes SaveDataManager at -100,
        /// matching the notes above them.
        /// </summary>
        public const int SystemBefore2 = -100;
        public const int SystemBefore3 = -90;
        public const int SystemBefore4 = -80;
        
        //-------- System --------

        //------------SystemBefore1は次に処理されること前提------------
        //ObjectManagerが作成された後に処理したい
        public const int ObjectManager = SystemBefore0;
        
        //------------SystemBefore2は前に処理されていること前提------------
        //GameManagerのUpdatePriorityが-110（=Before01）であることが前提
        public const int GameManager = SystemBefore1;
        
        //------------SystemBefore3は前に処理されていること前提------------
        //SaveDataManagerのUpdatePriorityが-100（=Before02）であることが前提
        public const int SaveDataManager = SystemBefore2;
        /// <summary>
        /// EnemySaveLoader at -90 comes one step after SaveDataManager at -100.
        /// </summary>
        public const int EnemySaveLoader = SystemBefore3;
        
        //GameManagerClassExtend
        public const int SaveBehavior = Default;
        /// <summary>
        /// This and SaveBehavior refer to Default, declared further down; C# constants may refer
        /// forward as long as there is no cycle.
        /// </summary>
        public const int InteractSaveBehavior = Default;

        //HmdTrackingManager
        public const int HmdTrackingLate = -10;

        //-------- Effect --------
        
        public const int EffectLoadZone = SystemBefore2;
        /// <summary>
        /// The effect chain rises one step at a time: EffectLoadZone -100, EffectZoneGroup -90,
        /// EffectCullingZone -80, EffectEmitZone -70, Effect -60.
        /// </summary>
        public const int EffectZoneGroup = SystemBefore3;
        public const int EffectCullingZone = SystemBefore4;
        public const int EffectEmitZone = Before05;
        public const int Effect = Before06;
        //内部的にEmitZoneがRenderingSystemで描画処理を呼んでいる。

        //-------- Hit Controller --------

        public const int HitBehaviorDamage = SystemBefore1; //ダメージ判定
        /// <summary>
        /// Damage work precedes attack work: HitBehaviorDamage -110 and HitSystemDamage -100, then
        /// HitBehaviorAttack and HavokSystem tied at -90, HitSystemAttack and HitBullet tied at
        /// -80, HitController -70 and EffectPartsDamage -40.
        /// </summary>
        public const int HitSystemDamage = SystemBefore2;
        public const int HitBehaviorAttack = SystemBefore3; //攻撃判定
        public const int HavokSystem = SystemBefore3;
        public const int HitSystemAttack = SystemBefore4;
        public const int HitBullet = SystemBefore4;         //弾スキャン・ダメージ

        public const int HitController = Before05;
        public const int EffectPartsDamage = Before08;

        //-------- Motion delegate helper --------
        public const int MotionDelegateTagManager = SystemBefore0;

        //------ 攻撃/防御関連

        public const int ThinkBefore = Before04;
        /// <summary>
        /// The combat chain runs ThinkBefore -80, DamageControlHelper -70, StrikeControl -60,
        /// DamageControl -50, Think -40, Command -30, Action -20 and EventActionController -10,
        /// with AdditionalTreeLayer at -5.
        /// </summary>
        public const int DamageControlHelper = Before05;
        public const int StrikeControl = Before06;
        public const int DamageControl = Before07;
        public const int Think = Before08;
        public const int Command = Before09;
        public const int Action = Before10;
        public const int EventActionController = Before11;

        /// <summary>
        /// LookAtController and OverrideActionController share -10 with EventActionController.
        /// </summary>
        public const int LookAtController = Before11;             //見る対象を決める
        public const int OverrideActionController = Before11;     //アクション上書き
        public const int AdditionalTreeLayer = Before12;

        //------ 環境関連

        //未指定
        public const int MansionAIPoint = Before04;
        //未指定
        public const int MansionAISet = Before05;

        /// <summary>
        /// InteractManager is 10, after Default, although it is listed among the earlier groups.
        /// </summary>
        public const int InteractManager = After00;
        public const int FsmStateCheckManager = Before10; //IsLayerFsmPlaying
        public const int PlayerSequenceManager = Before10; //IsSequenceIdle
        /// <summary>
        /// Player camera and state checks at -20 come before CameraHijack and ViewPoint at -10,
        /// which come before movement, weapon change and ViewPointUser at -5.
        /// </summary>
        public const int PlayerCamera = Before10;

        public const int CameraHijack = Before11;     //カメラ制御
        public const int ViewPoint = Before11;        //ズームカメラ制御
        public const int PlayerMovement = Before12;
        public const int PlayerEventActionManager = Before12;
        public const int PlayerWeaponChange = Before12;

        public const int ViewPointUser = Before12;     //ズームカメラ制御

        public const int BasicAnimationController = Before11;
        public const int SmoothAnimator = Before12;
        
        /// <summary>
        /// At -5, FloorDoor follows MansionAIPoint at -80 and MansionAISet at -70, as its note
        /// requires.
        /// </summary>
        public const int FloorDoor = Before12;  //床ドアは常時、サーチコントローラを所持しているが、近づいて初めて有効化するからMansionAI系より後で。

        public const int Tram = Before12;

        //-------- door push animation
        
        public const int DoorPush = After00;      // after SampleDoor
        
        //-------- deprecated Sample
        public const int MotionManagerHelper = Before13;
        /// <summary>
        /// MotionManagerHelper at -3 comes just before MotionManager at 0.
        /// </summary>
        public const int MotionManager = Default;
        
        public const int FsmStateTracker = Default;
        /// <summary>
        /// The baseline 0; most components without a specific need use it, including several that
        /// refer to it before this line.
        /// </summary>
        public const int Default = 0;
        
        //-------------------------------------------------------------------------
        //After
        //-------------------------------------------------------------------------
        
        public const int RootConstHelper = SystemBefore0;
        /// <summary>
        /// Though under the After heading, RootConstHelper -120 and DelayCameraInterpSetup -110 are
        /// among the earliest values.
        /// </summary>
        public const int DelayCameraInterpSetup = SystemBefore1;
        
        //-------- System --------
        
        #region Behavior
        //ゲーム進捗に関する判定をしたのち、アクションコマンドを送る必要がある。
        public const int GameEventActionController = After00;
        #endregion

        #region Behavior
        //ゲーム進捗に関する判定をしたのち、アクションコマンドを送る必要がある。
        public const int GameEventController = After01;
        #endregion

        //-------- Others --------

        #region EventAction
        public const int InteractEventAction = After01;
        /// <summary>
        /// GameEventActionController 10 precedes GameEventController 20; the event actions here
        /// share 20, with CarInGarage one step later at 30.
        /// </summary>
        public const int DoorEventAction = After01;
        public const int CarInGarage = After02;      //車取得専用
        #endregion

        #region Behavior
        //キーを落とす前に自動で車をしまって、待機できる状態にする
        public const int DropCarKeyInGarage = After01;      //キー出現
        #endregion

        //-------- Animation

        public const int FacialMotionBankContainer = Before13;
        /// <summary>
        /// Facial work runs FacialMotionBankContainer -3, then FaceMotionReceiver and
        /// LookAtParameterControl at 0, SecondaryMotionReceiver 10 and TimeLineKickerContainer 30.
        /// </summary>
        public const int FaceMotionReceiver = Default; // 1行動情報確定後にやる必要がある
        public const int LookAtParameterControl = Default; // 1行動情報確定後にやる必要がある

        public const int SecondaryMotionReceiver = After00; // アニメーション確定後なが望ましい
        public const int c03e00_02 = Default; // c03e00_02リザルトまでの処理が必要

        public const int TimeLineKickerContainer = After02;

        //-------- LightState
        public const int AssistLightZoneGroup = Default;   //LocationRoot追従物検出

        //-------- Zone hit
        public const int VibrationManager = Default;   //振動制御

        //-------- Player 
        public const int PlayerUpperVerticalRotate = After00;
        /// <summary>
        /// PlayerUpperVerticalRotate at 10 precedes the hand, weapon and item parts at 20;
        /// PlayerShadow and PlayerMotionController come last at 120, level with CartridgeRequester
        /// and AINavigationManager.
        /// </summary>
        public const int PlayerHands = After01;
        public const int PlayerMelee = After01;
        public const int PlayerGun = After01;
        public const int PlayerItem = After01;
        public const int PlayerLArmDamage = After01;
        public const int PlayerBreathControll = After01;
        public const int PlayerGenomeCodexController = After01;

        public const int PlayerShadow = After11;
        public const int PlayerMotionController = After11;

        //-------- Player's weapon
        public const int WeaponShotgunAppend = After01;
        public const int WeaponGlassesAppend = After01;

        //-------- 薬莢振りまき
        public const int CartridgeRequester = After11;

        //-------- Player's OverrideControl
        public const int Em8000ScarController = After00;

        //-------- Player's hijack
        public const int HijackIntegrator = After10;

        //-------- AIFollowPoint
        public const int AIFollowPoint = After00;

        //-------- Enemy
        
        //-------- Pool
        public const int EnemyPool = Default;

        //-------- EnemyGenerater
        public const int EnemyGenerator = SystemBefore4;
        /// <summary>
        /// EnemyGenerator and EnemySpawnInfo at -80 come before EnemyGeneratorManager at 0.
        /// </summary>
        public const int EnemyGeneratorManager = Default;
        public const int EnemySpawnInfo = SystemBefore4;

        public const int EnemyActionController = Default;  //UnGraphletAction

        //-------- Others
        public const int SystemAfter0 = After11;

        //-------- Sensor
        public const int AIHearingSensor = Default;
        public const int AIVisionSensor = Default;

        //-------- Navigation
        public const int AINavigationManager = After11;
        
        //-------- Chain 
        public const int ChainContact = Default;
        public const int ChainHelper = Default;
        
        //-------- PhysicsPlatform 
        public const int BreakablePlatformControl = Default;

        //-------- MapDynamicExtraLinkControl 
        public const int AIMapDynamicExtraLinkControl = Default;

        //-------- Bugs
        public const int FollowBugsGroupUpdater = Default;
        
        //-------- waepon
        public const int WeaponScissors = Default;
        public const int Em8000CorpsebagManager = Default;
        /// <summary>
        /// The Em8000 and Em8010 entries all sit at Default, so these values give them no order
        /// among themselves.
        /// </summary>
        public const int Em8000Corpsebag = Default;     //工房の倉庫で台車に乗せる地面の死体袋の処理
        public const int Em8000CorpsebagInteract = Default;//工房の倉庫で台車に乗せる地面の死体袋のメッセージ
        public const int Em8010Core = Default;
        public const int Em8000AroundTargetAgent = Default;
        public const int Em8000OverrideControl = Default;


        //-------620------
        public const int VideoControl = Default;

        //-------- VR
        public const int VrBehavior = 0;

        //-------------------------------------------------------------------------
        //Late
        //-------------------------------------------------------------------------
        public const int SystemLateBefore0 = SystemBefore0;
        /// <summary>
        /// The Late section reuses the Before numbers: SystemLateBefore0–4 equal SystemBefore0–4.
        /// </summary>
        public const int SystemLateBefore1 = SystemBefore1;
        public const int SystemLateBefore2 = SystemBefore2;
        public const int SystemLateBefore3 = SystemBefore3;
        public const int SystemLateBefore4 = SystemBefore4;

        /// <summary>
        /// Both movement and sequence late work sit at the earliest value, -120.
        /// </summary>
        public const int MovementControllerLate = SystemLateBefore0;          //MovementCodeの銃ロック
        public const int SequenceControllerLate = SystemLateBefore0;       //MovementCodeの銃ロック
        
        public const int DefaultLate = Default;
        /// <summary>
        /// BreathControllerLate at 10 follows DefaultLate at 0.
        /// </summary>
        public const int BreathControllerLate= After00;    //Breathcode
        
        public const int AnimationHumanoid = SystemLateBefore1;    
        public const int AnimationLookAt = After00;
        /// <summary>
        /// Late animation order: AnimationHumanoid -110, AnimationLookAt 10, AnimationFullbodyIKApp
        /// 20, AnimationFullbodyIK 30, then AnimationHitStop, AnimationPlayerHand and
        /// AnimationJackHandIK tied at 40.
        /// </summary>
        public const int AnimationFullbodyIKApp = After01;
        public const int AnimationFullbodyIK = After02;
        public const int AnimationHitStop = After03;
        public const int AnimationPlayerHand = After03;
        public const int AnimationJackHandIK = After03;
        
        public const int EnvEffMgrLate = After11;
        
        //頭を補正するのでAIM回転ジョイントコンストレインよりも後でないといけない。
        //EM8000の頭がオーバーライドされるほとんどのモーション
        public const int ConstraintJointLate = After11;
        //対象：カメラ追従の対象（投影されるもの）
        public const int SystemLateAfter0 = After11;

        //追従カメラ
        public const int EPVStandardCameraFollowerLate = After11;

        /// <summary>
        /// Camera-following and attached objects share 120 with ConstraintJointLate and
        /// SystemLateAfter0, so these values do not order them among themselves.
        /// </summary>
        public const int HandLightShadowNearPlaneControllerLate = After11;
        
        //フラッシュライト追従
        public const int AreaHitObjLate = After11;
        
        //UI制御
        public const int UIManager = Before12;    //クラス初期化
        public const int UIBefore = Before13;     //UI before
        public const int UIMain = After00;       //UI main
        public const int UIAfterPlayer = After01;  //UI objectFrend
        public const int UIPostProc = After05;   //UI PostProc
        /// <summary>
        /// UICommand at -30 runs ahead of UIManager -5 and UIBefore -3 though it is listed last;
        /// UIMain 10, UIAfterPlayer 20 and UIPostProc 60 follow.
        /// </summary>
        public const int UICommand = Before09;


        #region タイムラインのコンストレインのためFullbody関連のIK反映より後で実行する必要がある
        /// <summary>
        /// At 40 this runs after AnimationFullbodyIKApp at 20 and AnimationFullbodyIK at 30, so it
        /// runs after all of the IK.
        /// </summary>
        public const int E3ConstraintJointLate = After03;  //コンストレインジョイントさせる
        #endregion E3ConstraintJoinnnLate

        #region タイムラインのコンストレインのためFullbody関連のIK反映より後で実行する必要がある
        /// <summary>
        /// At 40 this runs after AnimationFullbodyIK at 30.
        /// </summary>
        public const int E3TieWrapLate = After03;  //コンストレインジョイントさせる
        #endregion E3ConstraintJoinnnLate

        // lateだからSystemLateBefore0-20に注意しろ
        //プレイヤーブレンド000110_fix
        //プレイヤーブレンド001910_fix
        #region コンストレインジョイントさせる
        public const int E3PlayerBlendLate = After01;  //コンストレインジョイントさせる
        #endregion

        
        #region モーションの反映と、EffectManagerのLoad/ReleaseZoneGroup呼び出しが、同じフレームで実行される
        /// <summary>
        /// EffectExplosion, VrCameraLate and several other late items share the last value, 120.
        /// </summary>
        public const int EffectExplosion = After11;


        #endregion
        

        #region
        public const int VrCameraLate = After11;
        #endregion

        #region
        /// <summary>
        /// AILookAtAgent at 10 matches AnimationLookAt.
        /// </summary>
        public const int AILookAtAgent = After00;
        #endregion

        #region
        public const int Em8000ActionPointUnit = Default;

        #endregion //Em8000ActionPointUnit

        #region
        public const int WeaponScissorsSensor = Default;
        #endregion


        //=========================================================================
        //
        //=========================================================================
        static List<int> DependsIdList = new List<int>();

        static int[] EmptyDependsId = new int[]{};
        
        //Before
        private const int Before00 = SystemBefore0;
        /// <summary>
        /// Before00–04 are aliases of SystemBefore0–4, so both names give the same number.
        /// </summary>
        private const int Before01 = SystemBefore1;
        private const int Before02 = SystemBefore2;
        private const int Before03 = SystemBefore3;
        private const int Before04 = SystemBefore4;
        /// <summary>
        /// From here the steps go from -70 to -10 by tens, then narrow to -5 and -3 just below
        /// Default 0.
        /// </summary>
        private const int Before05 = -70;
        private const int Before06 = -60;
        private const int Before07 = -50;
        private const int Before08 = -40;
        private const int Before09 = -30;
        private const int Before10 = -20;
        private const int Before11 = -10;
        private const int Before12 = -5;
        private const int Before13 = -3;
        
        //After
        private const int After00 = 10;
        /// <summary>
        /// After steps run from 10 to 120 in tens; all twelve are private, so other code uses the
        /// named constants above.
        /// </summary>
        private const int After01 = 20;
        private const int After02 = 30;
        private const int After03 = 40;
        private const int After04 = 50;
        private const int After05 = 60;
        private const int After06 = 70;
        private const int After07 = 80;
        private const int After08 = 90;
        private const int After09 = 100;
        private const int After10 = 110;
        private const int After11 = 120;
    }
}
