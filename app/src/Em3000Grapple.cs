using System.Collections.Generic;
using System;
using via;
using via.attribute;
using via.motion;
using via.havok;
using app.Em3000;
using app.Em3000.Action;
using app.Em3000.IK;
using app.Em8000;
using app.Em8000.Motion;
using app.Em8010;
using app.AI;
using app.Collision;
using app.sku;

namespace app
{
/// <summary>
/// エネミー(3000)用組み技Behavior
/// </summary>
[MenuCategoryAttribute("Behavior/Enemy/Em3000/")]
public class Em3000Grapple : EnemyGrappleBase
{
    //ここから↓はインナークラス情報########################################

    /// <summary>
    /// レイヤーID
    /// </summary>
    public new enum Layer
    {
        /// <summary>
        /// 基準レイヤー
        /// </summary>
        Base = 0,

        /// <summary>
        /// レジストレイヤー
        /// </summary>
        Resist,

        /// <summary>
        /// ガードレイヤー
        /// </summary>
        Guard

    }

    /// <summary>
    /// ハッシュ情報
    /// </summary>
    public new class Hash
        : GrappleBase.Hash
    {
        /// <summary>
        /// モーション用ハッシュ情報
        /// </summary>
        public new class Tag
            : GrappleBase.Hash.Tag
        {
            /// <summary>
            /// ハッシュ
            /// </summary>
            public static readonly uint Push = MotionDelegate.makeHash("Push");

            /// <summary>
            /// 追尾ハッシュ
            /// </summary>
            public static readonly uint Turn = MotionDelegate.makeHash("Turn");

            /// <summary>
            /// 頭突きハッシュ
            /// </summary>
            public static readonly uint HeadButt = MotionDelegate.makeHash("HeadButt");

            /// <summary>
            /// 頭突き落とすハッシュ
            /// </summary>
            public static readonly uint HeadButtDown = MotionDelegate.makeHash("HeadButtDown");

            /// <summary>
            /// 膝蹴りハッシュ
            /// </summary>
            public static readonly uint Knee = MotionDelegate.makeHash("Knee");

            /// <summary>
            /// 膝蹴り落とすハッシュ
            /// </summary>
            public static readonly uint KneeDown = MotionDelegate.makeHash("KneeDown");

            /// <summary>
            /// マウント開始ハッシュ
            /// </summary>
            public static readonly uint MountStart = MotionDelegate.makeHash("MountStart");

            /// <summary>
            /// マウント抵抗ハッシュ
            /// </summary>
            public static readonly uint MountResist = MotionDelegate.makeHash("MountResist");

            /// <summary>
            /// マウント終了ハッシュ
            /// </summary>
            public static readonly uint MountEnd = MotionDelegate.makeHash("MountEnd");

            /// <summary>
            /// マウント逃走ハッシュ
            /// </summary>
            public static readonly uint MountEscape = MotionDelegate.makeHash("MountEscape");

            /// <summary>
            /// 首締めハッシュ
            /// </summary>
            public static readonly uint NeckSlash = MotionDelegate.makeHash("NeckSlash");

            /// <summary>
            /// 首締め無ハッシュ
            /// </summary>
            public static readonly uint NoNeckSlash = MotionDelegate.makeHash("NoNeckSlash");

            /// <summary>
            /// 足切りハッシュ
            /// </summary>
            public static readonly uint CutLeg = MotionDelegate.makeHash("CutLeg");

            /// <summary>
            /// 足切り治療ハッシュ
            /// </summary>
            public static readonly uint CutLegRemedy = MotionDelegate.makeHash("CutLegRemedy");

            /// <summary>
            /// 足切り治療ループハッシュ
            /// </summary>
            public static readonly uint CutLegLoop = MotionDelegate.makeHash("CutLegLoop");

            /// <summary>
            /// 足切り治療終了ハッシュ
            /// </summary>
            public static readonly uint CutLegRemedyEnd = MotionDelegate.makeHash("CutLegRemedyEnd");

            /// <summary>
            /// 足切り治療ループハッシュ
            /// </summary>
            public static readonly uint CutLegRecoveryLoop = MotionDelegate.makeHash("CutLegRecoveryLoop");

            /// <summary>
            /// 足切り終了ハッシュ
            /// </summary>
            public static readonly uint CutLegEnd = MotionDelegate.makeHash("CutLegEnd");

            /// <summary>
            /// クライマックスハッシュ
            /// </summary>
            public static readonly uint Climax = MotionDelegate.makeHash("Climax");

            /// <summary>
            /// シャベル持ち上げ開始ハッシュ
            /// </summary>
            public static readonly uint ShovelLiftStart = MotionDelegate.makeHash("ShovelLiftStart");

            /// <summary>
            /// シャベル持ち上げ抵抗ハッシュ
            /// </summary>
            public static readonly uint ShovelLiftResist = MotionDelegate.makeHash("ShovelLiftResist");

            /// <summary>
            /// シャベル持ち上げ終了ハッシュ
            /// </summary>
            public static readonly uint ShovelLiftEnd = MotionDelegate.makeHash("ShovelLiftEnd");

            /// <summary>
            /// シャベル持ち上げ逃走ハッシュ
            /// </summary>
            public static readonly uint ShovelLiftEscape = MotionDelegate.makeHash("ShovelLiftEscape");

            /// <summary>
            /// シャベル持ち上げ降下ハッシュ
            /// </summary>
            public static readonly uint ShovelLiftDown = MotionDelegate.makeHash("ShovelLiftDown");

            /// <summary>
            /// フィニッシュ投げハッシュ
            /// </summary>
            public static readonly uint FinishMove = MotionDelegate.makeHash("FinishMove");

            /// <summary>
            /// フィニッシュ投げの首掴んでる時間ハッシュ
            /// </summary>
            public static readonly uint FinishNeck = MotionDelegate.makeHash("FinishNeck");

            /// <summary>
            /// 右投げハッシュ
            /// </summary>
            public static readonly uint ThrowR = MotionDelegate.makeHash("ThrowR");

            /// <summary>
            /// 左投げハッシュ
            /// </summary>
            public static readonly uint ThrowL = MotionDelegate.makeHash("ThrowL");

            /// <summary>
            /// 退場ハッシュ
            /// </summary>
            public static readonly uint GetOut = MotionDelegate.makeHash("GetOut");

            /// <summary>
            /// カッティングハッシュ
            /// </summary>
            public static readonly uint Cutting = MotionDelegate.makeHash("Cutting");

            /// <summary>
            /// 後カッティングハッシュ
            /// </summary>
            public static readonly uint CuttingBack = MotionDelegate.makeHash("CuttingBack");

            /// <summary>
            /// ショットガンガードハッシュ
            /// </summary>
            public static readonly uint ShotGunGuard = MotionDelegate.makeHash("ShotGunGuard");
            
            /// <summary>
            /// ノコギリ対決開始ハッシュ
            /// </summary>
            public static readonly uint BattleOfSawStart = MotionDelegate.makeHash("BattleOfSawStart");

            /// <summary>
            /// ノコギリ対決ループハッシュ
            /// </summary>
            public static readonly uint BattleOfSawLoop = MotionDelegate.makeHash("BattleOfSawLoop");

            /// <summary>
            /// ノコギリ対決終了ハッシュ
            /// </summary>
            public static readonly uint BattleOfSawEnd = MotionDelegate.makeHash("BattleOfSawEnd");

            /// <summary>
            /// 足切りハッシュ
            /// </summary>
            public static readonly uint Em8000LegCut = MotionDelegate.makeHash("Em8000LegCut");

            /// <summary>
            /// 頭部斬撃ハッシュ
            /// </summary>
            public static readonly uint Em8000CuttingHead = MotionDelegate.makeHash("Em8000CuttingHead");

            /// <summary>
            /// 最終斬撃ハッシュ
            /// </summary>
            public static readonly uint Em8000CuttingFinal = MotionDelegate.makeHash("Em8000CuttingFinal");
        }

        /// <summary>
        /// Jackパラメーター用ハッシュ情報
        /// </summary>
        public new class Fsm
            : GrappleBase.Hash.Fsm
        {
            /// <summary>
            /// 抵抗
            /// </summary>
            public static readonly uint bResist = MotionDelegate.makeHash("bResist");

            /// <summary>
            /// ナイフ抵抗
            /// </summary>
            public static readonly uint bResistKnife = MotionDelegate.makeHash("bResistKnife");

            /// <summary>
            /// 拳銃抵抗
            /// </summary>
            public static readonly uint bResistHG = MotionDelegate.makeHash("bResistHG");

            /// <summary>
            /// ガード
            /// </summary>
            public static readonly uint bGuard = MotionDelegate.makeHash("bGuard");

            /// <summary>
            /// 死亡
            /// </summary>
            public static readonly uint bDeath = MotionDelegate.makeHash("bDeath");

            /// <summary>
            /// 終了
            /// </summary>
            public static readonly uint bEnd = MotionDelegate.makeHash("bEnd");

            /// <summary>
            /// 開始
            /// </summary>
            public static readonly uint bStart = MotionDelegate.makeHash("bStart");

        }
    }

    /// <summary>
    /// ステート
    /// </summary>
    private enum FsmState
    {
        /// <summary>
        /// Start, Loop and End are the values that DictTagState_Em8000BattleOfSaw maps the three
        /// BattleOfSaw tag hashes to. INVALID is the value processBattleOfSaw switches on when
        /// arg.TagHash is not in that table; no case matches it, so such a tag skips the
        /// weapon-motion change and the loop-timer check.
        /// </summary>
        Start = 0,
        Loop,
        End,
        INVALID
    }

    /// <summary>
    /// BattleOfSawのタグとStateの対応表
    /// </summary>
    private static readonly Dictionary<uint, FsmState> DictTagState_Em8000BattleOfSaw
        = new Dictionary<uint, FsmState>()
    {
        {Hash.Tag.BattleOfSawStart, FsmState.Start},
        {Hash.Tag.BattleOfSawLoop,  FsmState.Loop},
        {Hash.Tag.BattleOfSawEnd,   FsmState.End},
    };

    //ここまで↑はインナークラス情報########################################

    /// <summary>
    /// アクションコントローラー
    /// </summary>
    private Em3000ActionController MyAction;

    /// <summary>
    /// 思考
    /// </summary>
    private Em3000Think MyThink;

    /// <summary>
    /// 装備管理
    /// </summary>
    private EquipManager MyEquipManager;

    /// <summary>
    /// 武器
    /// </summary>
    private Weapon MyWeapon;

    /// <summary>
    /// 武器のモーション
    /// </summary>
    private Motion MyWeaponMotion;

    /// <summary>
    /// 自身のモーション
    /// </summary>
    private Motion MyMotion;

    /// <summary>
    /// タイムラインキッカー
    /// </summary>
    private TimeLineKicker MyTimeLineKicker;

    /// <summary>
    /// プレイヤーのステータス
    /// </summary>
    private IPlayerStatus MyPlayerStatus;

    /// <summary>
    /// プレイヤーのオブジェクト
    /// </summary>
    private GameObject MyPlayerObject;

    /// <summary>
    /// プレイヤーのオーダー
    /// </summary>
    private IPlayerOrder MyPlayerOrder;

    /// <summary>
    /// 車
    /// </summary>
    private CarInGarage MyCarInGarage;

    /// <summary>
    /// 投げ攻撃
    /// </summary>
    private GameObject ThrowAttack;

    /// <summary>
    /// 終了時に非アクティブにするか
    /// </summary>
    private bool IsUnSetActive;

    /// <summary>
    /// コアを開いたか
    /// </summary>
    private bool Em8000CuttingFinal_IsOpenCore;

    /// <summary>
    /// DeadSplashを呼んだか
    /// </summary>
    private bool Em8000CuttingFinal_IsDeadSplash;


    //ここから↓は固有処理########################################
    
    /// <summary>
    /// 各モーションタグハンドリング追加
    /// </summary>
    protected override void doAwake()
    {
        // The base setup runs first, then this class adds its own tag handlers and caches the
        // components those handlers read.
        base.doAwake();

        // Each addProcess call passes a method that fills in a handler parameter. The locals
        // declared in that method (flags, cached objects, frame thresholds) are captured by its
        // lambdas, so their values carry over from one callback invocation to the next for as long
        // as the delegates are kept.
        addProcess(processTurn);
        addProcess(processHeadButt);
        addProcess(processHeadButtDown);
        addProcess(processKnee);
        addProcess(processKneeDown);
        // The mount flow has four handlers: start, resist, escape and end. Only the resist handler
        // listens to MyAction.OnGrapplePullAheadHandler, which feeds the bResist FSM bool.
        addProcess(processMountStart);
        addProcess(processMountResist);
        addProcess(processMountEscape);
        addProcess(processMountEnd);
        addProcess(processNeckSlash);
        addProcess(processNoNeckSlash);
        // The leg-cut flow covers the cut itself, picking up and putting down the remedy prop, the
        // wait loop, the recovery loop and the end tag, which re-enables the mansion AI.
        addProcess(processCutLeg);
        addProcess(processCutLegRemedy);
        addProcess(processCutLegLoop);
        addProcess(processCutLegRemedyEnd);
        addProcess(processCutLegRecoveryLoop);
        addProcess(processCutLegEnd);
        addProcess(processClimax);

        // The shovel-lift handlers follow the mount pattern: Start spawns the throw attack, Resist
        // listens for pull-ahead and can set bDeath, and Escape and Down end the grapple when the
        // sequence ends.
        addProcess(processShovelLiftStart);
        addProcess(processShovelLiftResist);
        addProcess(processShovelLiftEscape);
        addProcess(processShovelLiftEnd);
        addProcess(processShovelLiftDown);

        // Three handlers that end the grapple on a sequence-end flag, and GetOut, which hides this
        // object and marks it to be deactivated in endLastProcess.
        addProcess(processFinishNeck);
        addProcess(processThrowR);
        addProcess(processThrowL);
        addProcess(processGetOut);

        // Front and back cutting differ only in the weapon motion tag they choose and in how they
        // reach the player's order.
        addProcess(processCutting);
        addProcess(processCuttingBack);

        addProcess(processShotGunGuard);

        // A single handler covers all three BattleOfSaw tags and tells them apart through
        // arg.TagHash.
        addProcess(processBattleOfSaw);

        // These three handlers drive the weapon and an Em8010Core from Em8000Track flags read
        // through MyAction.mySequenceController.
        addProcess(processEm8000LegCut);
        addProcess(processEm8000CuttingHead);
        addProcess(processEm8000CuttingFinal);

        // MyAction and MyThink come from this same GameObject, and the handlers dereference them
        // without null checks, so both components have to be present.
        MyAction = GameObject.getComponent<Em3000ActionController>();
        MyThink = GameObject.getComponent<Em3000Think>();
        MyEquipManager = GameObject.getComponent<EquipManager>();
        // The right-hand weapon may still be null at this point. For that reason, the weapon-side
        // Enter callbacks retry the lookup from MyEquipManager or MyAction.EquipWeapon when
        // MyWeapon is null.
        MyWeapon = MyEquipManager.equipWeaponRight;

        // Without a weapon, MyWeaponMotion stays null until one of those Enter callbacks fills it
        // in.
        if (null != MyWeapon)
        {
            MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
        }

        // MyMotion is the body motion whose layer-0 frame the weapon motion is kept in step with.
        MyMotion = GameObject.getComponent<Motion>();
        // The kicker is searched for in child objects rather than on this GameObject. The blur
        // checks in the handlers call requestKick on it.
        MyTimeLineKicker = Util.getComponentInChildren<TimeLineKicker>(GameObject);
    }

    /// <summary>
    /// 追加更新処理
    /// </summary>
    protected override void updateProcess()
    {
        // Base updates run first, so the release check below sees this frame's grapple state.
        base.updateProcess();

        // 解放要求
        if (isGrapple &&
            TargetGrapple.isGrappleMotion &&
            grappleParam.isEnemyMotionWait &&
            grappleParam.name == app.Em3000.Action.Grapple.Type.CommonFinishMove.ToString())
        {
            // This is reached only while a CommonFinishMove grapple is active, the target is in
            // grapple motion and grappleParam waits on the enemy motion. The target's
            // MotionManager is looked up fresh on each of these updates.
            MotionManager playerMotionManager = TargetObj.getComponent<MotionManager>();
            if (playerMotionManager != null)
            {
                // Once the target's motion has ended, a new grapple request is sent for the same
                // target.
                if (playerMotionManager.isMotionEnd())
                {
                    // The parameter name comes from MyAction.GrappleType, so the follow-up grapple
                    // is the one the action controller currently holds rather than
                    // CommonFinishMove again.
                    EnemyGrappleBase.RequestParam param = new EnemyGrappleBase.RequestParam()
                    {
                        targetObj = TargetObj,
                        paramName = MyAction.GrappleType
                    };
                    requestGrapple(param);
                }
            }
        }
    }

    /// <summary>
    /// 開始配置時、初期化
    /// </summary>
    protected override void startProcess()
    {
        // startProcess caches the grapple target's status, object and order for the handlers; for
        // example, HeadButt reads MyPlayerStatus.IsDead and CutLeg reads MyPlayerObject.
        base.startProcess();
        MyPlayerStatus = Util.getCharacterStatus<IPlayerStatus>(TargetObj);
        MyPlayerObject = TargetObj;
        MyPlayerOrder = Util.getCharacterOrder<IPlayerOrder>(TargetObj);
        // Cleared on every start, so a GetOut from an earlier grapple cannot deactivate this
        // object when the current grapple ends.
        IsUnSetActive = false;

        // The resist state in the action controller is reset before any resist tag is entered.
        MyAction.resetGrappleResist();
    }

    /// <summary>
    /// 終了配置時
    /// </summary>
    protected override void endProcess()
    {
        // After the base end, the grapple clears isAutoConst and the position lerp, and destroys
        // any throw-attack object still alive in case a tag's Exit did not run.
        base.endProcess();
        isAutoConst = false;
        PosLerp.clear();
        ThrowAttackEnd();

    }


    /// <summary>
    /// 終了配置時
    /// </summary>
    protected override void endLastProcess()
    {
        // endLastProcess deactivates the GameObject only when GetOut set IsUnSetActive after
        // hiding it; other grapples leave it active.
        base.endLastProcess();

        if (IsUnSetActive)
        {
            Util.setActive(GameObject, false);
        }
    }

    /// <summary>
    /// ヒット情報追加
    /// </summary>
    public void addStrikeInfo(HitController.StrikeInfo info)
    {

    }

    /// <summary>
    /// Grappleコンポーネントの親のTypeを返す処理
    /// 派生先のクラスでoverrideして、派生先の分のTypeを返す処理を組む
    /// </summary>
    /// <returns>プレイヤーのタイプ</returns>
    protected override System.Type getTargetBhvType()
    {
        // Tells the base class which behavior type on the target pairs with this one:
        // PlayerGrappleEm3000.
        return typeof(PlayerGrappleEm3000);
    }

    /// <summary>
    /// Turnの処理
    /// </summary>
    public void processTurn(MotionDelegate.AddTagHandlerParam param)
    {
        // Turn lets the Em3000Track camera flag decide whether the player's camera can be
        // operated, and ends the grapple when the common track reports sequence end.
        param.Hashes.Add(Hash.Tag.Turn);

        PlayerOrder _PLOrder = null;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            // PlayerOrder is fetched on each Enter because the grapple target can differ between
            // grapples.
            _PLOrder = MyPlayerObject.getComponent<PlayerOrder>();
        };

        param.Run = (arg) =>
        {
            // The camera is operable on frames where isSeqCamera returns true; with no sequence
            // controller it returns false, which turns camera control off.
            if (_PLOrder != null) { _PLOrder.switchCameraOperatable(isSeqCamera(arg.LayerIndex)); }

            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
            return;
        };

        param.Exit = (arg) =>
        {
            // Exit gives the camera back to the player, so it does not stay locked when the tag is
            // left before the track flag clears.
            if (_PLOrder != null) { _PLOrder.switchCameraOperatable(true); }
        };
    }

    /// <summary>
    /// HeadButtの処理
    /// </summary>
    public void processHeadButt(MotionDelegate.AddTagHandlerParam param)
    {
        // HeadButt spawns a throw attack and kicks the timeline once on blur. It then either sets
        // bDeath when the player is dead or ends the grapple at sequence end.
        param.Hashes.Add(Hash.Tag.HeadButt);

        var _IsSeqBlurEnd = false;
        var _IsDeath = false;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            ThrowAttackStart();
            // _IsDeath is the value later written to bDeath. It becomes true on Enter, so the Run
            // branch always writes true once the player dies.
            _IsDeath = true;
        };

        param.Run = (arg) =>
        {
            // _IsSeqBlurEnd makes the kick go out on the first frame the blur flag is seen, not on
            // every frame the track keeps reporting it.
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }

            // Player death takes priority over sequence end. While IsDead is true, endForceGrapple
            // is not called from this handler, and the FSM's bDeath transition decides what
            // happens next.
            if (MyPlayerStatus.IsDead)
            {
                setBoolToJackFsmBoth(Hash.Fsm.bDeath, _IsDeath);
            }else if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };

        param.Exit = (arg) =>
        {
            // Destroys the object created by ThrowAttackStart in Enter, if one was created.
            ThrowAttackEnd();
        };
    }

    /// <summary>
    /// HeadButtDownの処理
    /// </summary>
    public void processHeadButtDown(MotionDelegate.AddTagHandlerParam param)
    {
        // HeadButtDown only ends the grapple when the common track's sequence-end flag turns on.
        param.Hashes.Add(Hash.Tag.HeadButtDown);

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// Kneeの処理
    /// </summary>
    public void processKnee(MotionDelegate.AddTagHandlerParam param)
    {
        // Knee follows the same steps as HeadButt: spawn a throw attack, kick once on blur, set
        // bDeath when the player dies, otherwise end on sequence end.
        param.Hashes.Add(Hash.Tag.Knee);

        var _IsSeqBlurEnd = false;
        var _IsDeath = false;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            ThrowAttackStart();
            _IsDeath = true;
        };

        param.Run = (arg) =>
        {
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }

            if (MyPlayerStatus.IsDead)
            {
                setBoolToJackFsmBoth(Hash.Fsm.bDeath, _IsDeath);
            }
            else if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };

        param.Exit = (arg) =>
        {
            ThrowAttackEnd();
        };
    }

    /// <summary>
    /// KneeDownの処理
    /// </summary>
    public void processKneeDown(MotionDelegate.AddTagHandlerParam param)
    {
        // KneeDown, like HeadButtDown, only waits for sequence end and then releases the grapple.
        param.Hashes.Add(Hash.Tag.KneeDown);

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// MountStartの処理
    /// </summary>
    public void processMountStart(MotionDelegate.AddTagHandlerParam param)
    {
        // MountStart leaves the throw attack alive for the whole tag and destroys it on Exit.
        // Ending the grapple is left to the later mount tags.
        param.Hashes.Add(Hash.Tag.MountStart);

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            ThrowAttackStart();
        };

        param.Exit = (arg) =>
        {
            ThrowAttackEnd();
        };
    }

    /// <summary>
    /// MountResistの処理
    /// </summary>
    public void processMountResist(MotionDelegate.AddTagHandlerParam param)
    {
        // MountResist starts with bDeath and bResist both false. The pull-ahead event sets
        // bResist, and the end of the motion on this layer sets bDeath.
        param.Hashes.Add(Hash.Tag.MountResist);

        var _IsSeqBlurEnd = false;

        param.Enter = (arg) =>
        {
            setBoolToJackFsmBoth(Hash.Fsm.bDeath, false);
            setBoolToJackFsmBoth(Hash.Fsm.bResist, false);

            // The subscription is added on Enter and removed on Exit, so onGrapplePullAhead fires
            // only while this tag is active. Leaving out the Exit removal would stack handlers on
            // later entries.
            MyAction.OnGrapplePullAheadHandler += onGrapplePullAhead;
        };

        param.Run = (arg) =>
        {
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }

            // When the player has not pulled ahead by the time the motion ends, bDeath is set;
            // when they have, bResist was set earlier by the event.
            if (MotionManager.isMotionEnd(arg.LayerIndex))
            {
                setBoolToJackFsmBoth(Hash.Fsm.bDeath, true);
            }
        };

        param.Exit = (arg) =>
        {
            MyAction.OnGrapplePullAheadHandler -= onGrapplePullAhead;
        };
    }

    /// <summary>
    /// MountEscapeの処理
    /// </summary>
    public void processMountEscape(MotionDelegate.AddTagHandlerParam param)
    {
        // MountEscape and MountEnd both release the grapple at sequence end and do nothing else.
        param.Hashes.Add(Hash.Tag.MountEscape);

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// MountEndの処理
    /// </summary>
    public void processMountEnd(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(Hash.Tag.MountEnd);

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// NeckSlashの処理
    /// </summary>
    public void processNeckSlash(MotionDelegate.AddTagHandlerParam param)
    {
        // NeckSlash and NoNeckSlash use the same steps: set isAutoConst, kick once on blur, end at
        // sequence end.
        param.Hashes.Add(Hash.Tag.NeckSlash);

        var _IsSeqBlurEnd = false;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
        };

        param.Run = (arg) =>
        {
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }

            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// NoNeckSlashの処理
    /// </summary>
    public void processNoNeckSlash(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(Hash.Tag.NoNeckSlash);

        var _IsSeqBlurEnd = false;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
        };

        param.Run = (arg) =>
        {
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }

            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// CutLegの処理
    /// </summary>
    public void processCutLeg(MotionDelegate.AddTagHandlerParam param)
    {
        // CutLeg warps this enemy to a prop position and, at a fixed motion frame, asks the
        // player's order for the severed leg object and places it. A later Run then moves the
        // leg's MotionFsm to a named state.
        param.Hashes.Add(Hash.Tag.CutLeg);

        GameObject _CutLegPos = null;
        GameObject _PLLegObj = null;
        PlayerOrder _PLOrder = null;
        // Motion frame threshold at which the leg is requested, compared with
        // MotionManager.getMotionFrame().
        float _CutLegFrame = 451f;
        bool _IsCutEnd = false;
        bool _IsMoveEnd = false;
        // World position and Euler angles in degrees that the leg object is given when it is
        // created. The angles pass through MathEx.deg2rad before
        // quaternion.makeRotationRollPitchYaw.
        vec3 _CutLegDefaultPos = new vec3(11.566f, 0.1601f, 8.182f);
        vec3 _CutLegDefaultRot = new vec3(-63.882f, 29.239f, 50.346f);

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            _PLOrder = MyPlayerObject.getComponent<PlayerOrder>();
            // Looks up the prop by group and name. When it is missing, the warp is skipped, and
            // the leg is later passed to connectParent with a null object.
            _CutLegPos = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "CutLegEventAction_Pos"));
            if (_CutLegPos != null)
            {
                MovementController.warp(_CutLegPos.Transform.Position, _CutLegPos.Transform.Rotation);
            }
            // Raises a global FSM bool through GameManager so that state outside this behavior can
            // react to the cut starting.
            GameManager.setFsmGlobalBoolValue("c03_1_JackCutLegStart", true);
            // Both step flags are cleared on each entry, so every CutLeg entry runs the request
            // and the state change again.
            _IsCutEnd = false;
            _IsMoveEnd = false;
        };

        param.Run = (arg) =>
        {
            if (_PLOrder != null)
            {
                // This block sits before the cut block, so the state change can happen no earlier
                // than the Run after the one in which the leg was requested. For example, if the
                // frame reaches 451 on Run N, the leg is placed on N and its MotionFsm is set on
                // N+1.
                if (!_IsMoveEnd)
                {
                    // Setting the MotionFsm state requires both the SKU flag
                    // SkuSettings.R6004_Player_LegCut and a non-null leg, the same condition that
                    // placed the leg.
                    if (_IsCutEnd && SkuSettings.R6004_Player_LegCut && _PLLegObj != null)
                    {
                        MotionFsm _MotionFsm = _PLLegObj.getComponent<MotionFsm>();
                        if (_MotionFsm != null) { _MotionFsm.setCurrentState("Em3000CutLeg"); }
                        _IsMoveEnd = true;
                    }
                }

                // This runs once, on the first Run with a frame of 451 or more. _IsCutEnd is set
                // even when requestCutLeg returns null, so the request is never repeated within
                // the entry.
                if (!_IsCutEnd && MotionManager.getMotionFrame() >= _CutLegFrame)
                {
                    _PLLegObj = _PLOrder.requestCutLeg();
                    if (SkuSettings.R6004_Player_LegCut && _PLLegObj != null)
                    {
                        _PLLegObj.Transform.Position = _CutLegDefaultPos;
                        _PLLegObj.Transform.Rotation = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(_CutLegDefaultRot));
                        // The leg is detached from whatever it was attached to before
                        // Util.connectParent receives it together with _CutLegPos, with false as
                        // the third argument.
                        Util.disconnectParent(_PLLegObj);
                        Util.connectParent(_CutLegPos, _PLLegObj, false);
                    }
                    _IsCutEnd = true;
                }
            }
        };
    }

    /// <summary>
    /// 治療薬Eの処理
    /// </summary>
    public void processCutLegRemedy(MotionDelegate.AddTagHandlerParam param)
    {
        // CutLegRemedy moves a named prop into this enemy's left hand at one motion frame and puts
        // it back in the world at a later frame.
        param.Hashes.Add(Hash.Tag.CutLegRemedy);

        GameObject remedy = null;
        // Both thresholds are compared against MotionManager.getMotionFrame(). Because both checks
        // run in the same Run, a first Run at frame 700 would attach and then at once detach the
        // remedy in that one call.
        float _GetRemedyFrame = 575f;
        float _PutRemedyFrame = 680f;
        bool _IsGetEnd = false;
        bool _IsPutEnd = false;
        // The hand-local offset and Euler angles in degrees used while the prop is held, and the
        // world position where it is left afterwards.
        vec3 _RemedyGetPos = new vec3(0.27f, -0.17f, -0.1f);
        vec3 _RemedyGetRot = new vec3(17.57f, 22.17f, 53.46f);
        vec3 _RemedyPutPos = new vec3(15.78f, 0, 8.1042f);

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            // The prop is looked up on each Enter. If it is null, Run skips both steps.
            remedy = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm1853_CutLegRemedy"));
        };

        param.Run = (arg) =>
        {
            if (remedy != null)
            {
                if (!_IsGetEnd && MotionManager.getMotionFrame() >= _GetRemedyFrame)
                {
                    Util.connectParent(GameObject, remedy, false);
                    // The ParentJoint is set after connectParent, so the local position and
                    // rotation below are applied relative to the "L_Hand" joint.
                    remedy.Transform.ParentJoint = "L_Hand";
                    remedy.Transform.LocalPosition = _RemedyGetPos;
                    remedy.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(_RemedyGetRot));
                    // Update and draw are switched on when the prop is picked up.
                    remedy.UpdateSelf = true;
                    remedy.DrawSelf = true;
                    _IsGetEnd = true;
                }

                if (!_IsPutEnd && MotionManager.getMotionFrame() >= _PutRemedyFrame)
                {
                    // The joint binding is cleared and the world position and identity rotation
                    // are set before the parent is disconnected.
                    remedy.Transform.ParentJoint = "";
                    remedy.Transform.Position = _RemedyPutPos;
                    remedy.Transform.Rotation = Quaternion.Identity;
                    Util.disconnectParent(remedy);
                    _IsPutEnd = true;
                }
            }
        };
    }

    /// <summary>
    /// 足切りループの処理
    /// </summary>
    public void processCutLegLoop(MotionDelegate.AddTagHandlerParam param)
    {
        // CutLegLoop waits for the player to hold a RemedyL item, setting bEnd when they do, and
        // keeps showing a message on a repeating delay.
        param.Hashes.Add(Hash.Tag.CutLegLoop);

        // Delay passed to MessageDelayTimer.set each time the timer is re-armed, in the timer's
        // own units.
        var _MessageDelay = 13f;

        param.Enter = (arg) =>
        {
            setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);

            // The message handle and timer flag live on MyAction. Clearing them on Enter makes the
            // first Run arm the timer afresh instead of reusing a handle from an earlier entry.
            MyAction.MessageHandle = null;
            MyAction.IsMessageDelayTimerSetEnd = false;
        };

        param.Run = (arg) =>
        {
            Inventory playerInventory = MyPlayerObject.getComponent<Inventory>();
            if (playerInventory != null)
            {
                // getTotalStackNum is called with false as its second argument. Any count above
                // zero sets bEnd; a count of zero leaves bEnd as it is.
                int remedyCount = playerInventory.getTotalStackNum(ItemID.RemedyL.ToString(), false);
                if (remedyCount > 0)
                {
                    setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
                }
            }

            // The timer is armed once per cycle: here with the delay of 13, then again after
            // setMessageCutLegLoop draws a message and returns true, which clears the flag so the
            // next Run re-arms it.
            if (!MyAction.IsMessageDelayTimerSetEnd)
            {
                MessageDelayTimer.set(_MessageDelay, false);
                MyAction.IsMessageDelayTimerSetEnd = true;
            }
            if (setMessageCutLegLoop()) { MyAction.IsMessageDelayTimerSetEnd = false; };
        };
    }

    /// <summary>
    /// 治療の終盤の処理
    /// </summary>
    public void processCutLegRemedyEnd(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(Hash.Tag.CutLegRemedyEnd);
        param.Enter = (arg) =>
        {

        };
    }

    /// <summary>
    /// 足切り後のループの処理
    /// </summary>
    public void processCutLegRecoveryLoop(MotionDelegate.AddTagHandlerParam param)
    {
        // CutLegRecoveryLoop clears bEnd on Enter and sets it once the player's status no longer
        // reports isLegCut.
        param.Hashes.Add(Hash.Tag.CutLegRecoveryLoop);
        
        param.Enter = (arg) =>
        {
            setBoolToJackFsmBoth(Hash.Fsm.bEnd, false);
        };

        param.Run = (arg) =>
        {
            // The null check covers a Run with no cached status, in which case bEnd stays false.
            if(MyPlayerStatus != null && !MyPlayerStatus.isLegCut)
            {
                setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
            }
        };
    }

    /// <summary>
    /// 足切りの終了の処理
    /// </summary>
    public void processCutLegEnd(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(Hash.Tag.CutLegEnd);

        param.Enter = (arg) =>
        {
            // Turns the mansion AI back on for EnemyID.Em3000 and raises the cut-leg end bool
            // through GameManager. The MansionAI singleton is used without a null check.
            MansionAI mansionAI = SingletonBehavior<MansionAI>.Instance;
            mansionAI.setEnableMansionAI(EnemyID.Em3000, true);
            GameManager.setFsmGlobalBoolValue("c03_1_JackCutLegEnd", true);
        };

        param.Run = (arg) =>
        {
            // MyAction.IsCutLeg is cleared only when the motion on this layer reaches its end.
            if (MotionManager.isMotionEnd(arg.LayerIndex))
            {
                MyAction.IsCutLeg = false;
            }
        };
    }

    /// <summary>
    /// Climaxの処理
    /// </summary>
    public void processClimax(MotionDelegate.AddTagHandlerParam param)
    {
        // Climax triggers two explosion requests on the car at fixed motion frames. At the end of
        // the motion it removes the throw attack, turns off the down collision and reports the
        // battle as ended; Exit turns off ragdoll physics.
        param.Hashes.Add(Hash.Tag.Climax);

        var _IsExplosion1End = false;
        var _IsExplosion2End = false;
        Ragdoll _Ragdoll = null;
        MovementController _PLMovementController = null;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            // Both explosion flags are reset on Enter, so a new Climax entry can fire both
            // explosions again.
            _IsExplosion1End = false;
            _IsExplosion2End = false;
            // The car comes from MyAction.CarObj. When that is null, MyCarInGarage keeps its
            // previous value, which Exit sets to null.
            if (MyAction.CarObj != null)
            {
                MyCarInGarage = MyAction.CarObj.getComponent<CarInGarage>();
            }
            _Ragdoll = GameObject.getComponent<Ragdoll>();
            _PLMovementController = MyPlayerObject.getComponent<MovementController>();
            ThrowAttackStart();
            
        };

        param.Run = (arg) =>
        {
            if(MyCarInGarage != null)
            {
                // Each explosion fires once, on the first Run whose motion frame reaches its
                // threshold: 390 for requestExplosion and 565 for requestSecondExplosion. A first
                // Run at frame 600 fires both in the same call, in that order.
                if(!_IsExplosion1End && MotionManager.getMotionFrame() >= 390f)
                {
                    MyCarInGarage.requestExplosion();
                    _IsExplosion1End = true;
                }
                if (!_IsExplosion2End && MotionManager.getMotionFrame() >= 565f)
                {
                    MyCarInGarage.requestSecondExplosion();
                    _IsExplosion2End = true;
                }
            }

            // The steps in this branch are not guarded by a flag, so they run on every Run for
            // which isMotionEnd returns true.
            if (MotionManager.isMotionEnd(arg.LayerIndex))
            {
                ThrowAttackEnd();
                MyAction.setDownCollision(false);
                MyAction.sendBattleEnded();

            }
        };

        param.Exit = (arg) =>
        {
            // Exit drops the car reference and turns off ragdoll physics if a Ragdoll was found on
            // Enter.
            MyCarInGarage = null;
            if (_Ragdoll != null)
            {
                _Ragdoll.PhysicsActive = false;
            }
            _Ragdoll = null;
        };
    }

    /// <summary>
    /// ShovelLiftStart
    /// </summary>
    public void processShovelLiftStart(MotionDelegate.AddTagHandlerParam param)
    {
        // ShovelLiftStart sets isAutoConst, spawns a throw attack, kicks the timeline once on blur
        // and destroys the throw attack on Exit.
        param.Hashes.Add(Hash.Tag.ShovelLiftStart);

        var _IsSeqBlurEnd = false;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            ThrowAttackStart();
        };

        param.Run = (arg) =>
        {
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }
        };

        param.Exit = (arg) =>
        {
            ThrowAttackEnd();
        };
    }

    /// <summary>
    /// ShovelLiftResist
    /// </summary>
    public void processShovelLiftResist(MotionDelegate.AddTagHandlerParam param)
    {
        // ShovelLiftResist follows MountResist's pull-ahead pattern, but sets bDeath only from the
        // player's death and only once the motion frame has reached 188.
        param.Hashes.Add(Hash.Tag.ShovelLiftResist);

        var _IsSeqBlurEnd = false;
        var _IsDeath = false;

        param.Enter = (arg) =>
        {
            setBoolToJackFsmBoth(Hash.Fsm.bDeath, false);
            setBoolToJackFsmBoth(Hash.Fsm.bResist, false);

            MyAction.OnGrapplePullAheadHandler += onGrapplePullAhead;

            _IsDeath = true;
        };

        param.Run = (arg) =>
        {
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }

            // The frame gate means a player who dies before frame 188 has bDeath set on the first
            // Run at or past that frame.
            if (MotionManager.getMotionFrame() >= 188f && MyPlayerStatus.IsDead)
            {
                setBoolToJackFsmBoth(Hash.Fsm.bDeath, _IsDeath);
            }
            
        };

        param.Exit = (arg) =>
        {
            MyAction.OnGrapplePullAheadHandler -= onGrapplePullAhead;
        };
    }

    /// <summary>
    /// ShovelLiftEscape
    /// </summary>
    public void processShovelLiftEscape(MotionDelegate.AddTagHandlerParam param)
    {
        // ShovelLiftEscape and ShovelLiftDown release the grapple when the sequence-end flag turns
        // on.
        param.Hashes.Add(Hash.Tag.ShovelLiftEscape);

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// ShovelLiftEnd
    /// </summary>
    public void processShovelLiftEnd(MotionDelegate.AddTagHandlerParam param)
    {
        // ShovelLiftEnd changes the player's controller size once isAutoConst reads false, and
        // calls changeRadius again on Exit.
        param.Hashes.Add(Hash.Tag.ShovelLiftEnd);

        MovementController _PLMovementController = null;
        var _ChangeRadiusEnd = false;

        param.Enter = (arg) =>
        {
            _ChangeRadiusEnd = false;
            _PLMovementController = MyPlayerObject.getComponent<MovementController>();
        };

        param.Run = (arg) =>
        {
            // The change happens on the first Run after isAutoConst becomes false, and
            // _ChangeRadiusEnd keeps it from repeating within the entry.
            if (!_ChangeRadiusEnd && !isAutoConst && _PLMovementController != null)
            {
                var afterRadius = 0.0f;
                var afterHeight = 0.8f;
                _PLMovementController.changeRadius(afterRadius, afterHeight);
                _ChangeRadiusEnd = true;
            }
        };

        param.Exit = (arg) =>
        {
            // Exit calls changeRadius(0.5, OriginalControllerRadius) whenever a controller was
            // found, even if Run never applied the first change.
            if (_PLMovementController != null)
            {
                var afterRadius = 0.5f;
                var afterHeight = _PLMovementController.OriginalControllerRadius;
                _PLMovementController.changeRadius(afterRadius, afterHeight);
            }
        };
    }

    /// <summary>
    /// ShovelLiftDown
    /// </summary>
    public void processShovelLiftDown(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(Hash.Tag.ShovelLiftDown);

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };
    }

    /// <summary>
    /// 右投げ処理
    /// </summary>
    public void processThrowR(MotionDelegate.AddTagHandlerParam param)
    {
        // ThrowR and ThrowL are identical apart from their tag: a throw attack lives from Enter to
        // Exit, and the grapple ends at sequence end.
        param.Hashes.Add(Hash.Tag.ThrowR);

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            ThrowAttackStart();
        };

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };

        param.Exit = (arg) =>
        {
            ThrowAttackEnd();
        };
    }

    /// <summary>
    /// 左投処理
    /// </summary>
    public void processThrowL(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(Hash.Tag.ThrowL);

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            ThrowAttackStart();
        };

        param.Run = (arg) =>
        {
            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }
        };

        param.Exit = (arg) =>
        {
            ThrowAttackEnd();
        };
    }

    /// <summary>
    /// 退場
    /// </summary>
    public void processGetOut(MotionDelegate.AddTagHandlerParam param)
    {
        // GetOut applies the same controller change as ShovelLiftEnd, then hides this enemy and
        // ends the grapple when the Em3000Track display flag turns on.
        param.Hashes.Add(Hash.Tag.GetOut);

        MovementController _PLMovementController = null;
        var _ChangeRadiusEnd = false;

        param.Enter = (arg) =>
        {
            isAutoConst = true;
            // Cleared on entry, so only a display flag seen during this entry can cause
            // deactivation.
            IsUnSetActive = false;
            _ChangeRadiusEnd = false;
            _PLMovementController = MyPlayerObject.getComponent<MovementController>();
        };

        param.Run = (arg) =>
        {
            if (!_ChangeRadiusEnd && !isAutoConst && _PLMovementController != null)
            {
                var afterRadius = 0.0f;
                var afterHeight = 0.8f;
                _PLMovementController.changeRadius(afterRadius, afterHeight);
                _ChangeRadiusEnd = true;
            }

            // Setting IsUnSetActive before endForceGrapple is what lets endLastProcess deactivate
            // the GameObject once the grapple has been taken down.
            if (isSeqDisp(arg.LayerIndex))
            {
                GameObject.DrawSelf = false;
                IsUnSetActive = true;
                endForceGrapple();

            }
        };

        param.Exit = (arg) =>
        {
            if (_PLMovementController != null)
            {
                var afterRadius = 0.5f;
                var afterHeight = _PLMovementController.OriginalControllerRadius;
                _PLMovementController.changeRadius(afterRadius, afterHeight);
            }
        };
    }

    /// <summary>
    /// FinishNeck時間経過
    /// </summary>
    public void processFinishNeck(MotionDelegate.AddTagHandlerParam param)
    {
        // FinishNeck sets isAutoConst, kicks the timeline once on blur and ends the grapple at
        // sequence end.
        param.Hashes.Add(Hash.Tag.FinishNeck);

        var _IsSeqBlurEnd = false;
        param.Enter = (arg) =>
        {
            isAutoConst = true;
        };

        param.Run = (arg) =>
        {
            if (isSeqBlur(arg.LayerIndex) && !_IsSeqBlurEnd)
            {
                MyTimeLineKicker.requestKick();
                _IsSeqBlurEnd = true;
            }

            if (isSeqEnd(arg.LayerIndex))
            {
                endForceGrapple();
            }

        };
    }

    /// <summary>
    /// Cuttingの処理
    /// </summary>
    public void processCutting(MotionDelegate.AddTagHandlerParam param)
    {
        // Cutting swaps the weapon onto a front-cut grapple motion and keeps it frame-locked to
        // the body. It also puts away the player's weapon, stores the scissors, turns off
        // left-hand IK and blocks further grapples.
        param.Hashes.Add(Hash.Tag.Cutting);

        #region Enterイベント処理
        param.Enter = (arg) =>
        {
            // Fallback for a weapon that was not equipped when doAwake ran; the weapon's Motion is
            // fetched together with it.
            if (null == MyWeapon)
            {
                MyWeapon = MyEquipManager.equipWeaponRight;
                MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
            }

            // Both motions must have at least one layer, because everything below indexes
            // Layer[0]. When either has none, an error is logged and the rest of Enter is skipped.
            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            isAutoConst = true;

            //プレイヤー武器を収納させる
            GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            PlayerOrder order = player.getComponent<PlayerOrder>();
            order.setRequestPutWeaponAway(true);
            // IsAdjust is turned off on this enemy's MovementController while the cut plays.
            MovementController.IsAdjust = false;

            // The SKU flag SkuSettings.R6000_Player_NeckCut chooses between the normal and Mild
            // front-cut tags. When the lookup yields null, the weapon keeps its current motion.
            var motionTag = SkuSettings.R6000_Player_NeckCut
                ? Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_Cut_Front)
                : Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_Cut_Front_Mild);


            if (motionTag != null)
            {
                // Changes layer 0 of the weapon motion to the looked-up bank and motion ID,
                // passing 0f, 20f and 1f as the remaining arguments.
                MotionExtension.changeMotionApp(
                    MyWeaponMotion, 0,
                    motionTag.BankID, motionTag.MotionID,
                    0f, 20f, 1f);
            }

            // The weapon's layer-0 frame is set to the body's frame and playback is forced on, so
            // both start the cut together.
            MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
            MyWeaponMotion.PlayState = PlayState.Play;

            // Scissorsをしまう
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.DeactivateScissors);

            // HandIK無効
            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false);

            // Grapple不可に
            MyAction.Em8000ActionStatus.IsGrappleAble = false;
            return;
        };
        #endregion


        #region Runイベント処理
        param.Run = (arg) =>
        {
            // Run repeats the layer check, so a weapon motion that loses its layers does not cause
            // an out-of-range Layer[0] access.
            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            // The Em8000 routine SetMessageFromTrack is called on every Run.
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTrack);

            // Resynchronising only when the frames differ keeps the weapon locked to the body each
            // frame. For example, body frame 42 against weapon frame 41 sets the weapon to 42 and
            // plays it.
            if (MyMotion.Layer[0].Frame != MyWeaponMotion.Layer[0].Frame)
            {
                MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
                MyWeaponMotion.PlayState = PlayState.Play;
            }

            return;
        };
        #endregion

        #region Exitイベント処理
        param.Exit = (arg) =>
        {
            // Exit clears MyAction.IsFinishMove.
            MyAction.IsFinishMove = false;
            return;
        };
        #endregion
    }

    /// <summary>
    /// 後Cuttingの処理
    /// </summary>
    public void processCuttingBack(MotionDelegate.AddTagHandlerParam param)
    {
        // CuttingBack uses the same steps as Cutting with the back-cut weapon tags.
        param.Hashes.Add(Hash.Tag.CuttingBack);

        #region Enterイベント処理
        param.Enter = (arg) =>
        {
            if (null == MyWeapon)
            {
                MyWeapon = MyEquipManager.equipWeaponRight;
                MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
            }

            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCuttingBack]wrong parameter of MotionLayer.Count");
                return;
            }

            isAutoConst = true;

            //プレイヤー武器を収納させる
            MyPlayerOrder.setRequestPutWeaponAway(true);
            MovementController.IsAdjust = false;

            // The same SKU switch as the front cut, here choosing between Grapple_Cut_Back and
            // Grapple_Cut_Back_Mild.
            var motionTag = SkuSettings.R6000_Player_NeckCut
                ? Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_Cut_Back)
                : Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_Cut_Back_Mild);


            if (motionTag != null)
            {
                MotionExtension.changeMotionApp(
                    MyWeaponMotion, 0,
                    motionTag.BankID, motionTag.MotionID,
                    0f, 20f, 1f);
            }

            MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
            MyWeaponMotion.PlayState = PlayState.Play;

            // Scissorsをしまう
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.DeactivateScissors);

            // HandIK無効
            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false);

            // Grapple不可に
            MyAction.Em8000ActionStatus.IsGrappleAble = false;
            return;
        };
        #endregion


        #region Runイベント処理
        param.Run = (arg) =>
        {
            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCuttingBack]wrong parameter of MotionLayer.Count");
                return;
            }

            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTrack);

            if (MyMotion.Layer[0].Frame != MyWeaponMotion.Layer[0].Frame)
            {
                MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
                MyWeaponMotion.PlayState = PlayState.Play;
            }

            return;
        };
        #endregion

        #region Exitイベント処理
        param.Exit = (arg) =>
        {
            MyAction.IsFinishMove = false;
            return;
        };
        #endregion
    }

    /// <summary>
    /// ShotGunGuardの処理
    /// </summary>
    public void processShotGunGuard(MotionDelegate.AddTagHandlerParam param)
    {
        // ShotGunGuard switches the weapon to its guard grapple motion and keeps it frame-locked.
        // Unlike the cutting tags, it leaves the player's weapon, the scissors and hand IK
        // untouched.
        param.Hashes.Add(Hash.Tag.ShotGunGuard);

        #region Enterイベント処理
        param.Enter = (arg) =>
        {
            if (null == MyWeapon)
            {
                MyWeapon = MyEquipManager.equipWeaponRight;
                MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
            }

            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            isAutoConst = true;

            // A single weapon tag is used here, with no SKU switch.
            var motionTag = Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_ShotGunGuard);

            if (motionTag != null)
            {
                MotionExtension.changeMotionApp(
                    MyWeaponMotion, 0,
                    motionTag.BankID, motionTag.MotionID,
                    0f, 20f, 1f);
            }

            MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
            MyWeaponMotion.PlayState = PlayState.Play;

            // Grapple不可に
            MyAction.Em8000ActionStatus.IsGrappleAble = false;

            return;
        };
        #endregion


        #region Runイベント処理
        param.Run = (arg) =>
        {
            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTrack);

            if (MyMotion.Layer[0].Frame != MyWeaponMotion.Layer[0].Frame)
            {
                MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
                MyWeaponMotion.PlayState = PlayState.Play;
            }

            return;
        };
        #endregion        
    }

    /// <summary>
    /// BattleOfSawの処理
    /// </summary>
    public void processBattleOfSaw(MotionDelegate.AddTagHandlerParam param)
    {
        // All three BattleOfSaw hashes are registered on one handler, so Enter and Run see each of
        // them and branch on arg.TagHash.
        param.Hashes.Add(Hash.Tag.BattleOfSawStart);
        param.Hashes.Add(Hash.Tag.BattleOfSawLoop);
        param.Hashes.Add(Hash.Tag.BattleOfSawEnd);

        #region Enterイベント処理
        param.Enter = (arg) =>
        {
            if (null == MyWeapon)
            {
                // Unlike the cutting handlers, this fallback takes the weapon from
                // MyAction.EquipWeapon.
                MyWeapon = MyAction.EquipWeapon;
                MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
            }

            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }
            
            // The lookup falls back to INVALID for a hash missing from the table, so an unknown
            // tag changes no weapon motion but still reaches the IsGrappleAble line below.
            switch (DictTagState_Em8000BattleOfSaw.ContainsKey(arg.TagHash) ? DictTagState_Em8000BattleOfSaw[arg.TagHash] : FsmState.INVALID)
            {
                case FsmState.Start:
                    {
                        isAutoConst = true;

                        var motionTag = Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_BattleOfSaw_Start);
                        if (motionTag != null)
                        {
                            // Here the fifth argument is the body's current layer-0 frame rather
                            // than 0f as in the cutting handlers, so the weapon motion is given
                            // the body's position at the moment of entry.
                            MotionExtension.changeMotionApp(
                                MyWeaponMotion, 0,
                                motionTag.BankID, motionTag.MotionID,
                                MyMotion.Layer[0].Frame, 20f, 1f);
                        }

                        // ノコギリ対決ループ時間設定
                        MyLoopTimer.set((MyThink.Em8000BattleDirective != null)
                            ? MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.BattleOfSawLoopTime
                            : 3.0f);
                    }
                    break;
                case FsmState.Loop:
                    {
                        var motionTag = Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_BattleOfSaw_Loop);
                        if (motionTag != null)
                        {
                            MotionExtension.changeMotionApp(
                                MyWeaponMotion, 0,
                                motionTag.BankID, motionTag.MotionID,
                                MyMotion.Layer[0].Frame, 20f, 1f);
                        }
                    }
                    break;
                case FsmState.End:
                    {
                        var motionTag = Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_BattleOfSaw_End);
                        if (motionTag != null)
                        {
                            MotionExtension.changeMotionApp(
                                MyWeaponMotion, 0,
                                motionTag.BankID, motionTag.MotionID,
                                MyMotion.Layer[0].Frame, 20f, 1f);
                        }
                    }
                    break;
            }

            // Grapple不可に
            MyAction.Em8000ActionStatus.IsGrappleAble = false;
        };
        #endregion


        #region Runイベント処理
        param.Run = (arg) =>
        {
            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTrack);

            if (MyMotion.Layer[0].Frame != MyWeaponMotion.Layer[0].Frame)
            {
                MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
                MyWeaponMotion.PlayState = PlayState.Play;
            }

            switch (DictTagState_Em8000BattleOfSaw.ContainsKey(arg.TagHash) ? DictTagState_Em8000BattleOfSaw[arg.TagHash] : FsmState.INVALID)
            {
                case FsmState.Start:
                    break;
                case FsmState.Loop:
                    // When MyLoopTimer.checkUpdate(false) returns true during the loop tag, bEnd
                    // is set so the FSM can move on to BattleOfSawEnd.
                    if (MyLoopTimer.checkUpdate(false))
                    {
                        setBoolToJackFsmBoth(Hash.Fsm.bEnd, true);
                    }
                    break;
                case FsmState.End:
                    break;
            }
        };
        #endregion
    }

    /// <summary>
    /// Em8000LegCutの処理
    /// </summary>
    public void processEm8000LegCut(MotionDelegate.AddTagHandlerParam param)
    {
        // Em8000LegCut plays the weapon's leg-cut grapple motion and activates an around-target
        // agent on the grapple target. When a track flag asks for it, it spawns the player's leg
        // at a point chosen in front of the player and then shuts the leg-cut path down.
        param.Hashes.Add(Hash.Tag.Em8000LegCut);

        #region Enterイベント処理
        param.Enter = (arg) =>
        {
            if (null == MyWeapon)
            {
                MyWeapon = MyAction.EquipWeapon;
                MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
            }

            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            var motionTag = Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_LegCut);
            if (motionTag != null)
            {
                MotionExtension.changeMotionApp(
                    MyWeaponMotion, 0,
                    motionTag.BankID, motionTag.MotionID,
                    MyMotion.Layer[0].Frame, 20f, 1f);
            }

            // AroundTargetAgent有効化
            if (!MyAction.Em8000AroundTargetAgent.IsActive)
            {
                // Activation is skipped when the agent is already active, so repeated entries do
                // not restart it.
                MyAction.Em8000AroundTargetAgent.activate(TargetObj);
            }

            // Grapple不可に
            MyAction.Em8000ActionStatus.IsGrappleAble = false;
        };
        #endregion


        #region Runイベント処理
        param.Run = (arg) =>
        {
            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTrack);

            if (MyMotion.Layer[0].Frame != MyWeaponMotion.Layer[0].Frame)
            {
                MyWeaponMotion.Layer[0].Frame = MyMotion.Layer[0].Frame;
                MyWeaponMotion.PlayState = PlayState.Play;
            }

            // The leg can be spawned only with the SKU flag SkuSettings.R6004_Player_LegCut on,
            // IsLegCutAble still true and a cached player order.
            if (SkuSettings.R6004_Player_LegCut && MyAction.Em8000ActionStatus.IsLegCutAble
                && MyPlayerOrder != null)
            {
                // 毎フレーム見て足パーツ召喚情報があったら召喚する
                bool isPlayerLegCut = false;
                // The callback ORs IsPlayerLegCut into the local. When it stays false, the rest of
                // this Run is skipped.
                MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(arg.LayerIndex, MyEm8000Track,
                    obj => isPlayerLegCut |= obj.IsPlayerLegCut);
                if (!isPlayerLegCut)
                {
                    return;
                }

                // getPlayerLegParent is given a selector that narrows its candidate list to one
                // point. When the agent reference is null, no position is chosen and the Run
                // returns below.
                GameObject legPositionObj =
                    (MyAction.Em8000AroundTargetAgent != null)
                    ? MyAction.Em8000AroundTargetAgent.getPlayerLegParent(list =>
                    {
                        // Frontに絞る
                        List<Em8000AroundTargetAgent.Direction> directionList
                            = new List<Em8000AroundTargetAgent.Direction>()
                        {
                            Em8000AroundTargetAgent.Direction.Front,
                            Em8000AroundTargetAgent.Direction.FrontLeft,
                            Em8000AroundTargetAgent.Direction.FrontRight
                        };
                        // Removes every candidate not facing Front, FrontLeft or FrontRight. An
                        // empty list at this point means no leg is spawned this Run.
                        list.RemoveAll(point => !directionList.Contains(point.Direction));
                        if (list.Count == 0)
                        {
                            return null;
                        }

                        // Far->Middleの優先順で選ぶ
                        foreach (var distance
                            in new Em8000AroundTargetAgent.DistanceGroup[]
                                { Em8000AroundTargetAgent.DistanceGroup.Far,
                                  Em8000AroundTargetAgent.DistanceGroup.Middle })
                        {
                            // Far points are tried before Middle points, and other distance groups
                            // are never chosen. For example, candidates FrontLeft/Far and
                            // Front/Middle give the Far point even though a Middle one exists.
                            List<Em8000AroundTargetAgentPoint> filteredList
                                = list.FindAll(point => point.DistanceGroup == distance);
                            if (filteredList == null || filteredList.Count == 0)
                            {
                                continue;
                            }

                            // A random index from Util.getRandI(0, Count - 1) picks among the
                            // points in the current distance group. A null entry moves on to the
                            // next group rather than retrying.
                            Em8000AroundTargetAgentPoint selectedPoint = filteredList[Util.getRandI(0, filteredList.Count - 1)];
                            if (selectedPoint == null)
                            {
                                continue;
                            }

                            return selectedPoint;
                        }
                        return null;
                    })
                    : null;

                // 一度もLeg破壊していない場合にLegを召喚
                if (legPositionObj == null) { return; }

                // requestCutLeg can return null; when it does, the leg-cut state stays unchanged
                // and the next Run tries again.
                GameObject legObj = MyPlayerOrder.requestCutLeg();
                if (legObj == null) { return; }

                legObj.Transform.Position = legPositionObj.Transform.Position;
                legObj.Transform.Rotation = legPositionObj.Transform.Rotation;
                // The leg takes the chosen point's world position and rotation, is detached from
                // its old parent, and is handed to Util.connectParent with the point as first
                // argument.
                Util.disconnectParent(legObj);
                Util.connectParent(legPositionObj, legObj, false);

                // もうLegを破壊できなくする
                MyAction.Em8000ActionStatus.IsLegCutAble = false;

                // AroundTargetAgent無効化
                MyAction.Em8000AroundTargetAgent.deactivate();

                // 武器を強制終了する
                if (MyAction.WpScissors != null) { MyAction.WpScissors.forceEngineStop(); }
            }
        };
        #endregion

        #region Exitイベント処理
        param.Exit = (arg) =>
        {
            // AroundTargetAgent無効化
            if (MyAction.Em8000AroundTargetAgent.IsActive)
            {
                MyAction.Em8000AroundTargetAgent.deactivate();
            }
        };
        #endregion
    }

    /// <summary>
    /// Em8000CuttingHeadの処理
    /// </summary>
    public void processEm8000CuttingHead(MotionDelegate.AddTagHandlerParam param)
    {
        // Em8000CuttingHead plays the weapon's head-cut motion and asks the Em8010Core to open
        // when a set Em8000Track reports IsOpenCore. On Exit it requests the StabGuard command.
        param.Hashes.Add(Hash.Tag.Em8000CuttingHead);

        #region Enterイベント処理
        param.Enter = (arg) =>
        {
            // isAutoConst is set before the weapon and layer checks, so it stays set even when
            // those checks cause an early return.
            isAutoConst = true;

            if (null == MyWeapon)
            {
                MyWeapon = MyAction.EquipWeapon;
                MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
            }

            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            var motionTag = Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_CuttingHead);
            if (motionTag != null)
            {
                MotionExtension.changeMotionApp(
                    MyWeaponMotion, 0,
                    motionTag.BankID, motionTag.MotionID,
                    MyMotion.Layer[0].Frame, 20f, 1f);
            }

            // HandIK無効
            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false);

            MyAction.Em8000ActionStatus.IsCuttingHead = false;
            // The open-core flag is cleared on each entry, so every entry can open the core once.
            Em8000CuttingFinal_IsOpenCore = false;
        };
        #endregion


        #region Runイベント処理
        param.Run = (arg) =>
        {
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTrack);
            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(arg.LayerIndex, MyEm8000Track, obj =>
            {
                // Tracks whose IsSet is false are ignored. After the core has been opened, later
                // track reports are ignored as well.
                if (!obj.IsSet)
                {
                    return;
                }

                if (Em8000CuttingFinal_IsOpenCore) { return; }

                if (obj.IsOpenCore)
                {
                    Em8000CuttingFinal_IsOpenCore = true;

                    // The flag is set even when MyAction.Em8010Core is null, so a missing core is
                    // not checked for again during this entry.
                    if (MyAction.Em8010Core != null)
                    {
                        MyAction.Em8010Core.requestAction(Em8010Core.Order.Open);
                    }
                }
            });
        };
        #endregion

        #region Exitイベント処理
        param.Exit = (arg) =>
        {
            // A command action is queued on Exit with the Command action category and StabGuard as
            // its code.
            MyAction.myCommandActionController
                .requestCommandAction(new ActionCode((int)app.Em3000.Action.Em3000Action.Command, (int)Em3000ActionController.Command.StabGuard));
        };
        #endregion
    }

    /// <summary>
    /// Em8000CuttingFinalの処理
    /// </summary>
    public void processEm8000CuttingFinal(MotionDelegate.AddTagHandlerParam param)
    {
        // Em8000CuttingFinal stops navigation, reports the battle as ended and orders the core
        // into CuttingFinal. During the motion it calls the DeadSplash routine when the track asks
        // for it, and on Exit it calls the DeadComplete routine.
        param.Hashes.Add(Hash.Tag.Em8000CuttingFinal);

        #region Enterイベント処理
        param.Enter = (arg) =>
        {
            // These three calls come before the weapon and layer checks, so they take place even
            // if Enter returns early.
            MyThink.navigation.stop();

            MyAction.sendBattleEnded();

            isAutoConst = true;

            if (null == MyWeapon)
            {
                MyWeapon = MyAction.EquipWeapon;
                MyWeaponMotion = MyWeapon.GameObject.getComponent<Motion>();
            }

            if (!checkLayerCount(MyMotion.Layer) || !checkLayerCount(MyWeaponMotion.Layer))
            {
                via.debug.errorLine("[Em3000Grapple][processCutting]wrong parameter of MotionLayer.Count");
                return;
            }

            var motionTag = Em8000MotionID.getMotioIDInfoByTag(Em8000MotionID.Tag.Weapon.Grapple_CuttingFinal);
            if (motionTag != null)
            {
                MotionExtension.changeMotionApp(
                    MyWeaponMotion, 0,
                    motionTag.BankID, motionTag.MotionID,
                    MyMotion.Layer[0].Frame, 20f, 1f);
            }

            // HandIK無効
            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false);

            // Em8010Core趣旨
            MyAction.Em8010Core.requestAction(Em8010Core.Order.CuttingFinal);
        };
        #endregion


        #region Runイベント処理
        param.Run = (arg) =>
        {
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTrack);

            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em8000Track>(arg.LayerIndex, MyEm8000Track, obj =>
            {
                if (!obj.IsSet)
                {
                    return;
                }

                // Once Em8000CuttingFinal_IsDeadSplash is true, later IsDeadSplash reports are
                // ignored, so the DeadSplash routine is called once.
                if (Em8000CuttingFinal_IsDeadSplash) { return; }

                if (obj.IsDeadSplash)
                {
                    Em8000CuttingFinal_IsDeadSplash = true;
                    MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.DeadSplash);
                }
            });
        };
        #endregion

        #region Exitイベント処理
        param.Exit = (arg) =>
        {
            // 絵的要請でここでもDeadConpleteを呼んでおく方が良い
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.DeadComplete);
        };
        #endregion
    }

    /// <summary>
    /// 構造体にレイヤが１つ存在するか検査
    /// </summary>
    /// <param name="layer">検査対象</param>
    /// <returns>検査結果</returns>
    private bool checkLayerCount(via.motion.Motion.WrappedArrayContainer_Layer layer)
    {
        // Returns true when the layer container holds at least one layer. For example, Count 0
        // gives false and makes the caller log and return before indexing Layer[0].
        if (0 < layer.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// リソース情報
    /// </summary>
    private app.SequenceTrackObject.EnemyCommonTrack MyEnemyCommonTrack
        = new app.SequenceTrackObject.EnemyCommonTrack();
    private app.SequenceTrackObject.EnemyGrappleTrack MyEnemyGrappleTrack
        = new app.SequenceTrackObject.EnemyGrappleTrack();
    /// <summary>
    /// These instances are passed to foreachTrackObj and doSomethingFromHighestWeightTrackObj to
    /// choose which track type to visit: the common track for sequence end, the Em3000 track for
    /// blur, display, death and camera, and the Em8000 track for the weapon-side tags.
    /// </summary>
    private app.SequenceTrackObject.Em3000Track MyEnemyTrack
        = new app.SequenceTrackObject.Em3000Track();
    private app.SequenceTrackObject.Em8000Track MyEm8000Track
        = new app.SequenceTrackObject.Em8000Track();

    /**
     * 時間制御用
     */
    private TinyTimer MyLoopTimer = new TinyTimer();
    // メッセージ表示用
    private TinyTimer MessageDelayTimer = new TinyTimer();


    /// <summary>
    /// SequenceController内の特定のSequenceTrackObjectの処理が終了しているかどうかを判定するための関数
    /// </summary>
    /// <param name="layerIndex">モーションのレイヤー番号</param>
    /// <returns>終了処理が行われたかどうかを判定。全て終了した場合はtrue</returns>
    private bool isSeqEnd(int layerIndex)
    {
        // With no sequence controller the answer is false, so handlers that wait on sequence end
        // keep the grapple going.
        if (this.SequenceController == null)
        {
            return false;
        }

        var isSeqEnd = false;

        // The callback overwrites the local for every track visited, so the result is the flag of
        // the last EnemyCommonTrack visited on this layer, and false when none is found.
        this.SequenceController.foreachTrackObj<app.SequenceTrackObject.EnemyCommonTrack>(
            layerIndex,
            MyEnemyCommonTrack,
            track =>
            {
                isSeqEnd = track.IsSeqEnd;
            }
        );

        return isSeqEnd;
    }
    /// <summary>
    /// Reads IsSeqBlur from the Em3000Track in the same way as isSeqEnd: false with no controller,
    /// otherwise the last visited track's value. The handlers use it to fire
    /// MyTimeLineKicker.requestKick once.
    /// </summary>
    private bool isSeqBlur(int layerIndex)
    {
        if (this.SequenceController == null)
        {
            return false;
        }

        var isSeqBlur = false;
        this.SequenceController.foreachTrackObj<app.SequenceTrackObject.Em3000Track>(
            layerIndex,
            MyEnemyTrack,
            track =>
            {
                isSeqBlur = track.IsSeqBlur;
            }
        );
        return isSeqBlur;
    }

    /// <summary>
    /// Reads IsSeqDisp from the Em3000Track; GetOut uses it to decide when to hide this enemy and
    /// end the grapple.
    /// </summary>
    private bool isSeqDisp(int layerIndex)
    {
        if (this.SequenceController == null)
        {
            return false;
        }

        var isSeqDisp = false;
        this.SequenceController.foreachTrackObj<app.SequenceTrackObject.Em3000Track>(
            layerIndex,
            MyEnemyTrack,
            track =>
            {
                isSeqDisp = track.IsSeqDisp;
            }
        );
        return isSeqDisp;
    }

    /// <summary>
    /// Reads IsSeqDeath from the Em3000Track, with the same null-controller and last-track rules.
    /// </summary>
    private bool isSeqDeath(int layerIndex)
    {
        if (this.SequenceController == null)
        {
            return false;
        }

        var isSeqDeath = false;
        this.SequenceController.foreachTrackObj<app.SequenceTrackObject.Em3000Track>(
            layerIndex,
            MyEnemyTrack,
            track =>
            {
                isSeqDeath = track.IsSeqDeath;
            }
        );
        return isSeqDeath;
    }

    /// <summary>
    /// Reads IsSeqCamera from the Em3000Track; Turn passes it directly to switchCameraOperatable.
    /// </summary>
    private bool isSeqCamera(int layerIndex)
    {
        if (this.SequenceController == null)
        {
            return false;
        }

        var isSeqCamera = false;
        this.SequenceController.foreachTrackObj<app.SequenceTrackObject.Em3000Track>(
            layerIndex,
            MyEnemyTrack,
            track =>
            {
                isSeqCamera = track.IsSeqCamera;
            }
        );
        return isSeqCamera;
    }

    #region private関数

    /// <summary>
    /// 足切りLoopで表示するメッセージ情報行列の情報
    /// </summary>
    /// <returns></returns>
    private bool setMessageCutLegLoop()
    {
        Guid MsgId = Guid.Empty;

        // No message is drawn while the player is dead.
        if (MyPlayerStatus.IsDead)
        {
            return false;
        }

        // A message that is still on screen blocks a new one, so at most one of these messages is
        // shown at a time through MyAction.MessageHandle.
        if (MyAction.MessageHandle != null && !MyAction.MessageHandle.IsEnd())
        {
            return false;
        }

        // The delay must have elapsed. Returning false here leaves the caller's timer flag set, so
        // the timer is not re-armed until a message is actually drawn.
        if (!MessageDelayTimer.checkUpdate(false))
        {
            return false;
        }

        MsgId = via.gui.MsgID.c31_em3050_5080;

        if (MsgId != Guid.Empty)
        {
            var drawTitleEventParam = new DrawMessageParam(GameObject);
            // The handle is stored on MyAction so that the check above can see whether this
            // message has finished.
            MyAction.MessageHandle
                = SingletonBehavior<MessageSystem>.Instance.drawMessage(MsgId, drawTitleEventParam, true);

            // True tells processCutLegLoop to re-arm MessageDelayTimer on its next Run, which
            // spaces each following message by the delay.
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 投げ攻撃開始の処理
    /// </summary>
    private void ThrowAttackStart()
    {
        // Nothing is spawned when MyAction has no ThrowAttackPrefab, and ThrowAttack then keeps
        // whatever it held before.
        if (MyAction.ThrowAttackPrefab != null)
        {
            // The attack is created at the player's current position and handed to
            // Util.connectParent with the player object, with false as the third argument.
            ThrowAttack = MyAction.ThrowAttackPrefab.instantiate(MyPlayerObject.Transform.Position);
            Util.connectParent(MyPlayerObject, ThrowAttack, false);
            var hitcontroller = ThrowAttack.getComponent<HitController>();
            if (hitcontroller != null)
            {
                // Sets this enemy as the owner on the spawned attack's HitController, when it has
                // one.
                hitcontroller.setAttackOwner(GameObject);
            }
        }
    }

    /// <summary>
    /// 投げ攻撃終了の処理
    /// </summary>
    private void ThrowAttackEnd()
    {
        if (ThrowAttack != null)
        {
            // Destroys the attack object if the field holds one. This is called from tag Exits,
            // from Climax's motion end and from endProcess.
            GameObject.destroy(ThrowAttack);
        }
    }
    #endregion private関数

    #region イベントハンドラ
    private void onGrapplePullAhead(EnemyActionController.ResistResultSet resultSet)
    {
        // Called through MyAction.OnGrapplePullAheadHandler while MountResist or ShovelLiftResist
        // is active, and sets bResist so the FSM can take the resist branch.
        setBoolToJackFsmBoth(Hash.Fsm.bResist, true);
    }
    #endregion
}
}
