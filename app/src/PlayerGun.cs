/*
 * Drives a player's gun-holding states. Each process method fills an AddTagHandlerParam with
 * motion tag hashes plus LateEnter, Run, LateExit and sometimes LateRun callbacks. The callbacks
 * record the state in actionID, set the reticle and laser sight, and choose the next motion
 * through requestMotion. Most Run callbacks poll check helpers in a fixed order and return at the
 * first that requests a transition, so call order decides which input wins. The helpers read
 * commands, sequence flags and the cached WeaponGun, while shoot, reload and changeMode act on
 * that weapon. doUpdate keeps the semi-aim, recoil and smoke bookkeeping, and doLateUpdate clears
 * the per-frame unshootable cache.
 */
using System;
using via;
using via.attribute;

namespace app;

/// <summary>
/// 銃を持っているプレイヤーの状態制御と状態ごとの行動処理を行うクラス
/// </summary>
[via.attribute.UpdateOrder(20)]
[via.attribute.MenuCategory("Behavior/Player/")]
public class PlayerGun : PlayerBase
{
    /// <summary>
    /// 行動ID
    /// </summary>
    public PlayerDefine.UpperActionID actionID { get; private set; }

    /// <summary>
    /// 構え開始中か
    /// </summary>
    public bool isReadyStart { get { return actionID == PlayerDefine.UpperActionID.GunReadyStart; } }
    /// <summary>
    /// 構え待機中か
    /// </summary>
    public bool isReadyIdle { get { return actionID == PlayerDefine.UpperActionID.GunReadyIdle; } }
    /// <summary>
    /// 特殊構え待機中か
    /// </summary>
    public bool isReadyIdleSp { get { return actionID == PlayerDefine.UpperActionID.GunReadyIdleSp; } }
    /// <summary>
    /// 構え移動中か
    /// </summary>
    public bool isReadyMove { get { return actionID == PlayerDefine.UpperActionID.GunReadyMove; } }
    /// <summary>
    /// 構えジョグ開始中か
    /// </summary>
    public bool isReadyJogStart { get { return actionID == PlayerDefine.UpperActionID.GunReadyJogStart; } }
    /// <summary>
    /// 構えジョグ終了中か
    /// </summary>
    public bool isReadyJogEnd { get { return actionID == PlayerDefine.UpperActionID.GunReadyJogEnd; } }
    /// <summary>
    /// 構えからラフ構え中か
    /// </summary>
    public bool isReadyToSemiAim { get { return actionID == PlayerDefine.UpperActionID.GunReadyToSemiAim; } }

    /// <summary>
    /// ラフ構え待機中か
    /// </summary>
    public bool isSemiAimIdle { get { return actionID == PlayerDefine.UpperActionID.GunSemiAimIdle; } }
    /// <summary>
    /// ラフ構え移動中か
    /// </summary>
    public bool isSemiAimMove { get { return actionID == PlayerDefine.UpperActionID.GunSemiAimMove; } }
    /// <summary>
    /// ラフ構えから構え中か
    /// </summary>
    public bool isSemiAimToReady { get { return actionID == PlayerDefine.UpperActionID.GunSemiAimToReady; } }

    /// <summary>
    /// 構え構え開始中か
    /// </summary>
    public bool isAimStart
    {
        // True in either transition into full aim, from ready (GunReadyToAim) or from semi-aim
        // (GunSemiAimToAim); processAimStart sets one or the other from the entering tag hash.
        get
        {
            switch (actionID)
            {
                case PlayerDefine.UpperActionID.GunReadyToAim:
                case PlayerDefine.UpperActionID.GunSemiAimToAim:
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 構え待機中か
    /// </summary>
    public bool isAimIdle { get { return actionID == PlayerDefine.UpperActionID.GunAimIdle; } }
    /// <summary>
    /// 特殊構え待機中か
    /// </summary>
    public bool isAimIdleSp { get { return actionID == PlayerDefine.UpperActionID.GunAimIdleSp; } }
    /// <summary>
    /// 構え移動中か
    /// </summary>
    public bool isAimMove { get { return actionID == PlayerDefine.UpperActionID.GunAimMove; } }

    /// <summary>
    /// 構え終了中か
    /// </summary>
    public bool isAimEnd
    {
        // True while leaving full aim in either direction; processAimEnd picks GunAimToSemiAim or
        // GunAimToReady from the tag hash, and isAimToSemiAim and isAimToReady single out one of
        // them.
        get
        {
            switch (actionID)
            {
                case PlayerDefine.UpperActionID.GunAimToSemiAim:
                case PlayerDefine.UpperActionID.GunAimToReady:
                    return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 構えからラフ構え中か
    /// </summary>
    public bool isAimToSemiAim { get { return actionID == PlayerDefine.UpperActionID.GunAimToSemiAim; } }
    /// <summary>
    /// 構え（射撃）から構え（非射撃）中か
    /// </summary>
    public bool isAimToReady { get { return actionID == PlayerDefine.UpperActionID.GunAimToReady; } }

    /// <summary>
    /// ガード開始中か
    /// </summary>
    public bool isGuardStart { get { return actionID == PlayerDefine.UpperActionID.GunGuardStart; } }
    /// <summary>
    /// ガード中か
    /// </summary>
    public bool isGuard { get { return actionID == PlayerDefine.UpperActionID.GunGuard; } }
    /// <summary>
    /// ガード終了中か
    /// </summary>
    public bool isGuardEnd { get { return actionID == PlayerDefine.UpperActionID.GunGuardEnd; } }

    /// <summary>
    /// 攻撃中か
    /// </summary>
    public bool isAttack
    {
        // Covers the single-shot GunAttack state and the held GunAttackLoop state, which
        // checkAttackHelper enters from stances other than full aim.
        get
        {
            switch (actionID)
            {
                case PlayerDefine.UpperActionID.GunAttack:
                case PlayerDefine.UpperActionID.GunAttackLoop:
                    return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 構え攻撃中か
    /// </summary>
    public bool isAimAttack
    {
        // Covers GunAimAttack and GunAimAttackLoop; doUpdate counts isAimAttack as aiming when it
        // decides whether the next aim idle uses the short first interval.
        get
        {
            switch (actionID)
            {
                case PlayerDefine.UpperActionID.GunAimAttack:
                case PlayerDefine.UpperActionID.GunAimAttackLoop:
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// リロード連続終了中か
    /// </summary>
    public bool isReloadRepeatEnd { get { return actionID == PlayerDefine.UpperActionID.GunReloadRepeatEnd; } }

    /// <summary>
    /// モード変更中か
    /// </summary>
    public bool isChangeMode { get { return actionID == PlayerDefine.UpperActionID.GunChangeMode; } }
    /// <summary>
    /// ガードダメージ中か
    /// </summary>
    public bool isGuardDamage { get { return actionID == PlayerDefine.UpperActionID.GunGuardDamage; } }

    /// <summary>
    /// ダメージ中か
    /// </summary>
    public bool isDamage { get { return actionID == PlayerDefine.UpperActionID.GunDamage; } }
    /// <summary>
    /// EM5540ダメージ中か
    /// </summary>
    public bool isDamageSpEm5540Start { get { return actionID == PlayerDefine.UpperActionID.GunDamageSpEm5540Start; } }
    /// <summary>
    /// EM5540ダメージ中か
    /// </summary>
    public bool isDamageSpEm5540 { get { return actionID == PlayerDefine.UpperActionID.GunDamageSpEm5540; } }
    /// <summary>
    /// EM5540ダメージ中か
    /// </summary>
    public bool isDamageSpEm5540End { get { return actionID == PlayerDefine.UpperActionID.GunDamageSpEm5540End; } }

    /// <summary>
    /// 残弾数
    /// </summary>
    public int loadNum { get { return this.WeaponGun != null ? this.WeaponGun.loadNum : 0; } }
    /// <summary>
    /// リロード可能ならtrue
    /// </summary>
    public bool isReloadable { get { return this.WeaponGun != null && this.WeaponGun.isReloadable(this.Inventory, this.isBulletStackNumInfinity); } }
    /// <summary>
    /// モード変更可能ならtrue
    /// </summary>
    public bool isModeChangeable { get { return this.WeaponGun != null && this.WeaponGun.isModeChangeable(this.Inventory, this.isBulletStackNumInfinity); } }

    /// <summary>
    /// 弾無限保持のスキルを持っているか
    /// </summary>
    bool isBulletStackNumInfinity { get { return this.PlayerStatus.isPassiveBulletStackNumInfinity; } }

    /// <summary>
    /// Base delay in seconds before processReadyIdle requests the special idle motion; the random
    /// width below is scaled and added to it each time the idle state is entered.
    /// </summary>
    [DataMember, Description("特殊待機モーションを再生するまでの時間（秒）")]
    float IdleSpInterval = 10f;
    /// <summary>
    /// Multiplied by random.genF32() and added to IdleSpInterval in processReadyIdle's LateEnter.
    /// </summary>
    [DataMember, Description("特殊待機モーションを再生するまでの時間のランダム幅（秒）")]
    float IdleSpIntervalRandom = 5f;

    /// <summary>
    /// Used instead of the random interval when processAimIdle is entered while
    /// UseAimIdleSpIntervalFirst is still true, so with the default the first special aim idle
    /// comes after 0.5 seconds.
    /// </summary>
    [DataMember, Description("特殊構え待機モーションを初めて再生するまでの時間（秒）")]
    float AimIdleSpIntervalFirst = 0.5f;
    /// <summary>
    /// Base delay for later special aim idles, used once doUpdate has cleared
    /// UseAimIdleSpIntervalFirst because the player stayed in an aim state.
    /// </summary>
    [DataMember, Description("特殊構え待機モーションを再生するまでの時間（秒）")]
    float AimIdleSpInterval = 10f;
    /// <summary>
    /// Added like IdleSpIntervalRandom: with defaults the delay is 10 plus five times the genF32()
    /// draw.
    /// </summary>
    [DataMember, Description("特殊構え待機モーションを再生するまでの時間のランダム幅（秒）")]
    float AimIdleSpIntervalRandom = 5f;

    /// <summary>
    /// checkSemiAimEndHelper leaves semi-aim once SemiAimElapsedTimer reaches this value; since
    /// doUpdate resets the timer whenever an enemy is detected, the default 2 means two seconds of
    /// semi-aim with no detected enemy.
    /// </summary>
    [DataMember, Description("ラフ構え持続時間（秒）")]
    float SemiAimDuration = 2f;

    /// <summary>
    /// Length of the first ray in checkUnshootable; a blocking hit shortens it, and the shortened
    /// length then also limits the second ray that looks for close enemies.
    /// </summary>
    [DataMember, DisplayName("射撃不能判定を行う距離")]
    float UnshootableCheckDistance = 50f;
    /// <summary>
    /// If the first ray hits within this distance, checkUnshootable reports true, which refuses
    /// aim, semi-aim and attack transitions and sends full aim down to ready.
    /// </summary>
    [DataMember, DisplayName("射撃不能にする距離")]
    float UnshootableDistance = 0.5f;

    /// <summary>
    /// レーザーサイトが有効ならtrue
    /// </summary>
    public bool isLaserSightActive { get; private set; }

    /// <summary>
    /// ガードへの移行が可能ならtrue
    /// </summary>
    public bool hasTransitionToGuard { get; private set; }

    /// <summary>
    /// 特殊構え待機モーションに初回用の時間を使うならtrue
    /// </summary>
    bool UseAimIdleSpIntervalFirst = true;

    /// <summary>
    /// 構えもしくは射撃もしくはアイテム使用を行っていない場合の経過時間
    /// </summary>
    float SemiAimElapsedTimer;

    /// <summary>
    /// 前回の射撃からの経過時間
    /// </summary>
    float RecoilBurstTimer;
    /// <summary>
    /// 連続射撃回数
    /// </summary>
    int RecoilBurstCount;
    /// <summary>
    /// 前回の硝煙エフェクト有効状態
    /// </summary>
    bool IsOldGunSmokeEnable;
    /// <summary>
    /// 射撃不能判定の結果
    /// </summary>
    bool IsUnshootable;
    /// <summary>
    /// 射撃不能判定を行ったならtrue
    /// </summary>
    bool IsUnshootableChecked;

    /// <summary>
    /// Interpolation frame counts handed to requestMotion; several callers divide them, e.g.
    /// AimInterpolationFrame / 2 gives 10 and ReloadInterpolationFrame / 10 gives 3.
    /// </summary>
    const float ReadyInterpolationFrame = 20f;
    const float SemiAimInterpolationFrame = 20f;
    const float AimInterpolationFrame = 20f;
    /// <summary>
    /// Besides reloads and mode changes, this value is also reused for the special aim idle and the
    /// return to Gun.Aim from it.
    /// </summary>
    const float ReloadInterpolationFrame = 30f;

    /// <summary>
    /// Component references filled by gatherComponents in doAwake and nulled by releaseComponents
    /// in doOnDestroy; PlayerStatus is read without null checks throughout, so the player object
    /// must provide it.
    /// </summary>
    EquipManager EquipManager;
    Inventory Inventory;
    IPlayerStatus PlayerStatus;
    PlayerCamera PlayerCamera;
    PlayerDamageController PlayerDamageController;
    MotionManager MotionManager;
    PlayerSequenceManager PlayerSequenceManager;

    /// <summary>
    /// Weapon references rebuilt by updateWeaponInfo from EquipManager.equipWeaponRight; WeaponGun
    /// is null whenever the right-hand weapon is not a WeaponGun, and the shoot, reload and mode
    /// helpers then do nothing.
    /// </summary>
    WeaponGun WeaponGun;
    WpCircularSaw WeaponCircularSaw;
    WeaponChainSaw WeaponChainSaw;
    /// <summary>
    /// Item component of the weapon updateWeaponInfo found last; dispOnWeaponInfoMenu passes it to
    /// the menu together with the weapon.
    /// </summary>
    Item WeaponItem;

    /// <summary>
    /// Components are gathered here, before doStart, because doStart subscribes through
    /// EquipManager and updateWeaponInfo reads it.
    /// </summary>
    protected override void doAwake()
    {
        base.doAwake();

        this.gatherComponents();
    }

    protected override void doStart()
    {
        base.doStart();

        // registerMotionDelegates hands each of these methods an AddTagHandlerParam, which the
        // method fills with the motion tag hashes it answers to and the callbacks for them.
        this.registerMotionDelegates(new Action<MotionDelegate.AddTagHandlerParam>[] {
            this.processReadyStart,
            this.processReadyIdle,
            this.processReadyIdleSp,
            this.processReadyMove,
            this.processReadyJogEnd,
            this.processReadyToSemiAim,

            this.processSemiAimIdle,
            this.processSemiAimMove,
            this.processSemiAimToReady,

            this.processAimStart,
            this.processAimIdle,
            this.processAimIdleSp,
            this.processAimMove,
            this.processAimEnd,

            this.processGuardStart,
            this.processGuard,
            this.processGuardEnd,

            this.processAttack,
            this.processAttackLoop,
            this.processAimAttack,
            this.processAimAttackLoop,

            this.processReload,
            this.processReloadRepeatStart,
            this.processReloadRepeat,
            this.processReloadRepeatEnd,
            this.processReloadDBStart,
            this.processReloadDBOver,
            this.processReloadDBOverToUnder,
            this.processReloadDBUnder,
            this.processReloadDBEnd,

            this.processChangeMode,
            this.processGuardDamage,
            this.processDamage,
            this.processDamageSpEm5540Start,
            this.processDamageSpEm5540,
            this.processDamageSpEm5540End,

            this.processCodexStart,
            this.processCodexIdle,
            this.processCodexMove,
            this.processCodexEnd,
        });

        // The subscription keeps WeaponGun and the other weapon references in step with equipment
        // changes; without an EquipManager updateWeaponInfo leaves all of them null.
        if (this.EquipManager != null)
        {
            this.EquipManager.OnEquipWeaponChangedHandler += this.onEquipWeaponChanged;
        }

        // Fills the weapon references for the weapon already held, so they are set before any
        // equip-change event arrives.
        this.updateWeaponInfo();
    }

    protected override void doUpdate()
    {
        base.doUpdate();

        // 敵を検知せずにラフ構えを続けている間だけ経過時間を加算し、それ以外はクリア
        if (!this.PlayerStatus.isEnemyDetected && (this.isSemiAimIdle || this.isSemiAimMove))
            this.SemiAimElapsedTimer += Application.ElapsedSecond;
        else
            this.SemiAimElapsedTimer = 0f;

        // UseAimIdleSpIntervalFirst is false while in aim idle, special aim idle, aim move or an
        // aim attack and turns true as soon as actionID leaves them, so re-entering GunAimIdle
        // from GunAimIdleSp or an aim attack uses the random interval while entering from outside
        // aim uses AimIdleSpIntervalFirst.
        if (this.isAimIdle || this.isAimIdleSp || this.isAimMove || this.isAimAttack)
            this.UseAimIdleSpIntervalFirst = false;
        else if (!this.UseAimIdleSpIntervalFirst)
            this.UseAimIdleSpIntervalFirst = true;

        // 連射反動用の経過時間計算
        this.RecoilBurstTimer += Application.ElapsedSecond;
        
        // 硝煙エフェクト有効状態処理
        var isGunSmokeEnable = this.PlayerStatus.isGunAim || this.isSemiAimIdle || this.isSemiAimMove || this.PlayerStatus.isGunAttack;
        // finishGunSmoke is called only on the frame the smoke condition turns from true to false;
        // IsOldGunSmokeEnable holds the previous frame's value for this edge test.
        if (this.IsOldGunSmokeEnable && !isGunSmokeEnable && this.WeaponGun != null)
        {
            this.WeaponGun.finishGunSmoke();
        }
        this.IsOldGunSmokeEnable = isGunSmokeEnable;
    }

    protected override void doLateUpdate()
    {
        base.doLateUpdate();

        // Clearing the flag makes the next checkUnshootable call cast its rays again, so all
        // helper calls between two doLateUpdate calls share one cast result.
        this.IsUnshootableChecked = false;
    }

    protected override void doOnDestroy()
    {
        base.doOnDestroy();

        // Detaches the handler added in doStart before releaseComponents nulls EquipManager, after
        // which there would be no reference left to detach from.
        if (this.EquipManager != null)
        {
            if (this.EquipManager.OnEquipWeaponChangedHandler != null)
            {
                this.EquipManager.OnEquipWeaponChangedHandler -= this.onEquipWeaponChanged;
            }
        }

        this.releaseComponents();
    }

    /// <summary>
    /// 構え開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReadyStart(MotionDelegate.AddTagHandlerParam param)
    {
        // Answers to the ready-start motion and the two weapon-draw motions, so all three record
        // GunReadyStart as the current action.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReadyStart);
        param.Hashes.Add(PlayerDefine.MotionTag.GunGetWeapon);
        param.Hashes.Add(PlayerDefine.MotionTag.GunGetWeaponSp);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReadyStart;
            // Guard is not offered on entry; Run then sets hasTransitionToGuard from
            // isGuardAcceptedSequence on every frame.
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            // The three acceptance flags are read before any helper runs so every check this frame
            // sees the same values; item use and inventory are tried only when at least one of
            // them is open.
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            // Putting the weapon away is tested first and unconditionally, so it overrides every
            // other transition from this state.
            if (this.checkPutWeaponAwayHelper())
                return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
                if (this.checkInventoryStartHelper()) return;
            }
            // Each branch returns once a helper has requested a motion, so one transition is taken
            // per frame in the order aim, guard, then reload, attack and mode change.
            if (isAccepted && this.checkAimStartHelper())
                return;
            if (this.hasTransitionToGuard && this.tryGuardStart())
                return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper())
                    return;
                if (this.checkAttackHelper())
                    return;
                if (this.checkChangeModeHelper())
                    return;
            }

            // While running, Gun.Ready is requested at once instead of waiting for the start
            // motion; otherwise it follows only after the current motion ends.
            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
            else if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// 構え待機モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReadyIdle(MotionDelegate.AddTagHandlerParam param)
    {
        // 特殊待機モーションを再生するタイマー
        var readyIdleSpTimer = new TinyTimer();

        // The timer is a local captured by the callbacks, so it survives across frames and is
        // shared by every entry into GunReadyIdle; LateEnter restarts it on each entry.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReadyIdle);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReadyIdle;
            // Idle states offer guard for their whole duration: hasTransitionToGuard is set true
            // on entry and only LateExit clears it.
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            // 特殊構え待機モーションを再生するまでの時間を計算する
            var interval = this.IdleSpInterval + this.IdleSpIntervalRandom * random.genF32();
            // Example: with the defaults 10 and 5, a genF32() draw of 0.4 gives 10 + 5 × 0.4 = 12
            // seconds before Gun.ReadyIdleSp is requested.
            readyIdleSpTimer.set(interval);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            // The timer advances before the checks, so it counts on every Run call whichever check
            // ends the frame.
            readyIdleSpTimer.update();

            // Idle states use the widest priority list: put-away, cough, forced codex install,
            // forced codex, item use, lowering the weapon, inventory, aim, guard, reload, mode
            // change, attack, Em5540 damage start, codex and semi-aim, each ending the frame when
            // it fires.
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkCoughStartHelper()) return;
            if (this.checkForceCodexInstallStartHelper()) return;
            if (this.checkForceCodexStartHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkDownWeaponStartHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkDamageEm5540StartHelper()) return;
            if (this.checkCodexStartHelper()) return;
            if (this.checkSemiAimStartHelper()) return;

            // 特殊待機モーションを再生するまでの時間が経過したなら再生
            if (readyIdleSpTimer.isOver)
            {
                // Reached only when no helper fired this frame, so any helper that fires takes
                // precedence even after the timer is over.
                this.requestMotion("Gun.ReadyIdleSp", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// 構え待機モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReadyIdleSp(MotionDelegate.AddTagHandlerParam param)
    {
        // Same check order as GunReadyIdle; instead of a timer it returns to Gun.Ready when the
        // player moves or the motion ends, with a fixed 50-frame blend rather than
        // ReadyInterpolationFrame.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReadyIdleSp);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReadyIdleSp;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkCoughStartHelper()) return;
            if (this.checkForceCodexInstallStartHelper()) return;
            if (this.checkForceCodexStartHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkDownWeaponStartHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkDamageEm5540StartHelper()) return;
            if (this.checkCodexStartHelper()) return;
            if (this.checkSemiAimStartHelper()) return;

            if (this.PlayerStatus.IsMove)
                this.requestMotion("Gun.Ready", 1, 0f, 50f, via.motion.InterpolationMode.BLEND);
            else if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Ready", 1, 0f, 50f, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// 構え移動モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReadyMove(MotionDelegate.AddTagHandlerParam param)
    {
        // Moving with the weapon lowered skips lowering the weapon, and while
        // PlayerStatus.IsMoveRun is true it also skips codex and the enemy-triggered semi-aim.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReadyMove);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReadyMove;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkCoughStartHelper()) return;
            if (this.checkForceCodexInstallStartHelper()) return;
            if (this.checkForceCodexStartHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkDamageEm5540StartHelper()) return;

            // checkSemiAimStartHelper is the last check, so its result is not needed; it requests
            // Gun.ReadyToSemiAim itself when an enemy is detected and the shot is not blocked.
            if (!this.PlayerStatus.IsMoveRun)
            {
                if (this.checkCodexStartHelper()) return;

                // 構えているターゲットを検知
                this.checkSemiAimStartHelper();
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// 構えジョグ終了モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReadyJogEnd(MotionDelegate.AddTagHandlerParam param)
    {
        // Shorter check list than the idle states, with no cough, forced codex, item use,
        // inventory or semi-aim; it returns to Gun.Ready when the player keeps moving or the
        // motion ends.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReadyJogEnd);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReadyJogEnd;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkDamageEm5540StartHelper()) return;
            if (this.checkCodexStartHelper()) return;

            if (this.PlayerStatus.IsMove)
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
            else if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// 構えからラフ構えモーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReadyToSemiAim(MotionDelegate.AddTagHandlerParam param)
    {
        // Transition from ready into semi-aim, entered through checkSemiAimStartHelper; the casual
        // reticle is shown while the motion plays.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReadyToSemiAim);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReadyToSemiAim;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.CasualHold);

            // The laser sight starts off on entry and LateRun then copies
            // PlayerSequenceManager.isLaserSightActive each frame, so the sight follows the motion
            // sequence; without the manager it stays off.
            this.isLaserSightActive = false;
        };

        param.LateRun = (MotionDelegate.HandlerArg arg) => {
            this.isLaserSightActive = this.PlayerSequenceManager != null && this.PlayerSequenceManager.isLaserSightActive;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;

            // Running aborts the transition back to Gun.Ready; otherwise the semi-aim motion
            // follows only after the transition motion ends.
            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
            else if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// ラフ構え待機モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processSemiAimIdle(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(PlayerDefine.MotionTag.GunSemiAimIdle);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunSemiAimIdle;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.CasualHold);

            // The laser sight stays on for the whole semi-aim stance, and LateExit turns it off
            // again.
            this.isLaserSightActive = true;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkDownWeaponStartHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkDamageEm5540StartHelper()) return;
            // checkSemiAimEndHelper is the last check, so attack, reload or the Em5540 damage
            // start all take precedence over the stance timing out.
            if (this.checkSemiAimEndHelper()) return;

            // There is no motion-end check: the semi-aim stance lasts until a helper fires or the
            // player runs, which forces Gun.Ready.
            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// ラフ構え移動モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processSemiAimMove(MotionDelegate.AddTagHandlerParam param)
    {
        // Matches GunSemiAimIdle apart from the tag and actionID; doUpdate counts both toward
        // SemiAimElapsedTimer and the smoke condition, so standing and moving in semi-aim share
        // one timeout.
        param.Hashes.Add(PlayerDefine.MotionTag.GunSemiAimMove);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunSemiAimMove;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.CasualHold);

            this.isLaserSightActive = true;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkDownWeaponStartHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkDamageEm5540StartHelper()) return;
            if (this.checkSemiAimEndHelper()) return;

            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// ラフ構えから構えモーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processSemiAimToReady(MotionDelegate.AddTagHandlerParam param)
    {
        // Lowering from semi-aim can still jump into aim, guard, reload, attack or mode change;
        // here attack is checked before mode change, unlike in the ready states.
        param.Hashes.Add(PlayerDefine.MotionTag.GunSemiAimToReady);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunSemiAimToReady;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkChangeModeHelper()) return;

            // Three exits: running switches to Gun.Ready at once, walking switches when
            // isMotionEnd with ReadyInterpolationFrame as second argument reports true, and
            // standing waits for the plain isMotionEnd.
            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
            else if (this.PlayerStatus.IsMoveWalk && this.isMotionEnd(arg.LayerIndex, ReadyInterpolationFrame))
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
            else if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// 構え開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAimStart(MotionDelegate.AddTagHandlerParam param)
    {
        // Both ways into full aim share this handler; LateEnter tells them apart by arg.TagHash so
        // isAimStart is true for either.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReadyToAim);
        param.Hashes.Add(PlayerDefine.MotionTag.GunSemiAimToAim);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            if (arg.TagHash == PlayerDefine.MotionTag.GunReadyToAim)
                this.actionID = PlayerDefine.UpperActionID.GunReadyToAim;
            else
                this.actionID = PlayerDefine.UpperActionID.GunSemiAimToAim;

            this.requestReticleType(PlayerReticleController.ReticleType.Hold);

            // The weapon info menu is refreshed on every aim entry from the references kept by
            // updateWeaponInfo.
            this.dispOnWeaponInfoMenu();

            // 実装上の都合で武器情報取得時に検査出来ないため、ここで設定する
            if (this.WeaponGun != null)
                this.WeaponGun.onAimStart();

            this.isLaserSightActive = false;
        };

        param.LateRun = (MotionDelegate.HandlerArg arg) => {
            this.isLaserSightActive = this.PlayerSequenceManager != null && this.PlayerSequenceManager.isLaserSightActive;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            // Leaving aim is allowed only while isAimCancelAcceptedSequence is open, and reload,
            // mode change and attack wait for isAttackAcceptedSequence; item use, inventory and
            // guard are not checked while raising.
            var isAccepted = this.isAimCancelAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted)
            {
                if (this.checkAimEndHelper()) return;
            }
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            // モーション終了後、経由した状態のモーションを再生する
            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Aim", 1, 0f, AimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// 構え待機モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAimIdle(MotionDelegate.AddTagHandlerParam param)
    {
        // 特殊待機モーションを再生するタイマー
        var aimIdleSpTimer = new TinyTimer();

        // aimIdleSpTimer is captured like readyIdleSpTimer and restarted on each entry; its length
        // depends on UseAimIdleSpIntervalFirst as doUpdate maintains it.
        param.Hashes.Add(PlayerDefine.MotionTag.GunAimIdle);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunAimIdle;

            this.requestReticleType(PlayerReticleController.ReticleType.Hold);

            this.dispOnWeaponInfoMenu();

            // 特殊構え待機モーションを初めて再生するまでの時間か、そうでない場合はさらに乱数を加えた時間を計算する
            if (this.UseAimIdleSpIntervalFirst)
            {
                // Example: raising the weapon passes through GunReadyToAim, which doUpdate does
                // not count as aiming, so the flag is still true and the special aim idle comes
                // after 0.5 seconds.
                aimIdleSpTimer.set(this.AimIdleSpIntervalFirst);
            }
            else
            {
                // Returning from GunAimIdleSp or an aim attack finds the flag cleared, giving
                // AimIdleSpInterval + AimIdleSpIntervalRandom × genF32(), e.g. 10 + 5 × 0.2 = 11
                // seconds.
                var interval = this.AimIdleSpInterval + this.AimIdleSpIntervalRandom * random.genF32();
                aimIdleSpTimer.set(interval);
            }

            this.isLaserSightActive = true;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            aimIdleSpTimer.update();

            // Aim states drop guard, aim start and codex from the list; checkAimEndHelper precedes
            // reload and attack, so releasing aim or being blocked wins over firing in the same
            // frame.
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimEndHelper()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;

            // 特殊待機モーションを再生するまでの時間が経過したなら再生
            if (aimIdleSpTimer.isOver)
            {
                this.requestMotion("Gun.AimIdleSp", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// 構え待機モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAimIdleSp(MotionDelegate.AddTagHandlerParam param)
    {
        // Plays the special aim idle and returns to Gun.Aim when the player moves or the motion
        // ends, with the same checks as GunAimIdle.
        param.Hashes.Add(PlayerDefine.MotionTag.GunAimIdleSp);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunAimIdleSp;

            this.requestReticleType(PlayerReticleController.ReticleType.Hold);

            this.dispOnWeaponInfoMenu();

            this.isLaserSightActive = true;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimEndHelper()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;

            if (this.PlayerStatus.IsMove)
                this.requestMotion("Gun.Aim", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
            else if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Aim", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// 構え移動モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAimMove(MotionDelegate.AddTagHandlerParam param)
    {
        // Aim while moving requests no motion of its own; it leaves only through the helpers, in
        // the same order as GunAimIdle.
        param.Hashes.Add(PlayerDefine.MotionTag.GunAimMove);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunAimMove;

            this.requestReticleType(PlayerReticleController.ReticleType.Hold);

            this.dispOnWeaponInfoMenu();

            this.isLaserSightActive = true;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimEndHelper()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// 構え終了モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAimEnd(MotionDelegate.AddTagHandlerParam param)
    {
        // Handles both ways out of full aim; only the semi-aim variant gets the casual reticle and
        // the laser sight.
        param.Hashes.Add(PlayerDefine.MotionTag.GunAimToSemiAim);
        param.Hashes.Add(PlayerDefine.MotionTag.GunAimToReady);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            if (arg.TagHash == PlayerDefine.MotionTag.GunAimToSemiAim)
                this.actionID = PlayerDefine.UpperActionID.GunAimToSemiAim;
            else
                this.actionID = PlayerDefine.UpperActionID.GunAimToReady;

            this.hasTransitionToGuard = false;

            // isAimToSemiAim reads the actionID just assigned, so this branch follows the entering
            // tag hash.
            if (this.isAimToSemiAim)
            {
                this.requestReticleType(PlayerReticleController.ReticleType.CasualHold);
                this.isLaserSightActive = true;
            }
            else
            {
                this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
            }

            // エイム解除イベント
            var weapon = this.EquipManager.equipWeaponRight;
            // onAimEnd goes to whatever weapon is in the right hand, read through EquipManager
            // directly, and pairs with the WeaponGun.onAimStart call in processAimStart.
            if (weapon != null) weapon.onAimEnd();
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            // The acceptance flags are sampled first; guard availability follows
            // isGuardAcceptedSequence each frame and raising aim again needs
            // isAimAcceptedSequence.
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            // 移動時は以下を踏まないと何回モーション再生してもブレンドしない。モーションが終了したら改めて再生。
            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
            else if (this.isAimToSemiAim)
            {
                // At motion end the semi-aim exit continues to Gun.SemiAim and the ready exit to
                // Gun.Ready.
                if (this.isMotionEnd(arg.LayerIndex))
                    this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
            }
            else
            {
                if (this.isMotionEnd(arg.LayerIndex))
                    this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// ガード開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processGuardStart(MotionDelegate.AddTagHandlerParam param)
    {
        // Item use, inventory and lowering the guard are accepted only while
        // isGuardCancelAcceptedSequence is open; otherwise the motion plays to its end and moves
        // on to Gun.Guard.
        param.Hashes.Add(PlayerDefine.MotionTag.GunGuardStart);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunGuardStart;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            var hasCancelSequence = this.isGuardCancelAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (hasCancelSequence)
            {
                if (this.checkUseItemHelper()) return;
                if (this.checkInventoryStartHelper()) return;
                if (this.checkGuardEndHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Guard", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
        };
    }

    /// <summary>
    /// ガード待機モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processGuard(MotionDelegate.AddTagHandlerParam param)
    {
        // Holding guard lasts while the Guard command stays requested; checkGuardEndHelper
        // requests Gun.GuardEnd the first frame it is not.
        param.Hashes.Add(PlayerDefine.MotionTag.GunGuard);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunGuard;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkInventoryStartHelper()) return;

            this.checkGuardEndHelper();
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
        };
    }

    /// <summary>
    /// ガード終了モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processGuardEnd(MotionDelegate.AddTagHandlerParam param)
    {
        // Lowering the guard returns to Gun.SemiAim at motion end, not to ready; meanwhile the
        // laser sight follows PlayerSequenceManager as in the other transition states.
        param.Hashes.Add(PlayerDefine.MotionTag.GunGuardEnd);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunGuardEnd;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.isLaserSightActive = false;
        };

        param.LateRun = (MotionDelegate.HandlerArg arg) => {
            this.isLaserSightActive = this.PlayerSequenceManager != null && this.PlayerSequenceManager.isLaserSightActive;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
                if (this.checkInventoryStartHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            // Guard can be raised again during the lowering motion once isGuardAcceptedSequence
            // opens.
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                // Mode change is not offered while lowering the guard, only reload and attack.
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };
        
        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// 攻撃モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAttack(MotionDelegate.AddTagHandlerParam param)
    {
        // Fire from outside full aim: LateEnter fires one shot, and a new press re-requests
        // Gun.Attack through checkAttackHelper.
        param.Hashes.Add(PlayerDefine.MotionTag.GunAttack);

        // processAimAttack and processReloadRepeat set the same exit mode; these three are the
        // handlers whose motion can be requested again from inside itself.
        param.ExitMode = MotionDelegate.ExitModeEnum.TransitionOfMotion;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunAttack;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.Firing);

            this.dispOnWeaponInfoMenu();
            // shootStart precedes the first shoot on entry, and LateExit pairs it with shootEnd.
            this.shootStart();
            this.shoot(false);
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            // Aim may start when either aim or attack input is accepted, so raising the weapon can
            // cut into a shot's recovery.
            if (isAccepted || hasAttackSequenceAccepted)
            {
                if (this.checkAimStartHelper()) return;
            }
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            // At motion end the player lands in semi-aim, where SemiAimElapsedTimer starts
            // counting.
            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.shootEnd();
        };
    }

    /// <summary>
    /// 攻撃モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAttackLoop(MotionDelegate.AddTagHandlerParam param)
    {
        // shootTimer and isShootEnd are captured locals reset on each entry; isShootEnd records
        // that the magazine ran dry and shootEnd was already called.
        var shootTimer = 0f;
        var isShootEnd = false;

        param.Hashes.Add(PlayerDefine.MotionTag.GunAttackLoop);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunAttackLoop;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.Firing);

            this.dispOnWeaponInfoMenu();
            this.shootStart();
            this.shoot(false);

            shootTimer = 0f;
            isShootEnd = false;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted)
            {
                if (this.checkAimStartHelper()) return;
            }
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;

            // The loop returns to Gun.SemiAim as soon as AttackRightOn is no longer requested or
            // the magazine emptied on an earlier frame.
            if (isShootEnd || !this.commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRightOn))
            {
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
            }
            else if (!isShootEnd && this.WeaponGun != null)
            {
                // Example: shootTimer at 0.05 plus a 0.17-second frame gives 0.22, which fires two
                // shots in 0.1 steps and keeps 0.02 for the next frame, so a long frame fires
                // several shots at once.
                shootTimer += Application.ElapsedSecond;

                // 射撃レートに従って射撃
                while (0.1f <= shootTimer)
                {
                    shootTimer -= 0.1f;

                    // The magazine is checked before each shot; on empty, shootEnd is called once
                    // here and the flag keeps LateExit from calling it again.
                    isShootEnd = this.WeaponGun.isMagazineEmpty;
                    if (isShootEnd)
                    {
                        this.shootEnd();
                        break;
                    }
                    this.shoot(false);
                }
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            if (!isShootEnd)
                this.shootEnd();
        };
    }

    /// <summary>
    /// 構え攻撃モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAimAttack(MotionDelegate.AddTagHandlerParam param)
    {
        // Aimed counterpart of processAttack: shots go through shoot(true), leaving aim needs
        // isAimCancelAcceptedSequence or isAttackAcceptedSequence, and motion end returns to
        // Gun.Aim.
        param.Hashes.Add(PlayerDefine.MotionTag.GunAimAttack);

        param.ExitMode = MotionDelegate.ExitModeEnum.TransitionOfMotion;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {        
            this.actionID = PlayerDefine.UpperActionID.GunAimAttack;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.Firing);

            this.dispOnWeaponInfoMenu();
            this.shootStart();
            this.shoot(true);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => { 
            var isAccepted = this.isAimCancelAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || hasAttackSequenceAccepted)
            {
                if (this.checkAimEndHelper()) return;
            }
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.Aim", 1, 0f, AimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.shootEnd();
        };
    }

    /// <summary>
    /// 構え攻撃モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processAimAttackLoop(MotionDelegate.AddTagHandlerParam param)
    {
        // Aimed counterpart of processAttackLoop with the same 0.1-second step; releasing fire
        // returns to Gun.Aim, and aim end is checked only while isAimCancelAcceptedSequence is
        // open.
        var shootTimer = 0f;
        var isShootEnd = false;

        param.Hashes.Add(PlayerDefine.MotionTag.GunAimAttackLoop);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {        
            this.actionID = PlayerDefine.UpperActionID.GunAimAttackLoop;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.Firing);

            this.dispOnWeaponInfoMenu();
            this.shootStart();
            this.shoot(true);

            shootTimer = 0f;
            isShootEnd = false;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => { 
            var isCancel = this.isAimCancelAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isCancel)
            {
                if (this.checkAimEndHelper()) return;
            }
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;

            if (isShootEnd || !this.commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRightOn))
            {
                this.requestMotion("Gun.Aim", 1, 0f, AimInterpolationFrame, via.motion.InterpolationMode.BLEND);
            }
            else if (!isShootEnd && this.WeaponGun != null)
            {
                shootTimer += Application.ElapsedSecond;

                // 射撃レートに従って射撃
                while (0.1f <= shootTimer)
                {
                    shootTimer -= 0.1f;

                    isShootEnd = this.WeaponGun.isMagazineEmpty;
                    if (isShootEnd)
                    {
                        this.shootEnd();
                        break;
                    }
                    this.shoot(true);
                }
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            if (!isShootEnd)
                this.shootEnd();
        };
    }

    /// <summary>
    /// リロードモーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReload(MotionDelegate.AddTagHandlerParam param)
    {
        // Both single-reload variants share this handler and record GunReload; checkReloadHelper
        // picks GunReloadSp when PlayerStatus.isLArmCut is true.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReload);
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadSp);

        // リロード完了イベントを処理済みならtrue
        bool isReloadCompleted = false;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReload;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();

            this.isLaserSightActive = false;

            // Cleared on entry so each reload motion loads once, even while
            // isReloadCompletedSequence stays true over later frames.
            isReloadCompleted = false;
        };

        param.LateRun = (MotionDelegate.HandlerArg arg) => {
            this.isLaserSightActive = this.PlayerSequenceManager != null && this.PlayerSequenceManager.isLaserSightActive;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;

            // リロード完了イベント
            if (!isReloadCompleted && this.isReloadCompletedSequence)
            {
                isReloadCompleted = true;
                // The overload without a count is used only here; the repeat and double-barrel
                // handlers call reload(1) once per motion.
                this.reload();
            }

            // The completion event is handled before the put-away check, so a reload that reached
            // its event is kept even if the weapon is put away in the same frame.
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            // Reload itself is not re-checked while reloading; aim, guard, mode change and attack
            // can interrupt once their sequence flags open.
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };
        
        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            this.isLaserSightActive = false;
        };
    }

    /// <summary>
    /// リロード連続開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadRepeatStart(MotionDelegate.AddTagHandlerParam param)
    {
        // First motion of the round-by-round reload that getReloadType assigns to Shotgun_M37 and
        // Shotgun_M37S; it loads one round at its completion event and then continues or finishes.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadRepeatStart);

        // リロード完了イベントを処理済みならtrue
        bool isReloadCompleted = false;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadRepeatStart;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();

            isReloadCompleted = false;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;

            // リロード完了イベント
            if (!isReloadCompleted && this.isReloadCompletedSequence)
            {
                isReloadCompleted = true;
                // Loads exactly one round; isReloadable decides at motion end whether another
                // Gun.ReloadRepeat follows.
                this.reload(1);
            }

            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
            {
                // Example: if two rounds are missing and isReloadable stays true until both are
                // in, the start loads one, one Gun.ReloadRepeat loads the second, and the next
                // check requests Gun.ReloadRepeatEnd.
                if (this.isReloadable)
                    this.requestMotion("Gun.ReloadRepeat", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
                else
                    this.requestMotion("Gun.ReloadRepeatEnd", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// リロード連続モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadRepeat(MotionDelegate.AddTagHandlerParam param)
    {
        // Each pass loads one round and, while isReloadable holds, requests its own motion again,
        // so the chain repeats until no more can be loaded.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadRepeat);

        param.ExitMode = MotionDelegate.ExitModeEnum.TransitionOfMotion;

        // リロード完了イベントを処理済みならtrue
        bool isReloadCompleted = false;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadRepeat;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();

            isReloadCompleted = false;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;

            // リロード完了イベント
            if (!isReloadCompleted && this.isReloadCompletedSequence)
            {
                isReloadCompleted = true;
                this.reload(1);
            }

            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
            {
                if (this.isReloadable)
                    this.requestMotion("Gun.ReloadRepeat", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
                else
                    this.requestMotion("Gun.ReloadRepeatEnd", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// リロード連続終了モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadRepeatEnd(MotionDelegate.AddTagHandlerParam param)
    {
        // Closing motion of the round-by-round reload; it loads nothing and goes to Gun.SemiAim at
        // motion end, and in the reload states checkAimStartHelper listens to AimTrigger.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadRepeatEnd);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadRepeatEnd;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// リロードダブル開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadDBStart(MotionDelegate.AddTagHandlerParam param)
    {
        // Opening motion of the Shotgun_DB reload; it loads nothing itself and picks the next
        // motion at motion end.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadDBStart);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadDBStart;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
            {
                if (this.isReloadable)
                {
                    // WeaponGun is non-null here because isReloadable is false without it; an
                    // empty magazine goes through Gun.ReloadDBOver and later Gun.ReloadDBUnder for
                    // two rounds, otherwise only Gun.ReloadDBUnder loads one, over 3 blend frames.
                    if (this.WeaponGun.isMagazineEmpty)
                        this.requestMotion("Gun.ReloadDBOver", 1, 0f, ReloadInterpolationFrame / 10, via.motion.InterpolationMode.BLEND);
                    else
                        this.requestMotion("Gun.ReloadDBUnder", 1, 0f, ReloadInterpolationFrame / 10, via.motion.InterpolationMode.BLEND);
                }
                else
                {
                    // A gun that cannot be reloaded skips both loading motions and finishes at
                    // once.
                    this.requestMotion("Gun.ReloadDBEnd", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
                }
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// リロードダブル上モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadDBOver(MotionDelegate.AddTagHandlerParam param)
    {
        // Loads one round, then continues to Gun.ReloadDBOverToUnder if a second can still be
        // loaded, else to Gun.ReloadDBEnd.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadDBOver);

        // リロード完了イベントを処理済みならtrue
        bool isReloadCompleted = false;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadDBOver;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();

            isReloadCompleted = false;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;

            // リロード完了イベント
            if (!isReloadCompleted && this.isReloadCompletedSequence)
            {
                isReloadCompleted = true;
                this.reload(1);
            }

            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
            {
                if (this.isReloadable)
                    this.requestMotion("Gun.ReloadDBOverToUnder", 1, 0f, ReloadInterpolationFrame / 10, via.motion.InterpolationMode.BLEND);
                else
                    this.requestMotion("Gun.ReloadDBEnd", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// リロードダブル上から下モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadDBOverToUnder(MotionDelegate.AddTagHandlerParam param)
    {
        // Bridge between the two loads; it loads nothing and always continues to Gun.ReloadDBUnder
        // at motion end.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadDBOverToUnder);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadDBOverToUnder;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.ReloadDBUnder", 1, 0f, ReloadInterpolationFrame / 10, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// リロードダブル下モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadDBUnder(MotionDelegate.AddTagHandlerParam param)
    {
        // Loads one round and then always requests Gun.ReloadDBEnd, whatever isReloadable says.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadDBUnder);

        // リロード完了イベントを処理済みならtrue
        bool isReloadCompleted = false;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadDBUnder;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();

            isReloadCompleted = false;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;

            // リロード完了イベント
            if (!isReloadCompleted && this.isReloadCompletedSequence)
            {
                isReloadCompleted = true;
                this.reload(1);
            }

            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.ReloadDBEnd", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// リロードダブル終了モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processReloadDBEnd(MotionDelegate.AddTagHandlerParam param)
    {
        // Finishes the double-barrel reload and returns to Gun.SemiAim.
        param.Hashes.Add(PlayerDefine.MotionTag.GunReloadDBEnd);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunReloadDBEnd;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// モード変更モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processChangeMode(MotionDelegate.AddTagHandlerParam param)
    {
        // The local named isReloadCompleted guards changeMode() here: the completion sequence
        // triggers one mode change per entry, and LateEnter clears the flag.
        param.Hashes.Add(PlayerDefine.MotionTag.GunChangeMode);

        // モード変更完了イベントを処理済みならtrue
        bool isReloadCompleted = false;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunChangeMode;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            this.dispOnWeaponInfoMenu();

            isReloadCompleted = false;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;

            // モード変更完了イベント
            if (!isReloadCompleted && this.isReloadCompletedSequence)
            {
                isReloadCompleted = true;
                this.changeMode();
            }

            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                // checkChangeModeHelper remains in the list, so another mode change can start from
                // within this motion once attack input is accepted.
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.SemiAim", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// ガードダメージ開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processGuardDamage(MotionDelegate.AddTagHandlerParam param)
    {
        // Guard hit reaction without item use or inventory; at motion end it requests
        // Gun.ReadyStart, passing through the ready-start handler again.
        param.Hashes.Add(PlayerDefine.MotionTag.GunGuardDamage);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunGuardDamage;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (this.checkPutWeaponAwayHelper()) return;
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.ReadyStart", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// ダメージ開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processDamage(MotionDelegate.AddTagHandlerParam param)
    {
        // Four directional hit motions share one actionID; unlike guard damage there is no
        // put-away check, and it also ends in Gun.ReadyStart.
        param.Hashes.Add(PlayerDefine.MotionTag.GunDamageF);
        param.Hashes.Add(PlayerDefine.MotionTag.GunDamageL);
        param.Hashes.Add(PlayerDefine.MotionTag.GunDamageR);
        param.Hashes.Add(PlayerDefine.MotionTag.GunDamageB);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunDamage;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.ReadyStart", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// EM5540ダメージ開始開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processDamageSpEm5540Start(MotionDelegate.AddTagHandlerParam param)
    {
        // Starts the Em5540 damage sequence and sets isEm5550ArmSetActive, which stays set until
        // processDamageSpEm5540End clears it.
        param.Hashes.Add(PlayerDefine.MotionTag.GunDamageSpEm5540Start);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunDamageSpEm5540Start;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            if (this.PlayerDamageController != null)
                this.PlayerDamageController.isEm5550ArmSetActive = true;
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            // モーション終了後、EM5540のダメージが無効なら終了、有効ならダメージ中のモーションを再生する
            if (this.isMotionEnd(arg.LayerIndex))
            {
                // Example: if isDamageSpEm5540Effective is already false when the start motion
                // ends, the end motion is requested and the held motion is skipped.
                if (this.checkDamageEm5540EndHelper()) return;
                this.requestMotion("Gun.DamageSpEm5540", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// EM5540ダメージ開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processDamageSpEm5540(MotionDelegate.AddTagHandlerParam param)
    {
        // Held phase with no motion-end check; it lasts until checkDamageEm5540EndHelper sees
        // isDamageSpEm5540Effective turn false or another helper fires.
        param.Hashes.Add(PlayerDefine.MotionTag.GunDamageSpEm5540);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunDamageSpEm5540;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            this.checkDamageEm5540EndHelper();
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// EM5540ダメージ終了モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processDamageSpEm5540End(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(PlayerDefine.MotionTag.GunDamageSpEm5540End);

        // isEm5550Swept makes the arm set switch off once per entry, either at frame 77 in Run or
        // in LateExit when the motion is left earlier.
        var isEm5550Swept = false;

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunDamageSpEm5540End;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);

            isEm5550Swept = false;
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            // モーションの所定フレームに達したらアームセットを無効に切り替える
            if (!isEm5550Swept && 77 <= this.getMotionFrame(arg.LayerIndex))
            {
                isEm5550Swept = true;
                if (this.PlayerDamageController != null)
                    this.PlayerDamageController.isEm5550ArmSetActive = false;
            }

            // The flags are sampled after the frame check, so the arm set is cleared even on a
            // frame where a helper then leaves the motion.
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
                this.requestMotion("Gun.ReadyStart", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;

            // 所定フレームに達する前に抜けた場合、ここでアームセットを無効に切り替える
            if (!isEm5550Swept)
            {
                if (this.PlayerDamageController != null)
                    this.PlayerDamageController.isEm5550ArmSetActive = false;
            }
        };
    }

    /// <summary>
    /// コーデックス開始モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processCodexStart(MotionDelegate.AddTagHandlerParam param)
    {
        // Codex entry has no put-away check; at motion end checkCodexEndHelper may end it at once,
        // otherwise Gun.Codex is requested.
        param.Hashes.Add(PlayerDefine.MotionTag.GunCodexStart);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.GunCodexStart;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
            {
                if (this.checkCodexEndHelper()) return;
                this.requestMotion("Gun.Codex", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// コーデックス待機モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processCodexIdle(MotionDelegate.AddTagHandlerParam param)
    {
        // Codex idle and move use the idle-style list without forced codex install, Em5540 damage
        // or semi-aim, and leave through checkCodexEndHelper or by running into Gun.Ready.
        param.Hashes.Add(PlayerDefine.MotionTag.GunCodexIdle);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunCodexIdle;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkCoughStartHelper()) return;
            if (this.checkForceCodexStartHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkDownWeaponStartHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkCodexEndHelper()) return;

            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// コーデックス移動モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processCodexMove(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(PlayerDefine.MotionTag.GunCodexMove);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunCodexMove;
            this.hasTransitionToGuard = true;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };

        param.Run = (MotionDelegate.HandlerArg arg) => {
            if (this.checkPutWeaponAwayHelper()) return;
            if (this.checkCoughStartHelper()) return;
            if (this.checkForceCodexStartHelper()) return;
            if (this.checkUseItemHelper()) return;
            if (this.checkDownWeaponStartHelper()) return;
            if (this.checkInventoryStartHelper()) return;
            if (this.checkAimStartHelper()) return;
            if (this.tryGuardStart()) return;
            if (this.checkReloadHelper()) return;
            if (this.checkChangeModeHelper()) return;
            if (this.checkAttackHelper()) return;
            if (this.checkCodexEndHelper()) return;

            if (this.PlayerStatus.IsMoveRun)
                this.requestMotion("Gun.Ready", 1, 0f, ReadyInterpolationFrame, via.motion.InterpolationMode.BLEND);
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// コーデックス終了モーション処理のハンドラを設定
    /// </summary>
    /// <param name="param"></param>
    private void processCodexEnd(MotionDelegate.AddTagHandlerParam param)
    {
        // At motion end checkCodexStartHelper can restart codex directly; otherwise Gun.ReadyStart
        // is requested.
        param.Hashes.Add(PlayerDefine.MotionTag.GunCodexEnd);

        param.LateEnter = (MotionDelegate.HandlerArg arg) => {
            this.actionID = PlayerDefine.UpperActionID.GunCodexEnd;
            this.hasTransitionToGuard = false;

            this.requestReticleType(PlayerReticleController.ReticleType.NoHold);
        };
    
        param.Run = (MotionDelegate.HandlerArg arg) => {
            var isAccepted = this.isAimAcceptedSequence;
            this.hasTransitionToGuard = this.isGuardAcceptedSequence;
            var hasAttackSequenceAccepted = this.isAttackAcceptedSequence;
            if (isAccepted || this.hasTransitionToGuard || hasAttackSequenceAccepted)
            {
                if (this.checkUseItemHelper()) return;
            }
            if (isAccepted && this.checkAimStartHelper()) return;
            if (this.hasTransitionToGuard && this.tryGuardStart()) return;
            if (hasAttackSequenceAccepted)
            {
                if (this.checkReloadHelper()) return;
                if (this.checkChangeModeHelper()) return;
                if (this.checkAttackHelper()) return;
            }

            if (this.isMotionEnd(arg.LayerIndex))
            {
                if (this.checkCodexStartHelper()) return;
                this.requestMotion("Gun.ReadyStart", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            }
        };

        param.LateExit = (MotionDelegate.HandlerArg arg) => { 
            this.actionID = PlayerDefine.UpperActionID.Unknown;
            this.hasTransitionToGuard = false;
        };
    }

    /// <summary>
    /// アイテム使用への遷移検査を行う
    /// </summary>
    private bool checkUseItemHelper()
    {
        // PlayerWeaponChange is looked up on every call rather than cached; a missing component
        // simply means no item use.
        var playerWeaponChange = this.GameObject.getComponent<PlayerWeaponChange>();
        if (playerWeaponChange != null && playerWeaponChange.tryUseItem())
            return true;
        return false;
    }

    /// <summary>
    /// 構えている目標がいるなら構え開始モーション遷移を行う
    /// </summary>
    private bool checkSemiAimStartHelper()
    {
        // A blocked shot suppresses semi-aim even with an enemy detected, so the weapon stays
        // lowered in front of a close obstacle or a close non-threatening enemy.
        if (checkUnshootable()) return false;

        if (this.PlayerStatus.isEnemyDetected)
        {
            this.requestMotion("Gun.ReadyToSemiAim", 1, 0f, AimInterpolationFrame / 2, via.motion.InterpolationMode.BLEND);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 持続時間を過ぎたか射撃不能ならラフ構え終了モーション遷移を行う
    /// </summary>
    private bool checkSemiAimEndHelper()
    {
        // The negated comparison holds once SemiAimElapsedTimer ≥ SemiAimDuration, e.g. 2.0 ≥ 2; a
        // blocked shot ends semi-aim early, and codex replaces the lowering motion if it can
        // start.
        if (!(this.SemiAimDuration > this.SemiAimElapsedTimer) || checkUnshootable())
        {
            if (this.checkCodexStartHelper()) return true;

            this.requestMotion("Gun.SemiAimToReady", 1, 0f, AimInterpolationFrame / 2, via.motion.InterpolationMode.BLEND);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 構え開始モーション遷移検査を行う
    /// </summary>
    private bool checkAimStartHelper()
    {
        // Returning false while unshootable lets callers fall through to their next check instead
        // of ending the frame.
        if (checkUnshootable()) return false;

        // The current state picks input and motion: ready-type and codex states use Aim with
        // Gun.ReadyToAim, reload states use AimTrigger, and all others, such as semi-aim, attack,
        // guard end or damage, use Aim with Gun.SemiAimToAim over 3 frames.
        switch (this.actionID)
        {
            // 構え開始系、コーデックス
            case PlayerDefine.UpperActionID.GunReadyStart:
            case PlayerDefine.UpperActionID.GunReadyIdle:
            case PlayerDefine.UpperActionID.GunReadyIdleSp:
            case PlayerDefine.UpperActionID.GunReadyMove:
            case PlayerDefine.UpperActionID.GunReadyJogStart:
            case PlayerDefine.UpperActionID.GunSemiAimToReady:
            case PlayerDefine.UpperActionID.GunCodexIdle:
            case PlayerDefine.UpperActionID.GunCodexMove:
                if (this.commandUpdater.isRequested(Command.PlayerCommandID.Aim))
                {
                    this.requestMotion("Gun.ReadyToAim", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
                    return true;
                }
                break;

            // リロード系
            case PlayerDefine.UpperActionID.GunReload:
            case PlayerDefine.UpperActionID.GunReloadRepeatStart:
            case PlayerDefine.UpperActionID.GunReloadRepeat:
            case PlayerDefine.UpperActionID.GunReloadRepeatEnd:
                if (this.commandUpdater.isRequested(Command.PlayerCommandID.AimTrigger))
                {
                    this.requestMotion("Gun.ReadyToAim", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
                    return true;
                }
                break;

            // 構え開始系以外
            default:
                if (this.commandUpdater.isRequested(Command.PlayerCommandID.Aim))
                {
                    this.requestMotion("Gun.SemiAimToAim", 1, 0f, 3f, via.motion.InterpolationMode.BLEND);
                    return true;
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// 構え終了モーション遷移検査を行う
    /// </summary>
    private bool checkAimEndHelper()
    {
        // Being unshootable lowers straight to ready, and it is tested before the Aim command so
        // it wins even while Aim is requested.
        if (checkUnshootable())
        {
            this.requestMotion("Gun.AimToReady", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            return true;
        }

        if (!this.commandUpdater.isRequested(Command.PlayerCommandID.Aim))
        {
            this.requestMotion("Gun.AimToSemiAim", 1, 0f, 3f, via.motion.InterpolationMode.BLEND);
            return true;
        }

        return false;
    }

    /// <summary>
    /// ガード終了モーション遷移検査を行う
    /// </summary>
    private bool checkGuardEndHelper()
    {
        // Guard ends the first frame the Guard command is no longer requested, with no minimum
        // hold time here.
        if (!this.commandUpdater.isRequested(Command.PlayerCommandID.Guard))
        {
            this.requestMotion("Gun.GuardEnd", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 攻撃モーション遷移検査を行う
    /// </summary>
    private bool checkAttackHelper()
    {
        // Returns false while unshootable, so callers such as processAttack fall through to their
        // motion-end handling instead of firing.
        if (checkUnshootable()) return false;

        if (this.WeaponGun != null)
        {
            // 弾切れで攻撃入力があった場合、火炎放射器は継続攻撃と見做し、それ以外は空撃ちする
            var isAR2 = false;
            // Without an AttackRight request an empty magazine does nothing; with one, the Burner
            // is marked so the Loop case starts even without AttackRightOn, and other weapons
            // dry-fire in the listed states and return false, leaving reload to checkReloadHelper,
            // which most callers test first.
            if (this.WeaponGun.isMagazineEmpty)
            {
                if (this.commandUpdater.isRequested(Command.PlayerCommandID.AttackRight))
                {
                    var weaponID = this.WeaponGun.weaponID;
                    if (weaponID == WeaponID.Burner)
                    {
                        isAR2 = true;
                    }
                    else
                    {
                        switch (this.actionID)
                        {
                            case PlayerDefine.UpperActionID.GunReadyToSemiAim:
                            case PlayerDefine.UpperActionID.GunSemiAimIdle:
                            case PlayerDefine.UpperActionID.GunSemiAimMove:
                            case PlayerDefine.UpperActionID.GunReadyToAim:
                            case PlayerDefine.UpperActionID.GunSemiAimToAim:
                            case PlayerDefine.UpperActionID.GunAimIdle:
                            case PlayerDefine.UpperActionID.GunAimIdleSp:
                            case PlayerDefine.UpperActionID.GunAimMove:
                            case PlayerDefine.UpperActionID.GunAimToSemiAim:
                            case PlayerDefine.UpperActionID.GunAttack:
                            case PlayerDefine.UpperActionID.GunAttackLoop:
                            case PlayerDefine.UpperActionID.GunAimAttack:
                            case PlayerDefine.UpperActionID.GunAimAttackLoop:
                                this.WeaponGun.shootNoneBullet();
                                break;
                        }
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Each attack type listens to a different command: Single to AttackRight, Burst and
            // Loop to AttackRightOn, or the Burner mark.
            switch (this.getAttackType())
            {
                case AttackType.Single:
                    if (this.commandUpdater.isRequested(Command.PlayerCommandID.AttackRight))
                    {
                        switch (this.actionID)
                        {
                            case PlayerDefine.UpperActionID.GunReadyToAim:
                            case PlayerDefine.UpperActionID.GunSemiAimToAim:
                            case PlayerDefine.UpperActionID.GunAimIdle:
                            case PlayerDefine.UpperActionID.GunAimIdleSp:
                            case PlayerDefine.UpperActionID.GunAimMove:
                            case PlayerDefine.UpperActionID.GunAimAttack:
                                // The zero blend starts the shot at once; GunAimAttack is listed
                                // so a new press re-requests Gun.AimAttack from within an aimed
                                // shot.
                                this.requestMotion("Gun.AimAttack", 1, 0f, 0f, via.motion.InterpolationMode.BLEND);
                                break;
                            default:
                                this.requestMotion("Gun.Attack", 1, 0f, 0f, via.motion.InterpolationMode.BLEND);
                                break;
                        }
                        return true;
                    }
                    break;
                case AttackType.Burst:
                    if (this.commandUpdater.isRequested(Command.PlayerCommandID.AttackRightOn))
                    {
                        switch (this.actionID)
                        {
                            case PlayerDefine.UpperActionID.GunReadyToAim:
                            case PlayerDefine.UpperActionID.GunSemiAimToAim:
                            case PlayerDefine.UpperActionID.GunAimIdle:
                            case PlayerDefine.UpperActionID.GunAimIdleSp:
                            case PlayerDefine.UpperActionID.GunAimMove:
                            case PlayerDefine.UpperActionID.GunAimAttack:
                                this.requestMotion("Gun.AimAttack", 1, 0f, 0f, via.motion.InterpolationMode.BLEND);
                                break;
                            default:
                                this.requestMotion("Gun.Attack", 1, 0f, 0f, via.motion.InterpolationMode.BLEND);
                                break;
                        }
                        return true;
                    }
                    break;
                // Only the raise, idle and move aim states go to Gun.AimAttackLoop; semi-aim
                // states blend over SemiAimInterpolationFrame and any other state over 5 frames
                // into Gun.AttackLoop.
                case AttackType.Loop:
                    if (this.commandUpdater.isRequested(Command.PlayerCommandID.AttackRightOn) || isAR2)
                    {
                        switch (this.actionID)
                        {
                            case PlayerDefine.UpperActionID.GunReadyToAim:
                            case PlayerDefine.UpperActionID.GunSemiAimToAim:
                            case PlayerDefine.UpperActionID.GunAimIdle:
                            case PlayerDefine.UpperActionID.GunAimIdleSp:
                            case PlayerDefine.UpperActionID.GunAimMove:
                                this.requestMotion("Gun.AimAttackLoop", 1, 0f, AimInterpolationFrame, via.motion.InterpolationMode.BLEND);
                                break;
                            case PlayerDefine.UpperActionID.GunSemiAimIdle:
                            case PlayerDefine.UpperActionID.GunSemiAimMove:
                                this.requestMotion("Gun.AttackLoop", 1, 0f, SemiAimInterpolationFrame, via.motion.InterpolationMode.BLEND);
                                break;
                            default:
                                this.requestMotion("Gun.AttackLoop", 1, 0f, 5f, via.motion.InterpolationMode.BLEND);
                                break;
                        }
                        return true;
                    }
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// リロード開始モーション遷移検査を行う
    /// </summary>
    private bool checkReloadHelper()
    {
        if (this.WeaponGun != null)
        {
            // Reload starts from the Reload command or an AttackRight press on an empty magazine;
            // the weapon menu is shown even when isReloadable then refuses.
            if (this.commandUpdater.isRequested(Command.PlayerCommandID.Reload) ||
                (this.WeaponGun.isMagazineEmpty && this.commandUpdater.isRequested(Command.PlayerCommandID.AttackRight)))
            {
                this.dispOnWeaponInfoMenu();

                if (this.isReloadable)
                {
                    // getReloadType sends Shotgun_M37 and Shotgun_M37S to the repeat chain and
                    // Shotgun_DB to the double chain; every other weapon uses the single reload.
                    switch (this.getReloadType())
                    {
                        case ReloadType.Single:
                            if (this.PlayerStatus.isLArmCut)
                                this.requestMotion("Gun.ReloadSp", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
                            else
                                this.requestMotion("Gun.Reload", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
                            return true;
                        case ReloadType.Repeat:
                            this.requestMotion("Gun.ReloadRepeatStart", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
                            return true;
                        case ReloadType.DB:
                            this.requestMotion("Gun.ReloadDBStart", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
                            return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// モード変更開始モーション遷移検査を行う
    /// </summary>
    private bool checkChangeModeHelper()
    {
        // As with reload, the menu is shown on the request even if isModeChangeable then refuses
        // the change.
        if (this.WeaponGun != null &&
            this.commandUpdater.isRequested(Command.PlayerCommandID.ChangeMode))
        {
            this.dispOnWeaponInfoMenu();

            if (this.isModeChangeable)
            {
                this.requestMotion("Gun.ChangeMode", 1, 0f, ReloadInterpolationFrame, via.motion.InterpolationMode.BLEND);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// EM5540ダメージ開始モーション遷移検査を行う
    /// </summary>
    private bool checkDamageEm5540StartHelper()
    {
        // An effective Em5540 damage starts the sequence; if it is no longer effective but the arm
        // set is still active, the end motion is requested so processDamageSpEm5540End clears it.
        if (this.PlayerStatus.isDamageSpEm5540Effective)
        {
            this.requestMotion("Gun.DamageSpEm5540Start", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            return true;
        }

        if (this.PlayerDamageController != null && this.PlayerDamageController.isEm5550ArmSetActive)
        {
            this.requestMotion("Gun.DamageSpEm5540End", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            return true;
        }

        return false;
    }

    /// <summary>
    /// EM5540ダメージ終了モーション遷移検査を行う
    /// </summary>
    private bool checkDamageEm5540EndHelper()
    {
        // Used by the start and held phases; it returns true only after requesting the end motion.
        if (!this.PlayerStatus.isDamageSpEm5540Effective)
        {
            this.requestMotion("Gun.DamageSpEm5540End", 1, 0f, 10f, via.motion.InterpolationMode.BLEND);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The new and old weapons are not read; the references are rebuilt from EquipManager and the
    /// menu refreshed.
    /// </summary>
    void onEquipWeaponChanged(Weapon newWeapon, Weapon oldWeapon)
    {
        this.updateWeaponInfo();
        this.dispOnWeaponInfoMenu();
    }

    void gatherComponents()
    {
        // PlayerStatus comes from Util.getCharacterStatus rather than getComponent; the others are
        // components on the same GameObject and may be null.
        this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.GameObject);
        this.PlayerCamera = this.GameObject.getComponent<PlayerCamera>();
        this.PlayerDamageController = this.GameObject.getComponent<PlayerDamageController>();
        this.EquipManager = this.GameObject.getComponent<EquipManager>();
        this.Inventory = this.GameObject.getComponent<Inventory>();
        this.MotionManager = this.GameObject.getComponent<MotionManager>();
        this.PlayerSequenceManager = this.GameObject.getComponent<PlayerSequenceManager>();
    }

    void releaseComponents()
    {
        // Only the gathered components are cleared; the weapon references keep their last values.
        this.PlayerStatus = null;
        this.PlayerCamera = null;
        this.PlayerDamageController = null;
        this.EquipManager = null;
        this.Inventory = null;
        this.MotionManager = null;
        this.PlayerSequenceManager = null;
    }

    /// <summary>
    /// すぐ前に目標が迫って射撃不能な場合trueを返す
    /// </summary>
    bool checkUnshootable()
    {
        // 同一フレーム内で判定済みならその結果を返す
        if (this.IsUnshootableChecked)
            return this.IsUnshootable;
        // The flag is set before casting so every exit below, including the no-camera case, stores
        // its result in IsUnshootable for reuse.
        this.IsUnshootableChecked = true;

        if (this.PlayerCamera != null)
        {
            // 射撃用のレイを取得
            var ray = this.PlayerCamera.shootRay;

            // すぐ前に障害物が立ち塞がっているかを判定し、有効なら射撃不能
            var castLength = this.UnshootableCheckDistance;
            var result = new app.Collision.CollisionSystem.HitResult();
            if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(
                ray.from, ray.dir, castLength, ref result, Collision.CollisionSystem.Filter.EffectCheckBullet
                ))
            {
                // Example: a hit 0.3 units away shortens castLength to 0.3, within the default
                // 0.5, so shooting is blocked; a hit at 4 leaves castLength 4 and the enemy ray
                // below looks only 4 units ahead.
                castLength = MathEx.distance(ray.from, result.Position);
            }
            if (castLength <= this.UnshootableDistance)
            {
                return this.IsUnshootable = true;
            }

            // すぐ前に目標が迫っているかを判定し、有効なら射撃不能
            var mapResults = new System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult>();
            // The second cast collects hits up to castLength; the loop skips objects tagged Player
            // and decides on the first other hit in the list: no ObjectLabel, a non-enemy or an
            // enemy with PlThreat allow the shot, any other enemy blocks it.
            if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(
                ray.from, ray.dir, castLength, mapResults, Collision.CollisionSystem.Filter.PressCheckDefault))
            {
                foreach (var mapResult in mapResults)
                {
                    if (mapResult.GameObject.Tag == "Player")
                        continue;

                    var objectLabel = mapResult.GameObject.getComponent<ObjectLabel>();
                    if (objectLabel == null)
                        break;

                    // 敵グループで、かつプレイヤーへの脅威でない場合は射撃不能
                    if (!objectLabel.hasSameGroupObjectID(Group.Enemy))
                        break;
                    if (objectLabel.hasAttribute(ObjectLabel.Attribute.PlThreat))
                        break;

                    return this.IsUnshootable = true;
                }
            }
        }

        // Reached with no camera, no close blocking hit, or no blocking enemy on the second ray.
        return this.IsUnshootable = false;
    }

    /// <summary>
    /// 射撃開始
    /// </summary>
    void shootStart()
    {
        if (this.WeaponGun != null)
        {
            this.WeaponGun.shootStart();
        }
    }

    /// <summary>
    /// 射撃
    /// </summary>
    /// <param name="isAim">構えから射撃しているならtrue</param>
    void shoot(bool isAim)
    {
        if (this.WeaponGun != null && this.PlayerCamera != null)
        {
            this.WeaponGun.shoot(this.PlayerCamera.shootRay, isAim);

            // Example: if recoilBurstInterval is 0.2 and recoilBurstCount is 2, shots 0.1 s apart
            // after a pause give counts 0, 1, 2, so the camera kick starts with the third shot;
            // any gap over 0.2 resets the count to 0.
            if (RecoilBurstTimer <= this.WeaponGun.recoilBurstInterval)
                RecoilBurstCount++;
            else
                RecoilBurstCount = 0;
            // Reset on every shot and advanced by doUpdate, so the timer measures the time since
            // the previous shot.
            RecoilBurstTimer = 0f;
            if (this.WeaponGun.recoilBurstCount <= RecoilBurstCount)
            {
                this.PlayerCamera.addVerticalRotation(this.WeaponGun.recoilAngle);
            }

            // 武器と弾薬の使用回数を加算
            if (SingletonBehavior<Telemetry>.Instance != null)
                SingletonBehavior<Telemetry>.Instance.addCountUsedWeapon(this.WeaponGun.weaponID, this.WeaponGun.bulletID);
        }
    }

    /// <summary>
    /// 射撃終了
    /// </summary>
    void shootEnd()
    {
        // Called from LateExit of the single-shot handlers and, for the loops, either on an empty
        // magazine or in LateExit, with isShootEnd keeping it to one call.
        if (this.WeaponGun != null)
        {
            this.WeaponGun.shootEnd();
        }
    }

    /// <summary>
    /// リロード
    /// </summary>
    void reload()
    {
        if (this.WeaponGun != null)
        {
            // The passive unlimited-stock flag from PlayerStatus is passed with the Inventory on
            // every reload, mode change and reloadability check.
            this.WeaponGun.reload(this.Inventory, this.isBulletStackNumInfinity);
        }
    }

    /// <summary>
    /// リロード
    /// </summary>
    /// <param name="reloadNum">リロードする弾数</param>
    void reload(int reloadNum)
    {
        if (this.WeaponGun != null)
        {
            // Used by the repeat and double-barrel reloads with reloadNum 1 per completion event.
            this.WeaponGun.reload(this.Inventory, reloadNum, this.isBulletStackNumInfinity);
        }
    }

    /// <summary>
    /// モード変更
    /// </summary>
    void changeMode()
    {
        if (this.WeaponGun != null)
        {
            this.WeaponGun.changeMode(this.Inventory, this.isBulletStackNumInfinity);
        }
    }

    void updateWeaponInfo()
    {
        if (this.EquipManager != null)
        {
            // The as-cast yields null when the right-hand weapon is not a WeaponGun, which turns
            // off the gun actions without touching the saw references set below.
            this.WeaponGun = this.EquipManager.equipWeaponRight as WeaponGun;
        }
        else
        {
            this.WeaponGun = null;
        }

        if (this.WeaponGun != null)
        {
            this.WeaponItem = this.WeaponGun.GameObject.getComponent<Item>();
        }
        else
        {
            this.WeaponItem = null;
        }

        if (this.EquipManager != null)
        {
            // The saw casts run after the gun cast and overwrite WeaponItem when they succeed, so
            // WeaponItem belongs to the last reference found.
            this.WeaponCircularSaw = this.EquipManager.equipWeaponRight as WpCircularSaw;
            
            if (this.WeaponCircularSaw != null) {
                this.WeaponItem = this.WeaponCircularSaw.GameObject.getComponent<Item>();
            }
        } 
        else {
            this.WeaponCircularSaw = null;
        }

        if (this.EquipManager != null) { 
            this.WeaponChainSaw = this.EquipManager.equipWeaponRight as WeaponChainSaw;
            
            if (this.WeaponChainSaw != null) {
                this.WeaponItem = this.WeaponChainSaw.GameObject.getComponent<Item>();                
            }
        } 
        else {
            this.WeaponChainSaw = null;
        }
    }

    void dispOnWeaponInfoMenu()
    {
        // One menu call per non-null weapon reference; the gun call also requires WeaponItem,
        // while the saw calls pass it as it is.
        if (MenuManager.Instance != null && this.WeaponGun != null && this.WeaponItem != null)
        {
            MenuManager.Instance.dispOnWeaponInfoMenu(this.WeaponGun, this.WeaponItem);
        }

        if (MenuManager.Instance != null && this.WeaponCircularSaw != null)
        {
            MenuManager.Instance.dispOnWeaponInfoMenu(this.WeaponCircularSaw, this.WeaponItem);
        }

        if (MenuManager.Instance != null && this.WeaponChainSaw != null)
        {
            MenuManager.Instance.dispOnWeaponInfoMenu(this.WeaponChainSaw, this.WeaponItem);
        }
    }

    /// <summary>
    /// 攻撃種別を計算して返す
    /// </summary>
    AttackType getAttackType()
    {
        // Unlisted weapon IDs and a missing gun fall back to Single, so they fire only on
        // AttackRight presses.
        if (this.WeaponGun != null)
        {
            switch (this.WeaponGun.weaponID)
            {
                case WeaponID.Handgun:
                case WeaponID.Handgun_M19:
                case WeaponID.Handgun_G17:
                case WeaponID.Handgun_MPM:
                case WeaponID.Handgun_Albert:
                case WeaponID.ShotGun:
                case WeaponID.Shotgun_M37:
                case WeaponID.Shotgun_M37S:
                case WeaponID.Shotgun_DB:
                case WeaponID.Magnum:
                case WeaponID.GrenadeLauncher:
                    return AttackType.Single;
                case WeaponID.MachineGun:
                    return AttackType.Burst;
                case WeaponID.Burner:
                    return AttackType.Loop;
            }
        }
        return AttackType.Single;
    }

    /// <summary>
    /// リロード種別を計算して返す
    /// </summary>
    ReloadType getReloadType()
    {
        if (this.WeaponGun != null)
        {
            switch (this.WeaponGun.weaponID)
            {
                case WeaponID.Shotgun_M37:
                case WeaponID.Shotgun_M37S:
                    return ReloadType.Repeat;
                case WeaponID.Shotgun_DB:
                    return ReloadType.DB;
            }
        }
        return ReloadType.Single;
    }

    /// <summary>
    /// Classifications local to this class, read by checkAttackHelper and checkReloadHelper.
    /// </summary>
    enum AttackType { Single, Burst, Loop }
    enum ReloadType { Single, Repeat, DB }
}
