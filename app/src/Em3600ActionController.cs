/*
 * Runs the action layer of the Em3600 enemy on top of EnemyActionController. doAwake registers
 * every command action and caches sibling components. doStart sets up animation tags, the
 * collision filter, the covered core, the resident effect and the raycast probes, and doUpdate
 * then refreshes look-at, probes, stun rate, movement flags, hand IK and generate points each
 * frame. On a hit, collectDamageDirection stores MyDamageDir first; requestDamageAction then
 * either picks a full damage action (mode Damage, code in damageActionCode) or falls back to
 * requestResistAction, which queues a flinch. MyThink's mode, leg state and directive parameters
 * steer almost every branch.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;
using app.Collision;
using app.Em3600;

namespace app {
[MenuCategory("Behavior/Enemy/Em3600/")]
public class Em3600ActionController : EnemyActionController {

    /// <summary>
    /// Action categories past those of Em3600.Action.Base.Category_ (0 to 4). NoGround (the fall)
    /// has no cancel flag of its own, so only the base rule lets another action switch to it.
    /// </summary>
    public enum Category
    {
        NoGround = 5,
    }

    /// <summary>
    /// Bank passed alongside every flinch motion ID in requestResistAction's pushDamageAction call.
    /// </summary>
    private static readonly UInt32 DamageMotListBankID = 40;

    /// <summary>
    /// Resists are matched by hash: requestDamageAction hashes each failed unit's alias with
    /// via.str.makeHash and compares it to these, so the alias strings in the resist data must
    /// match these literals exactly.
    /// </summary>
    private static readonly UInt32 EscapeResistHash = via.str.makeHash("EscapeResist");
    private static readonly UInt32 WallMoveResistHash = via.str.makeHash("WallMoveResist");
    private static readonly UInt32 SneakGrappleResist = via.str.makeHash("SneakGrappleResist"); //スニークでの掴みが成功したことを通知するレジストのハッシュ

    /// <summary>
    /// Each motion family starts on a multiple of 1000 so that a direction offset (0 to 50) and a
    /// part offset (0 to 500) can be added without leaving the family. Example: two-leg small
    /// flinch, hit from Back on Body gives 1000 + 10 + 100 = 1110.
    /// </summary>
    private static readonly Int32 DamageSTwoLegMotIDBase = 1000;
    private static readonly Int32 DamageLTwoLegMotIDBase = 2000;
    private static readonly Int32 DamageSFourLegMotIDBase = 3000;
    private static readonly Int32 DamageLFourLegMotIDBase = 4000;
    public static readonly Int32 DamageLFourLegRunMotIDBase = 5000;

    /// <summary>
    /// Motion IDs handed to setBodyBugMotion; breakCoreCover starts DefaultBodyBugMotionID.
    /// </summary>
    public static readonly UInt32 DefaultBodyBugMotionID = 1000;
    public static readonly UInt32 DeadBodyBugMotionID = 2000;

    /// <summary>
    /// Thresholds on the dot of the body's up axis with world up, i.e. the cosine of the tilt.
    /// |dot| &lt; 0.45 (tilt about 63° to 117°) counts as wall-attached in isVarticalToFlagEnable;
    /// dot &lt; -0.80 (beyond about 143°, nearly upside down) selects FallDamageCell; dot &gt; 0.95
    /// (within about 18° of upright) counts as standing on ground in requestDamageAction.
    /// </summary>
    public static readonly Single WallCheckRate = 0.45F;
    public static readonly Single CellCheckRate = -0.80F;
    public static readonly Single GroundCheckRate = 0.95F;
    public static readonly Single WallMoveCancelRate = 0.5F;

    /// <summary>
    /// Seconds a wall must stay ahead during four-leg movement before isNeedKeepDirection gives up
    /// keeping the facing.
    /// </summary>
    private static readonly Single KeepDirectionChangeTime = 1.0F;

    /// <summary>
    /// Steps of 10 so a direction can be summed with a part (steps of 100) into one motion ID
    /// without the two overlapping. collectDamageDirection only ever assigns Front, Back, Left or
    /// Right.
    /// </summary>
    private enum Em3600DamageDirection : int {
        Front = 0,
        Back = 10,
        Left = 20,
        Right = 30,
        Up = 40,
        Down = 50,
    }

    /// <summary>
    /// Leg hits are folded into LeftArm and RightArm by both mapping switches, so LeftLeg and
    /// RightLeg are never assigned in this class.
    /// </summary>
    private enum Em3600DamageParts : int {
        Head = 0,
        Body = 100,
        LeftArm = 200,
        RightArm = 300,
        LeftLeg = 400,
        RightLeg = 500,
    }

    // ロックオブジェクト群
    private object LockObject = new object();

    /// <summary>
    /// Object placed and activated by DropMyItem; an empty reference makes DropMyItem do nothing.
    /// </summary>
    [DataMember]
    private GameObjectRef DropItem;
    /// <summary>
    /// Instantiated by createShell; when unset, createShell returns null.
    /// </summary>
    [DataMember]
    private Prefab AttackShell;

    /// <summary>
    /// Id of the FSM global bool written by setAppearGlobalFlag.
    /// </summary>
    [GlobalUserDataId]
    public Guid UseGlobalDataID;

    /// <summary>
    /// Filled in doAwake; update and damage paths dereference MyThink, MyStatus, MyHumanoid and
    /// MyOverrideActionController without null checks, so they rely on doAwake having run.
    /// </summary>
    private Em3600Think MyThink = null;
    private Em3600.Em3600OverrideActionController MyOverrideActionController = null;
    private Em3600Order MyOrder = null;
    /// <summary>
    /// Shared state between hooks: collectDamageDirection writes MyDamageDir before
    /// requestDamageAction and requestResistAction read it, and both requestResistAction and
    /// damageIdSet overwrite MyDamageParts, so a default case that leaves it unset keeps the
    /// previous hit's part.
    /// </summary>
    private Em3600DamageParts MyDamageParts = Em3600DamageParts.Head;
    private Em3600DamageDirection MyDamageDir = Em3600DamageDirection.Front;
    private Em3600Status MyStatus = null;
    /// <summary>
    /// Handles are kept so the request methods can skip re-requesting while an effect still emits,
    /// and the finish methods can stop it.
    /// </summary>
    private CreatedEffectContainer ResidentEffect = null;
    private CreatedEffectContainer SneakHintEffect = null;
    private CreatedEffectContainer AngryEffect = null;
    private LookAt MyLookAt = null;
    /// <summary>
    /// setMessage will not replace this message until it reports IsEnd, unless forced.
    /// </summary>
    private MessageSystem.Handle CurrentMessageHandle = null;
    private Humanoid MyHumanoid = null;
    /// <summary>
    /// Filled lazily by the mySpawnManager property.
    /// </summary>
    private Em3600SpawnManager MySpawnManager = null;

    /// <summary>
    /// Filter object passed to the sequence controller in updateStunRate to select Em3600 tracks.
    /// </summary>
    private SequenceTrackObject.Em3600Track MySequenceTrack = new SequenceTrackObject.Em3600Track();

    /// <summary>
    /// Armed with KeepDirectionChangeTime in doAwake; isNeedKeepDirection resets it whenever the
    /// wall-ahead condition breaks.
    /// </summary>
    private TinyTimer KeepDirectionChangeTimer = new TinyTimer();

    // メッセージ群
    private Em3600Message.MessageListPack MessageListPack = new Em3600Message.MessageListPack();

    // 生きてる発生地点群
    private List<Em3600.MotherHolePoint.GeneratePoint> AliveGeneratePointList = new List<Em3600.MotherHolePoint.GeneratePoint>();

    // Bugを発生させるタイマー
    private TinyTimer SpawnBugsTimer = new TinyTimer();

    #region Properties

    /// <summary>
    /// These flags compare the raw current action number; IsMove below is true for number 1 or 3.
    /// </summary>
    public bool IsIdle {
        get { return (myCommandActionController.currentActionNo == 0); }
    }

    public bool IsTwoLegMove {
        get { return (myCommandActionController.currentActionNo == 1); }
    }

    public bool IsFourLegMove {
        get { return (myCommandActionController.currentActionNo == 3); }
    }

    public bool IsMove {
        get {
            return IsTwoLegMove || IsFourLegMove;
        }
    }

    public bool IsStrafe {
        get { return (myCommandActionController.currentActionNo == 2); }
    }

    public bool IsAttack {
        get { return (myCommandActionController.currentActionNo == 14); }
    }

    public bool IsGrappleAttack {
        get { return (myCommandActionController.currentActionNo == 18); }
    }

    public bool IsWallAttack {
        get { return (myCommandActionController.currentActionNo == 31); }
    }

    public bool IsSneak {
        get { return (myCommandActionController.currentActionNo == 24); }
    }

    public bool IsGrappleAttackHit { get; set; } = false;        //掴みボムの判定に当たったか

    /// <summary>
    /// Reads the think mode, which requestDeadAction sets, whereas updateRayCast checks
    /// MyStatus.IsDead instead.
    /// </summary>
    public bool IsDead {
        get { return (MyThink.currentMode == Em3600Think.Mode.Dead); }
    }

    public bool IsFireSlip { get; set; } = false; //火で滑っているか

    public bool IsGrappleAimDamageFail { get; set; } = false;    //掴み攻撃が喰らったかどうか

    public Em3600OverrideActionController overrideAction {
        get { return MyOverrideActionController; }
    }

    public TimeLineKicker myTimeLineKicker { get; private set; } = null;

    public ActionCode damageActionCode { get; set; }

    /// <summary>
    /// Written only by updateRayCast; while there is no target or the enemy is dead those updates
    /// stop, so the flags keep their last values.
    /// </summary>
    public bool IsLeftWall { get; private set; } = false;
    public bool IsRightWall { get; private set; } = false;
    public bool IsFowardWall { get; private set; } = false;
    public bool IsBackWall { get; private set; } = false;
    public bool IsFowardFloor { get; private set; } = false;

    public Em3600Message.MessageListPack messageListPack {
        get { return MessageListPack; }
    }

    public MotherHolePoint.GeneratePoint currentGeneratePoint { get; set; } = null;
    public app.Em3600.Action.Jump.JumpTarget currentJumpPoint { get; set; } = null;
    public List<MotherHolePoint.GeneratePoint> aliveGeneratePointList {
        get { return AliveGeneratePointList; }
    }
    #endregion

    /// <summary>
    /// Looks the manager up on first access under LockObject; while ObjectManager is not there it
    /// returns null and tries again on the next access.
    /// </summary>
    public Em3600SpawnManager mySpawnManager {
        get {
            lock (LockObject) {
                if (MySpawnManager == null && SingletonBehavior<ObjectManager>.Instance != null) {
                    GameObject spawnManager = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Etc, "Em3600SpawnManager"), null);
                    MySpawnManager = spawnManager.getComponent<Em3600SpawnManager>();
                }
                return MySpawnManager;
            }
        }
    }

    #region ActionCreateAndDestroy


    /// <summary>
    /// Registers every command action the enemy can run, then caches the components the rest of the
    /// class uses.
    /// </summary>
    protected override void doAwake() {
        base.doAwake();

        //使用するアクションを登録しておく
        //必須アクション
        this.MyCommandActionContainer.add<app.Em3600.Action.Dead>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Damage>();
        this.MyCommandActionContainer.add<app.Em3600.Action.SneakDamage>();
        this.MyCommandActionContainer.add<app.Em3600.Action.SneakEnd>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Sneak>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Hide>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Appear>();

        //存在アクション
        this.MyCommandActionContainer.add<app.Em3600.Action.ExMove>();
        this.MyCommandActionContainer.add<app.Em3600.Action.WallUp>();
        this.MyCommandActionContainer.add<app.Em3600.Action.WallDown>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Climb>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Descend>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Grapple>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Turn>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Jump>();
        this.MyCommandActionContainer.add<app.Em3600.Action.CellJump>();
        this.MyCommandActionContainer.add<app.Em3600.Action.BackJump>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Step>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Generate>();
        this.MyCommandActionContainer.add<app.Em3600.Action.WallAttack>();
        this.MyCommandActionContainer.add<app.Em3600.Action.GrappleAttack>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Attack>();
        this.MyCommandActionContainer.add<app.Em3600.Action.ComboAttack>();
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegRevStart>();
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegRevEnd>();
        this.MyCommandActionContainer.add<app.Em3600.Action.PoseChange>();
        this.MyCommandActionContainer.add<app.Em3600.Action.DoorOpen>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Fall>();
        this.MyCommandActionContainer.add<app.Em3600.Action.Menace>();

        //移動系(四足)
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegMoveTurn>();
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegRevMove>();
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegMove>();
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegMoveLeft>();
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegMoveRight>();
        this.MyCommandActionContainer.add<app.Em3600.Action.FourLegMoveBack>();

        //移動系(二足)
        this.MyCommandActionContainer.add<app.Em3600.Action.TwoLegMove>();
        this.MyCommandActionContainer.add<app.Em3600.Action.TwoLegStrafeMove>();
        this.MyCommandActionContainer.add<app.Em3600.Action.TwoLegMoveBack>();

        //待機
        this.MyCommandActionContainer.add<app.Em3600.Action.Idle>();

        // Done after base.doAwake so the base's enemyOverrideActionController and enemyStatus
        // exist; the cast throws if the override controller is not the Em3600 type, while the 'as'
        // leaves MyStatus null on a mismatch.
        MyThink = base.GameObject.getComponent<Em3600Think>();
        MyOverrideActionController = (Em3600OverrideActionController)this.enemyOverrideActionController;
        MyOrder = Util.getCharacterOrder<Em3600Order>(base.GameObject);
        MyStatus = this.enemyStatus as Em3600Status;
        MyLookAt = base.GameObject.getComponent<LookAt>();
        MyHumanoid = base.GameObject.getComponent<Humanoid>();

        myTimeLineKicker = Util.getComponentInChildren<TimeLineKicker>(base.GameObject);

        // Armed once here; isNeedKeepDirection restarts it with reset.
        KeepDirectionChangeTimer.set(Em3600ActionController.KeepDirectionChangeTime);
    }


    /// <summary>
    /// Registers the probes that updateRayCast moves each frame and finishDeadImplement removes,
    /// shows the covered core, starts the resident effect and arms the bug spawn timer from the
    /// current directive.
    /// </summary>
    protected override void doStart() {
        base.doStart();

        //遷移で必要となるタグを作成しておく
        Em3600ActionTag.registerToBasicAnimationController(myBasicAnimController);

        //オーバーライドアクションのリスタート処理
        MyOverrideActionController.restart();

        //当たり判定を気にするためにMovementCollisionに対して機能するFilterを登録しておく
        this.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);

        //コアのセットアップ
        this.setupCore();

        //常備エフェクトのリクエスト
        this.requestResidentEffect();

        //レイキャストのリクエスト
        this.requestRayCast();

        //Bugウェーブの時の発生時間を設定する
        SpawnBugsTimer.set(MyThink.currentDirective.GenerateModeParam.SpawnBugsIntervalTime);
    }


    /// <summary>
    /// Per-frame order: look-at target and permission, then probes, stun rate, movement flags, hand
    /// IK and pruning of generate points.
    /// </summary>
    protected override void doUpdate() {
        base.doUpdate();

        // The look-at target is replaced only when the think reports a target change, so a target
        // set in giveDamage lasts until the next change.
        if (MyThink.isChangedTarget) {
            if (MyThink.Target != null) {
                lookAtController.setLookAtTarget(MyThink.Target, HumanJoint.Hash.Head, -1.0f);
            } else {
                lookAtController.clearTarget();
            }
        }

        //ルックアットの制御
        this.lookAtController.forbid = !isPermitLookAt;

        // Only FourLeg counts as quadruped for LookAt; FourLegRev does not.
        MyLookAt.IsQuadruped = MyThink.currentLegState == Em3600Think.LegState.FourLeg;

        this.updateRayCast();

        this.updateStunRate();

        this.updateMovementController();

        this.updateHandIKMode();

        this.updateAliveGeneratePointList();
    }

    //四足移動中に正面に壁が続いたら正面キープをやめる
    public override bool isNeedKeepDirection() {

        if (MyThink.currentLegState == Em3600Think.LegState.FourLeg) {
            if (this.IsMove && this.IsFowardWall) {
                if (KeepDirectionChangeTimer.checkUpdate(false)) {
                    return false;
                }
            } else {
                KeepDirectionChangeTimer.reset();
            }
        }

        return true;
    }

    /// <summary>
    /// 怯みアクションをオーバーライドアクションに積む
    /// </summary>
    protected override void requestResistAction(ResistResultSet resultSet) {

        // Any damage attribute, such as fire, suppresses the flinch completely.
        if (this.damageAttribute != DamageAttribute.None) {
            return;
        }


        // No flinch during action 14 with sub-action 15.
        if (IsAttack && myCommandActionController.isCurrentAction(14, 15)) {
            //攻撃中はリアクションさせない
            return;
        }

        //怯み率から再生速度を決める
        Single stunRate = enemyResistController.getRate(resultSet.resistParts, EnemyResistParameter.EnemyResistType.Small);
        // Maps stun rate 0..1 to play speed 1.0..0.3, clamped. Example: stunRate 0.5 gives 0.5 *
        // 0.7 + 0.3 = 0.65; a head hit then scales it to 0.52, a chest or stomach hit to 0.325.
        Single useSpeed = MathEx.clamp01(((1.0F - stunRate) * (0.7F)) + (0.3F));

        // Arm and leg hits on one side share that side's arm offset; an unlisted part only traces
        // and keeps the previous MyDamageParts.
        switch (resultSet.resistParts) {
            case EnemyResistParameter.EnemyResistParts.Head:    //頭に当たったら
                //上半身
                MyDamageParts = Em3600DamageParts.Head;
                useSpeed *= 0.8F;
                break;
            case EnemyResistParameter.EnemyResistParts.Chest:   //胴体
            case EnemyResistParameter.EnemyResistParts.Stomach:
                MyDamageParts = Em3600DamageParts.Body;
                useSpeed *= 0.5F;
                break;
            case EnemyResistParameter.EnemyResistParts.LeftUpperArm:
            case EnemyResistParameter.EnemyResistParts.LeftLowerArm:
            case EnemyResistParameter.EnemyResistParts.LeftUpperLeg:
            case EnemyResistParameter.EnemyResistParts.LeftLowerLeg:
                MyDamageParts = Em3600DamageParts.LeftArm;
                break;
            case EnemyResistParameter.EnemyResistParts.RightUpperArm:
            case EnemyResistParameter.EnemyResistParts.RightLowerArm:
            case EnemyResistParameter.EnemyResistParts.RightUpperLeg:
            case EnemyResistParameter.EnemyResistParts.RightLowerLeg:
                MyDamageParts = Em3600DamageParts.RightArm;
                break;
            case EnemyResistParameter.EnemyResistParts.User00:
                MyDamageParts = Em3600DamageParts.Body;
                break;
            default:
                via.debug.traceLine("resultSet.resistParts:" + resultSet.resistParts + "がrequestResistActionにやってきました");
                break;
        }

        Int32 startId;

        // Only the small families are used here; every leg state other than TwoLeg takes the
        // four-leg base.
        if (MyThink.currentLegState == Em3600Think.LegState.TwoLeg) {
            startId = DamageSTwoLegMotIDBase;
        } else {
            startId = DamageSFourLegMotIDBase;
        }

        // Example: two-leg, hit from Left on the head gives 1000 + 20 + 0 = 1020.
        Int32 motId = startId + (Int32)MyDamageDir + (Int32)MyDamageParts;
        MyOverrideActionController.pushDamageAction(DamageMotListBankID, motId, useSpeed);
    }

    public override void giveDamage(HitController.DamageInfo damageInfo, Dictionary<PartsType, Single> stunPartsByDamage) {
        base.giveDamage(damageInfo, stunPartsByDamage);

        //プレイヤーからのダメージの時
        if (damageInfo.attackOwner.Tag == "Player") {
            lookAtController.setLookAtTarget(damageInfo.attackOwner, HumanJoint.Hash.Head, -1.0f);
        }

        //コアにダメージが発生したら
        if (damageInfo.Parts == PartsType.User00) {
            if (!damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.AttrFire)) {
                //属性が火以外
                //弱点ヒットエフェクト
                EffectID effId = Em3600Effect.IDHolder.getID(Em3600Effect.IDAlias.WeakPointHit);
                objectEffectManager.requestEffect(effId);
            }
        }

        //被弾したときのサイドステップ確率の変化
        Em3600Directive directive = MyThink.currentDirective;

        // Each hit raises the side-step threshold by the directive's amount in Normal or Last
        // mode, so it builds up over repeated hits; other modes leave it unchanged.
        switch (MyThink.currentMode) {
            case Em3600Think.Mode.Normal:
                MyThink.currentSideStepActionInfo.sideStepThreshold += directive.NormalModeParam.SideStepParam.AttackHitThresholdAdd;
                break;
            case Em3600Think.Mode.Last:
                MyThink.currentSideStepActionInfo.sideStepThreshold += directive.LastModeParam.SideStepParam.AttackHitThresholdAdd;
                break;
        }
    }

    /// <summary>
    /// ダメージが発生する方向を取得する dirTypeを MyDamageDir に仕込む
    /// </summary>
    protected override DamageDirection collectDamageDirection(HitController.DamageInfo damageInfo) {

        // Tests run in order and a later match overrides an earlier one, so a Left or Right result
        // replaces Back; ret and MyDamageDir are always set together.
        DamageDirection ret = DamageDirection.Front;
        MyDamageDir = Em3600DamageDirection.Front;

        if (!MathEx.isFrontDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 180.0f)) {
            ret = DamageDirection.Back;
            MyDamageDir = Em3600DamageDirection.Back;
        }
        if (MathEx.isLeftDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 45.0f)) {
            ret = DamageDirection.Left;
            MyDamageDir = Em3600DamageDirection.Left;
        }
        if (MathEx.isRightDeg(GameObject.Transform, damageInfo.attackOwner.Transform.Position, 45.0f)) {
            ret = DamageDirection.Right;
            MyDamageDir = Em3600DamageDirection.Right;
        }
        return ret;
    }

    /// <summary>
    /// Escape and Generate modes ignore damage, and Sneak mode ignores it unless grappling. While
    /// grappling only IsGrappleAimDamageFail may be set; otherwise a full damage action needs the
    /// mode's resist to have failed, else it falls back to a flinch.
    /// </summary>
    protected override void requestDamageAction(ResistResultSet resultSet) {

        //逃走中、生成モード中ならダメージ喰らわない
        if ((MyThink.currentMode == Em3600Think.Mode.Escape) ||
            (MyThink.currentMode == Em3600Think.Mode.Generate) ||
           ((MyThink.currentMode == Em3600Think.Mode.Sneak) && !MyStatus.IsGrapple)) {
            return;
        }

        //掴みダメージを受けているなら
        if (MyStatus.IsGrapple) {

            //掴み姿勢からの復帰判定
            List<EnemyResistController.ResultUnit> units = new List<EnemyResistController.ResultUnit>();
            // Grapple path: a failed SneakGrappleResist only raises IsGrappleAimDamageFail; no
            // damage or flinch action follows.
            enemyResistController.getResistFailUnits(ref units);

            EnemyResistController.ResultUnit sneakGrappleUnit = units.Find(item => (via.str.makeHash(item.alias)) == SneakGrappleResist);

            if (sneakGrappleUnit != null) {
                IsGrappleAimDamageFail = true;
            }

            //これ以降の処理はいらない
            return;
        }

        //復帰アクションを起こせるかの判定
        List<EnemyResistController.ResultUnit> units2 = new List<EnemyResistController.ResultUnit>();
        enemyResistController.getResistFailUnits(ref units2);

        UInt32 findHash;
        // Wall mode looks for the WallMoveResist failure, every other mode for EscapeResist; if
        // that resist has not failed only the flinch is requested.
        switch (MyThink.currentMode) {
            case Em3600Think.Mode.Wall:
                findHash = WallMoveResistHash;
                break;
            default:
                findHash = EscapeResistHash;
                break;
        }

        EnemyResistController.ResultUnit unit2 = units2.Find(item => (via.str.makeHash(item.alias)) == findHash);

        if (unit2 != null) {
            ActionCode actCod;

            // During actions 27 and 28 the body tilt decides: dot above 0.95 means upright, so
            // ground damage, otherwise fall damage with the leg state forced to FourLeg.
            if (myCommandActionController.currentActionNo == 27 || myCommandActionController.currentActionNo == 28) {
                Single currentUpVecDotVal = MathEx.clampedDot(base.GameObject.Transform.AxisY, vec3.AxisY);
                if (currentUpVecDotVal > GroundCheckRate) {        //角度チェックをして、Yを見る
                    actCod = choiceGroundDamage(resultSet);
                } else {
                    actCod = choiceFallDamage();
                    MyThink.currentLegState = Em3600Think.LegState.FourLeg;
                }
            } else if (!MyStatus.IsGroundStay) {
                //空中
                actCod = choiceFallDamage();
                MyThink.currentLegState = Em3600Think.LegState.FourLeg;
            } else {
                // Grounded: ground damage, and the cover breaks once health drops to the directive
                // rate; e.g. with rate 0.5, health 0.4 breaks it, and isBreakCoreCover stops a
                // second break.
                actCod = choiceGroundDamage(resultSet);
                //体力が一定以下ならコアカバーを壊す
                if ((enemyDamageController.normalizedHealth <= MyThink.currentDirective.MyCommonParam.CoreCoverBreakHealthRate) && !isBreakCoreCover()) {
                    breakCoreCover();
                }
            }

            // The chosen code is stored in damageActionCode, the mode becomes Damage and
            // navigation is suspended.
            MyThink.currentMode = Em3600Think.Mode.Damage;
            MyThink.navigation.suspend();
            damageActionCode = actCod;

            return; //ダメージアクションを起こしたので終了
        }

        requestResistAction(resultSet);
    }

    /// <summary>
    /// 地面ダメージのアクションコードを選ぶ
    /// </summary>
    /// <param name="resultSet"></param>
    /// <returns></returns>
    private ActionCode choiceGroundDamage(ResistResultSet resultSet) {

        // Fire hits return (16, 2) without calling damageIdSet, so iDamageTypeNo keeps its old
        // value; otherwise the motion variable is set first, then (16, 0) for TwoLeg or (16, 1)
        // for any other leg state.
        ActionCode ret = new ActionCode();

        if (damageAttribute == DamageAttribute.Fire) {
            //火属性で喰らったら 火ダメージ
            ret = new ActionCode(16, 2);
        } else {
            damageIdSet(resultSet, this.MyThink.currentLegState);

            //地上ダメージアクションコード決定
            if (MyThink.currentLegState == Em3600Think.LegState.TwoLeg) {
                ret = new ActionCode(16, 0);
            } else {
                ret = new ActionCode(16, 1);
            }
        }

        return ret;
    }

    /// <summary>
    /// 空中ダメージになるか、1セル落ちダメージになるか
    /// </summary>
    /// <returns></returns>
    private ActionCode choiceFallDamage() {

        // Default is FallDamageForce. During action 31 it stays Force and the air-repel counters
        // are bumped; otherwise, when not falling and ground was found, dot below -0.80 picks
        // FallDamageCell and anything else FallDamage. The sub-action number is the enum value.
        ActionCode ret = new ActionCode();

        Em3600.Action.Damage.Type type = Em3600.Action.Damage.Type.FallDamageForce;//殆ど基本は空中ダメージ

        if (myCommandActionController.currentActionNo == 31) {
            //壁攻撃中だったら

            if (SingletonBehavior<Achievement>.Instance != null) {
                SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfRepulsedInTheAir);
            }
            if (SingletonBehavior<Telemetry>.Instance != null) {
                SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfRepulsedInTheAir);
            }

        } else if (!movementController.IsFall && movementController.IsFoundGround) {
            //落下中ではないかつ地面が見つかっているか

            Single currentUpVecDotVal = MathEx.clampedDot(base.GameObject.Transform.AxisY, vec3.AxisY);

            //角度チェック
            if (currentUpVecDotVal < CellCheckRate) {
                type = Em3600.Action.Damage.Type.FallDamageCell;
            } else {
                type = Em3600.Action.Damage.Type.FallDamage;
            }
        }

        //空中ダメージアクションを起こす
        ret = new ActionCode(16, (Int32)type);
        return ret;
    }

    /// <summary>
    /// ダメージアニメーションを決める MyDamageDir MyDamageParts を見る
    /// </summary>
    /// <param name="leg"></param>
    private void damageIdSet(ResistResultSet resultSet, Em3600Think.LegState leg) {

        Int32 id = 0;//最後に突っ込む変数

        //四足移動でループ中なら走り用のダメージ
        if ((myCommandActionController.currentActionNo == 3) &&
             myMotionManager.isLoop(0)) {
            id = DamageLFourLegRunMotIDBase + (Int32)MyDamageDir;
        } else {
            //共通
            switch (resultSet.resistParts) {
                case EnemyResistParameter.EnemyResistParts.Chest:
                case EnemyResistParameter.EnemyResistParts.Head:    //頭に当たったら
                    //上半身
                    MyDamageParts = Em3600DamageParts.Head;
                    break;
                case EnemyResistParameter.EnemyResistParts.Stomach:   //腹に当たったら
                    MyDamageParts = Em3600DamageParts.Body;
                    break;
                case EnemyResistParameter.EnemyResistParts.LeftUpperArm:
                case EnemyResistParameter.EnemyResistParts.LeftLowerArm:
                case EnemyResistParameter.EnemyResistParts.LeftUpperLeg:
                case EnemyResistParameter.EnemyResistParts.LeftLowerLeg:
                    MyDamageParts = Em3600DamageParts.LeftArm;
                    if (MyDamageDir == Em3600DamageDirection.Right) {
                        MyDamageParts = Em3600DamageParts.Body;
                    }
                    break;
                case EnemyResistParameter.EnemyResistParts.RightUpperArm:
                case EnemyResistParameter.EnemyResistParts.RightLowerArm:
                case EnemyResistParameter.EnemyResistParts.RightUpperLeg:
                case EnemyResistParameter.EnemyResistParts.RightLowerLeg:
                    MyDamageParts = Em3600DamageParts.RightArm;
                    if (MyDamageDir == Em3600DamageDirection.Left) {
                        MyDamageParts = Em3600DamageParts.Body;
                    }

                    break;
                case EnemyResistParameter.EnemyResistParts.User00:
                    MyDamageParts = Em3600DamageParts.Body;
                    break;
                default:
                    MyDamageParts = Em3600DamageParts.Body;
                    break;
            }

            // Only FourLeg uses this branch, where direction is ignored and part picks 0, 10, 20
            // or 30, e.g. LeftArm gives 4020; FourLegRev falls to the two-leg formula below.
            if (leg == Em3600Think.LegState.FourLeg) {
                //四足の時は怯み部位で地上ダメージが決まる

                Int32 re = 0;
                switch (MyDamageParts) {
                    case Em3600DamageParts.Head:
                        re = 0;
                        break;
                    case Em3600DamageParts.Body:
                        re = 10;
                        break;
                    case Em3600DamageParts.LeftLeg:
                    case Em3600DamageParts.LeftArm:
                        re = 20;
                        break;
                    case Em3600DamageParts.RightLeg:
                    case Em3600DamageParts.RightArm:
                        re = 30;
                        break;
                    default:
                        re = 0;
                        break;
                }

                id = DamageLFourLegMotIDBase + re;
            } else {
                //怯み部位 + 怯み方角でダメージが決まる

                id = DamageLTwoLegMotIDBase + (Int32)MyDamageParts + (Int32)MyDamageDir;
            }
        }

        // The chosen ID reaches the motion graph only through iDamageTypeNo.
        myMotionManager.setIntegerToMotionVariable(Em3600Hash.Variables.iDamageTypeNo, id);
    }

    /// <summary>
    /// Fire slip forces the fire damage code (16, 2) only in Normal mode while grounded; other
    /// modes just set IsFireSlip.
    /// </summary>
    protected override void onSlipFireStart(HitController.DamageInfo damageInfo) {
        base.onSlipFireStart(damageInfo);
        IsFireSlip = true;

        switch (MyThink.currentMode) {
            case Em3600Think.Mode.Normal:
                if (MyStatus.IsGroundStay) {
                    MyThink.currentMode = Em3600Think.Mode.Damage;
                    damageActionCode = new ActionCode(16, 2);
                }
                break;
        }

    }

    protected override void onSlipFireEnd() {
        base.onSlipFireEnd();
        IsFireSlip = false;
    }

    // 死亡処理
    protected override void requestDeadAction() {
        //モードを死亡にしておく
        MyThink.currentMode = Em3600Think.Mode.Dead;

        //コアカバーが開放されていなければ
        if (!isBreakCoreCover()) {
            breakCoreCover();
        }

        MyThink.navigation.stop();
    }

    /// <summary>
    /// Probe removal runs under LockObject before the base switches to the dead state.
    /// </summary>
    protected override bool finishDeadImplement(bool needChangeDeadbody = true, bool needOccludedCheck = true) {
        lock (LockObject) {
            removeRayCast();
        }
        //基底の死亡状態に移行
        return base.finishDeadImplement(needChangeDeadbody, needOccludedCheck);
    }
    #endregion

    /// <summary>
    /// 生きている発生地点からBugを生成する
    /// </summary>
    public void requestSpawnBugsWithAliveGeneratePoint() {

        // Spawns only when some alive point has no live enemy, EnemyGeneratorManager exists and
        // the timer has run out; then it re-arms the timer and spawns at one random free point, so
        // at most one point is used per interval.
        if (AliveGeneratePointList.Count <= 0) {
            //生きている発生地点がなければ
            return;
        }

        List<MotherHolePoint.GeneratePoint> pointList = AliveGeneratePointList.FindAll(point => point.spawnInfo.EnemyInstance == null);

        if (pointList.Count <= 0) {
            //生成できる地点がなかったら
            return;
        }

        if (SingletonBehavior<EnemyGeneratorManager>.Instance == null) {
            return;
        }
        //生成間隔が経過していたら
        if (SpawnBugsTimer.checkUpdate(false)) {
            Single timer = MyThink.currentDirective.GenerateModeParam.SpawnBugsIntervalTime;

            SpawnBugsTimer.set(timer);

            //バグの数を取る
            Int32 spawnEm5400Num = MyThink.currentDirective.GenerateModeParam.SpawnEm5400Num;
            Int32 spawnEm5520Num = MyThink.currentDirective.GenerateModeParam.SpawnEm5520Num;

            //ランダムで地点を決める
            Int32 index = Util.getRandI(0, pointList.Count - 1);

            // Spawn position sits 1.5 units along the point's own up axis.
            vec3 spawnPos = pointList[index].spawnInfo.GameObject.Transform.Position + pointList[index].spawnInfo.GameObject.Transform.AxisY * 1.5f;

            //スポナーにリクエストを送る
            if (spawnEm5400Num > 0) {
                mySpawnManager.spawnEm5400(spawnPos, spawnEm5400Num);
            }

            if (spawnEm5520Num > 0) {
                mySpawnManager.spawnEm5520(spawnPos, spawnEm5520Num);
            }
        }
    }

    #region Gimmick

    //遮蔽の有効無効を切り替える
    public void setVolumeOccludeeUpdate(Boolean flag) {
        // Null entries are skipped.
        volumeOccludees.ForEach(occlude => {
            if (occlude != null) {
                Util.setActive(occlude.GameObject, flag);
            }
        });
    }

    public void resetFireSlip() {
        // Only while slipping: plays the sound trigger at the body and ends the slip through
        // onSlipFireEnd.
        if (IsFireSlip) {
            wwiseContainerApp.trigger(2442072398, base.GameObject.Transform.Position);
            this.onSlipFireEnd();
        }
    }

    /// <summary>
    /// 出現処理完了時にTrueを送る
    /// </summary>
    /// <param name="flag"></param>
    public void setAppearGlobalFlag(Boolean flag) {
        GameManager.setFsmGlobalBoolValueId(UseGlobalDataID, flag);
    }

    #endregion

    /// <summary>
    /// Filter is set on the movement controller under LockObject.
    /// </summary>
    public void setFilterInfo(FilterInfo filter) {
        lock (LockObject) {
            this.movementController.setFilterInfo(filter);
        }
    }

    public GameObject createShell(vec3 pos) {
        if (AttackShell != null) {
            // The shell goes into the enemy's own folder.
            return AttackShell.instantiate(pos, base.GameObject.Folder);
        }

        return null;
    }

    public void requestSneakHintEffect(Em3600.MotherHolePoint sneakHole) {
        // A still-emitting hint is finished first, so only one hint effect runs at a time; the
        // effect comes from the hole's alias.
        if (SneakHintEffect != null && !SneakHintEffect.isFinishedEmitting) {
            SneakHintEffect.finishAll();
        }

        EffectID effectId = Em3600Effect.IDHolder.getID(sneakHole.UseSneakHintEffectAlias);

        SneakHintEffect = base.objectEffectManager.requestEffect(effectId);
    }

    public void finishSneakHintEffect() {
        if (SneakHintEffect != null) {
            SneakHintEffect.finishAll();
        }
    }

    public void requestResidentEffect() {
        // Requests only when none exists or the previous one finished emitting, so repeated calls
        // do not stack.
        if (ResidentEffect == null || ResidentEffect.isFinishedEmitting) {
            EffectID effectId = Em3600Effect.IDHolder.getID(Em3600Effect.IDAlias.Resident);

            ResidentEffect = base.objectEffectManager.requestEffect(effectId);
        }
    }


    public void finishResidentEffect() {
        if (ResidentEffect != null) {
            ResidentEffect.finishAll();
        }
    }

    public void requestAngryEffect() {
        // Same guard as the resident effect.
        if (AngryEffect == null || AngryEffect.isFinishedEmitting) {
            EffectID effectId = Em3600Effect.IDHolder.getID(Em3600Effect.IDAlias.AngryMode);

            AngryEffect = base.objectEffectManager.requestEffect(effectId);
        }
    }


    public void finishAngryEffect() {
        if (AngryEffect != null) {
            AngryEffect.finishAll();
        }
    }


    /// <summary>
    /// The handle is not kept, so this effect cannot be finished from here.
    /// </summary>
    public void requestWindowBrakeEffect() {
        EffectID effectId = Em3600Effect.IDHolder.getID(Em3600Effect.IDAlias.WindowBrake);

        base.objectEffectManager.requestEffect(effectId);
    }

    public void ResistInit() {
        // Re-initializes resists from resistParameter.
        enemyResistController.initialize(base.GameObject, resistParameter);
    }

    public void ResistReset() {
        this.enemyResistController.resetAll(true, true);
    }

    public void DropMyItem() {
        // Puts the item 0.45 units along the enemy's up axis, copies its rotation and activates
        // it.
        if (!this.DropItem.IsEmpty) {
            GameObject item = this.DropItem.Target;

            item.Transform.Position = base.GameObject.Transform.Position + base.GameObject.Transform.AxisY * 0.45f;

            item.Transform.Rotation = base.GameObject.Transform.Rotation;

            Util.setActive(item, true);
        }
    }

    /// <summary>
    /// Draws without storing a handle, so it does not block or wait on setMessage.
    /// </summary>
    public void setMessageSimple(Guid msgId, GameObject target) {
        if (msgId != Guid.Empty) {
            if (SingletonBehavior<MessageSystem>.Instance != null) {
                DrawMessageParam param = new DrawMessageParam(target, null);

                SingletonBehavior<MessageSystem>.Instance.drawMessage(msgId, param, true);
            }
        }
    }

    public Boolean setMessage(Em3600Message.MessageTag tag, Boolean isForce = false) {
        // Shows a new message only when forced, when none was shown, or when the last one ended.
        // Returns true only when drawMessage was called; an empty id or a missing MessageSystem
        // returns false and keeps the handle.
        if (isForce || CurrentMessageHandle == null || CurrentMessageHandle.IsEnd()) {
            Guid msgId = Em3600Message.getMessageId(tag);

            if (msgId != Guid.Empty) {
                if (SingletonBehavior<MessageSystem>.Instance != null) {
                    DrawMessageParam param = new DrawMessageParam(base.GameObject, null);

                    CurrentMessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(msgId, param, true);
                    return true;
                }
            }
        }
        return false;
    }

    public Boolean setRandomMessage(ref List<Em3600Message.MessageTag> list, Boolean isForce = false, Boolean isRemove = false) {
        // Picks a random tag; with isRemove the tag leaves the list only when shown, so a blocked
        // tag can be tried again later.
        if (list.Count == 0) {
            return false;
        }

        Int32 index = Util.getRandI(0, list.Count - 1);
        Boolean isSuccess = setMessage(list[index], isForce);

        if (isRemove) {
            if (isSuccess) {
                list.RemoveAt(index);
            }
        }

        return isSuccess;
    }

    public void setBodyBugMotion(UInt32 motionId) {
        // Both this and setBodyBugMotionEmpty use the same first argument 1, so they drive the
        // same motion slot.
        myMotion.changeMotionApp(1, 15u, motionId, 0f, 20f, 1.0F);
    }

    public void setBodyBugMotionEmpty() {
        myMotion.changeMotionAppToEmpty(1, 20f);
    }

    /// <summary>
    /// コア部分のメッシュをロックする
    /// </summary>
    private void setupCore() {
        // Part 1 visible with part 2 hidden is the covered state that isBreakCoreCover reads;
        // CoreSkip is added to the hit controller.
        myMesh.PartsEnable[1] = true;
        myMesh.PartsEnable[2] = false;

        hitController.addRequestSkipId(Em3600SkipId.CoreSkip);
    }

    /// <summary>
    /// コアカバー開放メソッド
    /// </summary>
    private void breakCoreCover() {
        // The reverse of setupCore: swaps the mesh parts and skip ids and starts the default body
        // bug motion. Callers guard it with isBreakCoreCover.
        EffectID effectId = Em3600Effect.IDHolder.getID(Em3600Effect.IDAlias.CoreCoverBreak);
        base.objectEffectManager.requestEffect(effectId);

        //メッシュ操作
        myMesh.PartsEnable[1] = false;
        myMesh.PartsEnable[2] = true;

        setBodyBugMotion(DefaultBodyBugMotionID);

        hitController.delRequestSkipId(Em3600SkipId.CoreSkip);
        hitController.addRequestSkipId(Em3600SkipId.CoreCoverSkip);
    }

    /// <summary>
    /// コアカバーが開放されているか判定するメソッド
    /// </summary>
    private Boolean isBreakCoreCover() {
        // True once mesh part 1 is hidden, which only breakCoreCover does here.
        return (!myMesh.PartsEnable[1]);
    }

    /// <summary>
    /// Registers seven probes with a zero origin and up direction; updateRayCast gives them real
    /// rays each frame. The forward wall uses NearHitDetail so its plane type can be read, and the
    /// wall probes use the TerrainCheckBoss filter.
    /// </summary>
    private void requestRayCast() {
        if (SingletonBehavior<EnemyRayCastHolder>.Instance == null) {
            return;
        }
        //床の高さを見るためのレイ
        SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em3600RayCast.KeyWords.FloorHeight, base.GameObject, spawnerGUID,
                vec3.Zero, vec3.AxisY, 1.0F, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5F);

        //正面に壁があるかどうか
        SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em3600RayCast.KeyWords.FowardWall, base.GameObject, spawnerGUID,
                vec3.Zero, vec3.AxisY, 1.0F, CollisionSystem.Filter.TerrainCheckBoss, CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.2F);

        //後ろに壁があるかどうか
        SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em3600RayCast.KeyWords.BackWall, base.GameObject, spawnerGUID,
                vec3.Zero, vec3.AxisY, 1.0F, CollisionSystem.Filter.TerrainCheckBoss, CollisionSystem.AsyncCastRayMode.IsHit, 0.5F);

        //左に壁があるかどうか
        SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em3600RayCast.KeyWords.LeftWall, base.GameObject, spawnerGUID,
                vec3.Zero, vec3.AxisY, 1.0F, CollisionSystem.Filter.TerrainCheckBoss, CollisionSystem.AsyncCastRayMode.IsHit, 0.5F);

        //右に壁があるかどうか
        SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em3600RayCast.KeyWords.RightWall, base.GameObject, spawnerGUID,
                vec3.Zero, vec3.AxisY, 1.0F, CollisionSystem.Filter.TerrainCheckBoss, CollisionSystem.AsyncCastRayMode.IsHit, 0.5F);

        //ターゲットが見えるかどうか
        SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em3600RayCast.KeyWords.Target, base.GameObject, spawnerGUID,
            vec3.Zero, vec3.AxisY, 1f, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5F);

        //正面に地面があるかどうか
        SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em3600RayCast.KeyWords.FowardFloor, base.GameObject, spawnerGUID,
                vec3.Zero, vec3.AxisY, 1.0F, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.IsHit, 0.2F);
    }
    private void updateRayCast() {
        // Skips all updates with no target or when dead, so the flags keep their previous values.
        if (!MyThink.Target || MyStatus.IsDead) {
            return;
        }

        if (SingletonBehavior<EnemyRayCastHolder>.Instance == null) {
            return;
        }

        GameObject target = MyThink.Target;

        // Origins are lifted 0.2 along the body's up axis: floor height casts 10 down, walls cast
        // 2 along ±Z and ±X, the target ray runs to the target's chest joint, and forward floor
        // starts 3 ahead and 0.3 up and casts 3 down.
        SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em3600RayCast.Hash.FloorHeight, spawnerGUID,
            base.GameObject.Transform.Position + GameObject.Transform.AxisY * 0.2F, -vec3.AxisY, 10.0F);

        SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em3600RayCast.Hash.FowardWall, spawnerGUID,
            base.GameObject.Transform.Position + GameObject.Transform.AxisY * 0.2F, GameObject.Transform.AxisZ, 2.0F);

        SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em3600RayCast.Hash.BackWall, spawnerGUID,
            base.GameObject.Transform.Position + GameObject.Transform.AxisY * 0.2F, -GameObject.Transform.AxisZ, 2.0F);

        SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em3600RayCast.Hash.LeftWall, spawnerGUID,
            base.GameObject.Transform.Position + GameObject.Transform.AxisY * 0.2F, GameObject.Transform.AxisX, 2.0F);

        SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em3600RayCast.Hash.RightWall, spawnerGUID,
            base.GameObject.Transform.Position + GameObject.Transform.AxisY * 0.2F, -GameObject.Transform.AxisX, 2.0F);

        SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em3600RayCast.Hash.Target, spawnerGUID,
            base.GameObject.Transform.Position + GameObject.Transform.AxisY * 0.2F, target.Transform.getJointByHash(HumanJoint.Hash.Chest).Position);

        SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em3600RayCast.Hash.FowardFloor, spawnerGUID,
            base.GameObject.Transform.Position + GameObject.Transform.AxisY * 0.3F + GameObject.Transform.AxisZ * 3F, -GameObject.Transform.AxisY, 3.0F);


        //ヒットチェックを行い、登録しておく
        CollisionSystem.HitResult result = new CollisionSystem.HitResult();

        // The forward probe counts only if the hit plane type is Wall, so a floor or slope in
        // front does not block.
        if (SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.FowardWall, spawnerGUID, ref result)) {
            this.IsFowardWall = (result.Plane == CollisionSystem.HitResult.PlaneType.Wall);
        } else {
            this.IsFowardWall = false;
        }

        this.IsBackWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.BackWall, spawnerGUID);
        this.IsLeftWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.LeftWall, spawnerGUID);
        this.IsRightWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.RightWall, spawnerGUID);

        this.IsFowardFloor = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.FowardFloor, spawnerGUID);

    }
    private void removeRayCast() {
        if (SingletonBehavior<EnemyRayCastHolder>.Instance == null) {
            return;
        }

        SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em3600RayCast.Hash.FloorHeight, spawnerGUID);
        SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em3600RayCast.Hash.FowardWall, spawnerGUID);
        SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em3600RayCast.Hash.BackWall, spawnerGUID);
        SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em3600RayCast.Hash.LeftWall, spawnerGUID);
        SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em3600RayCast.Hash.RightWall, spawnerGUID);
        SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em3600RayCast.Hash.Target, spawnerGUID);
        SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em3600RayCast.Hash.FowardFloor, spawnerGUID);
    }

    private void updateMovementController() {
        // In these actions gravity, rotation updates, surface alignment and foot IK are all turned
        // off.
        if (myCommandActionController.isCurrentAction(27) ||
           myCommandActionController.isCurrentAction(28) ||
           myCommandActionController.isCurrentAction(29) ||
           myCommandActionController.isCurrentAction(31) ||
           myCommandActionController.isCurrentAction(9) ||
           myCommandActionController.isCurrentAction(33) ||
           myCommandActionController.isCurrentAction(34) ||
           myCommandActionController.isCurrentAction(37) ||
           myCommandActionController.isCurrentAction(22) ||
           myCommandActionController.isCurrentAction(23) ||
           myCommandActionController.isCurrentAction(20) ||
           myCommandActionController.isCurrentAction(21) ||
           myCommandActionController.isCurrentAction(18, 5) ||
           myCommandActionController.isCurrentAction(16, 3) ||
           myCommandActionController.isCurrentAction(16, 4) ||
           myCommandActionController.isCurrentAction(16, 5) ||
           myCommandActionController.isCurrentAction(36)) {
            this.movementController.IsApplyGravity = false;
            this.movementController.IsUpdateRotation = false;
            //壁に引っ付くやつを止める
            this.movementController.IsVerticalToGround = false;
            this.movementController.IsVerticalToWall = false;
            //足IKを止める
            MyHumanoid.IsSlopeAdjust = false;
        } else {
            this.movementController.IsApplyGravity = true;
            this.movementController.IsUpdateRotation = true;
            // FourLeg and FourLegRev choose between wall and ground alignment; TwoLeg clears any
            // leftover alignment.
            if (MyThink.currentLegState == Em3600Think.LegState.FourLeg       //四足か 
                || MyThink.currentLegState == Em3600Think.LegState.FourLegRev //リバース状態か
            ) {
                //地形によって壁に張り付くか判定する
                isVarticalToFlagEnable();

                MyHumanoid.IsSlopeAdjust = false;
            } else {
                //二足なのに四足用フラグが有効な時は矯正する
                if (movementController.IsVerticalToGround || movementController.IsVerticalToWall) {
                    // The root axis is reset to world up before the flags are cleared so the body
                    // stands upright again.
                    movementController.setRootAxisY(via.vec3.AxisY);
                    this.movementController.IsVerticalToGround = false;
                    this.movementController.IsVerticalToWall = false;
                }
                //足IKを有効にする
                MyHumanoid.IsSlopeAdjust = true;
            }
        }
    }

    //壁に張り付くかどうかを判定する関数
    private void isVarticalToFlagEnable() {
        //デフォルトで無効にする
        Boolean flag = false;
        //壁モードなら
        if (MyThink.currentMode == Em3600Think.Mode.Wall) {
            // Only Wall mode can attach: e.g. a body tilted 90° gives dot 0, |0| < 0.45, so wall
            // alignment; otherwise ground alignment is used.
            Single currentUpVecDotVal = MathEx.clampedDot(base.GameObject.Transform.AxisY, via.vec3.AxisY);

            //角度チェック
            if (via.math.abs(currentUpVecDotVal) < WallCheckRate) {

                flag = true;
            }
        }

        if (flag) {
            this.movementController.IsVerticalToWall = true;
            this.movementController.IsSubAdjustRotateX = true;
            this.movementController.IsVerticalToGround = false;
        } else {
            this.movementController.IsVerticalToWall = false;
            this.movementController.IsSubAdjustRotateX = false;
            this.movementController.IsVerticalToGround = true;
        }
    }

    private void updateStunRate() {
        // Takes StunRateUp from the highest-weight Em3600 track on each layer; if the callback
        // runs several times, the last track with IsSet decides. A set flag uses the directive's
        // StunUpRate, otherwise stunRate is 1.0.
        Boolean foundStunUp = false;

        //現在使用しているMasterTrackの中から再生中のWeight値が一番のMasterTrackを探す

        mySequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em3600Track>(
            MySequenceTrack,
            obj => {
                if (obj.IsSet) {
                    foundStunUp = obj.StunRateUp;
                }
            });

        if (foundStunUp) {
            Em3600Directive directive = MyThink.currentDirective;
            this.stunRate = directive.MyCommonParam.StunUpRate;
        } else {
            this.stunRate = 1.0F;
        }
    }

    private void updateHandIKMode() {
        //2足の時
        if (MyThink.currentLegState == Em3600Think.LegState.TwoLeg) {
            //攻撃してなかったら
            if (!MyStatus.IsAttack && !MyStatus.IsGrappleAttack) {
                if (!MyHumanoid.IsHandAdjust) {
                    MyHumanoid.IsHandAdjust = true;
                }

                if (MyHumanoid.HandAdjustMode != Humanoid.HandAdjustModeType.AdjustFromRoot) {
                    MyHumanoid.HandAdjustMode = Humanoid.HandAdjustModeType.AdjustFromRoot;
                }
            } else {
                MyHumanoid.IsHandAdjust = false;
            }
        } else if (MyThink.currentLegState == Em3600Think.LegState.FourLeg) {//四足の時
            if ((!MyStatus.IsAttack || MyStatus.IsWallAttack) && !MyStatus.IsGrappleAttack) {
                if (!MyHumanoid.IsHandAdjust) {
                    MyHumanoid.IsHandAdjust = true;
                }

                if (MyHumanoid.HandAdjustMode != Humanoid.HandAdjustModeType.AdjustFromElbow) {
                    MyHumanoid.HandAdjustMode = Humanoid.HandAdjustModeType.AdjustFromElbow;
                }

            } else {
                MyHumanoid.IsHandAdjust = false;
            }
        } else {
            if (MyHumanoid.IsHandAdjust) {
                MyHumanoid.IsHandAdjust = false;
            }
        }
    }

    /// <summary>
    /// 生きてる発生地点リストを更新する
    /// </summary>
    private void updateAliveGeneratePointList() {
        if (AliveGeneratePointList.Count <= 0) {
            //誰も生きてないなら
            return;
        }

        // A point is dropped only when its spawn is no longer alive and it is not waiting to spawn
        // again.
        AliveGeneratePointList.RemoveAll(point => !point.spawnInfo.IsAlive && !point.motherGeneratePoint.isSpawnWait);
    }
}

}
