/*
 * Runs the upper-body state machine for a player who holds an item, covering readying, guarding,
 * using, flinching, the EM5540 spin-mode flinch and the codex states. Each process* method gives
 * the base class's motion-delegate mechanism a set of motion tags and three callbacks: LateEnter,
 * Run and LateExit. While a tagged motion plays, Run polls input and status and chooses the next
 * motion with requestMotion. LateEnter writes the actionID that the is* properties compare
 * against, and LateExit sets it back to Unknown. hasTransitionToGuard is shared by all states and
 * is set, recomputed or cleared by each of them. Components are gathered in doAwake, delegates and
 * the equip-change subscription are set up in doStart, and using an item drives the held
 * WeaponItem through useStart, use and useEnd.
 */
using app.Command;
using System;
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>
    /// 手持ちアイテムを使うプレイヤー
    /// </summary>
    [MenuCategory("Behavior/Player/")]
    [UpdateOrder(20)]
    public class PlayerItem : PlayerBase
    {
        /// <summary>
        /// 補間フレーム数
        /// </summary>
        private const float ReadyInterpolationFrame = 20f;
        // メンバ変数

        /// <summary>
        /// EquipManager
        /// </summary>
        private EquipManager EquipManager;
        /// <summary>
        /// インベントリ
        /// </summary>
        private Inventory Inventory;
        /// <summary>
        /// PlayerStatus
        /// </summary>
        private IPlayerStatus PlayerStatus;
        /// <summary>
        /// PlayerDamageController
        /// </summary>
        private PlayerDamageController PlayerDamageController;
        /// <summary>
        /// モーションマネージャ
        /// </summary>
        private MotionManager MotionManager;
        /// <summary>
        /// 所持している武器のアイテム
        /// </summary>
        private WeaponItem WeaponItem;
        /// <summary>
        /// 所持している武器のアイテム設定
        /// </summary>
        private Item Item;
        // アクセサリ

        /// <summary>
        /// 行動ID
        /// </summary>
        public PlayerDefine.UpperActionID actionID { get; private set; }
        /// <summary>
        /// 構え行動開始中かどうか
        /// </summary>
        public bool isReadyStart
        {
            get
            {
                // actionID has a private setter and is written only by the LateEnter and LateExit
                // callbacks in this class. This is therefore true only between the LateEnter of an
                // ItemReadyStart or ItemGetWeapon motion and that handler's LateExit, which writes
                // Unknown.
                return this.actionID == PlayerDefine.UpperActionID.ItemReadyStart;
            }
        }
        /// <summary>
        /// 構え行動中かどうか
        /// </summary>
        public bool isReadyIdle
        {
            get
            {
                // processReadyIdle's LateEnter is what sets this value. That same callback also
                // sets hasTransitionToGuard to true, so the two are normally seen together.
                return this.actionID == PlayerDefine.UpperActionID.ItemReadyIdle;
            }
        }
        /// <summary>
        /// 構えながら移動中かどうか
        /// </summary>
        public bool isReadyMove
        {
            get
            {
                // This becomes true when an ItemReadyMove-tagged motion enters. It drops back to
                // false on that motion's LateExit, because every handler here resets actionID to
                // Unknown on exit.
                return this.actionID == PlayerDefine.UpperActionID.ItemReadyMove;
            }
        }
        /// <summary>
        /// 構えながらダッシュ開始中かどうか
        /// </summary>
        public bool isReadyJogStart
        {
            get
            {
                return this.actionID == PlayerDefine.UpperActionID.ItemReadyJogStart;
            }
        }
        /// <summary>
        /// 構えながらダッシュ終了中かどうか
        /// </summary>
        public bool isReadyJogEnd
        {
            get
            {
                // Set by processReadyJogEnd's LateEnter, which also opens the guard-transition
                // flag.
                return this.actionID == PlayerDefine.UpperActionID.ItemReadyJogEnd;
            }
        }
        /// <summary>
        /// ガード開始中かどうか
        /// </summary>
        public bool isGuardStart
        {
            get
            {
                // Only processGuardStart writes this value. Unlike most states, GuardStart does
                // not touch hasTransitionToGuard when it enters or exits.
                return this.actionID == PlayerDefine.UpperActionID.ItemGuardStart;
            }
        }
        /// <summary>
        /// ガード中かどうか
        /// </summary>
        public bool isGuard
        {
            get
            {
                // Set while an ItemGuard-tagged motion is active. In this state Run keeps checking
                // whether the Guard command is still requested and leaves for Item.GuardEnd once
                // it is not.
                return this.actionID == PlayerDefine.UpperActionID.ItemGuard;
            }
        }
        /// <summary>
        /// ガード終了中かどうか
        /// </summary>
        public bool isGuardEnd
        {
            get
            {
                // Set by processGuardEnd, whose LateEnter also clears hasTransitionToGuard until
                // Run recomputes it on the next frame.
                return this.actionID == PlayerDefine.UpperActionID.ItemGuardEnd;
            }
        }
        /// <summary>
        /// 使用中かどうか
        /// </summary>
        public bool isUse
        {
            get
            {
                // True for the whole item-use motion. processUse's LateEnter sets this value and
                // also calls useStart on the held weapon.
                return this.actionID == PlayerDefine.UpperActionID.ItemUse;
            }
        }
        /// <summary>
        /// ガード中ダメージ状態かどうか
        /// </summary>
        public bool isGuardDamage
        {
            get
            {
                // Written by processGuardDamage. That state can go back into guard through
                // tryGuardStart while the guard-accept window is open.
                return this.actionID == PlayerDefine.UpperActionID.ItemGuardDamage;
            }
        }
        /// <summary>
        /// のけ反り状態かどうか
        /// </summary>
        public bool isDamage
        {
            get
            {
                // One value covers all four directional flinch tags (F, L, R, B) that
                // processDamage registers, so the direction cannot be told apart from actionID.
                return this.actionID == PlayerDefine.UpperActionID.ItemDamage;
            }
        }
        /// <summary>
        /// EM5540 スピンモード用(のけぞり開始時モーション)状態かどうか
        /// </summary>
        public bool isDamageSpEm5540Start
        {
            get
            {
                // Set when the spin-mode flinch start motion enters. That LateEnter also turns on
                // PlayerDamageController.isEm5550ArmSetActive when a controller exists.
                return this.actionID == PlayerDefine.UpperActionID.ItemDamageSpEm5540Start;
            }
        }
        /// <summary>
        /// EM5540 スピンモード用(のけぞりループ時モーション)状態かどうか
        /// </summary>
        public bool isDamageSpEm5540
        {
            get
            {
                // Set during the looping spin-mode flinch. That state's Run moves to the End
                // motion once PlayerStatus no longer reports spin mode as effective.
                return this.actionID == PlayerDefine.UpperActionID.ItemDamageSpEm5540;
            }
        }
        /// <summary>
        /// EM5540 スピンモード用(のけぞり終了時モーション)状態かどうか
        /// </summary>
        public bool isDamageSpEm5540End
        {
            get
            {
                // Set during the spin-mode flinch end motion. That state clears the arm-setup flag
                // once its motion frame reaches the threshold of 77.
                return this.actionID == PlayerDefine.UpperActionID.ItemDamageSpEm5540End;
            }
        }
        /// <summary>
        /// ガードへの遷移が受け付けられたタイミングかどうか
        /// </summary>
        public bool hasTransitionToGuard { get; private set; }

        /// <summary>
        /// 初回更新処理前に呼ばれる関数
        /// </summary>
        protected override void doAwake()
        {
            // 基底クラスの処理を呼ぶ
            base.doAwake();
            // 依存コンポーネントの取得
            gatherComponents();
        }
        /// <summary>
        /// 初回更新実後に呼ばれる関数
        /// </summary>
        protected override void doStart()
        {
            // 基底クラスの処理を呼ぶ
            base.doStart();
            // モーションのデリゲートを設定
            registerMotionDelegates(new Action<MotionDelegate.AddTagHandlerParam>[] {
                processReadyStart,
                processReadyIdle,
                processReadyMove,
                processReadyJogEnd,
                processGuardStart,
                processGuard,
                processGuardEnd,
                processUse,
                processGuardDamage,
                processDamage,
                processDamageSpEm5540Start,
                processDamageSpEm5540,
                processDamageSpEm5540End,
                processCodexStart,
                processCodexIdle,
                processCodexMove,
                processCodexEnd,
            });
            // EquipManager変更通知のコールバック設定
            if (this.EquipManager != null)
            {
                // Subscribed only when doAwake found an EquipManager on the same GameObject. The
                // handler calls updateWeaponInfo, so WeaponItem and Item follow later right-hand
                // equipment changes, and the direct call that follows sets them for the weapon
                // already equipped.
                this.EquipManager.OnEquipWeaponChangedHandler += this.onEquipWeaponChanged;
            }
            // 装備武器情報の更新
            updateWeaponInfo();
        }
        /// <summary>
        /// 更新処理
        /// </summary>
        protected override void doUpdate()
        {
            // 基底クラスの処理を呼ぶ
            base.doUpdate();

            // 武器が設定されている場合のみ
            if (this.WeaponItem != null)
            {
                // 消費アイテムが使用できるかどうか
                bool enableConsumeItem = this.WeaponItem.isUseable(this.GameObject);
                // ターゲットの有効チェック
                notifyTargetEnable(enableConsumeItem);
            }
        }
        /// <summary>
        /// 破棄されることが決定された時に呼ばれる関数
        /// </summary>
        protected override void doOnDestroy()
        {
            // 基底クラスの処理を呼ぶ
            base.doOnDestroy();
            // 依存コンポーネントの開放
            releaseComponents();
        }
        // モーション遷移中に呼ばれるメソッド

        /// <summary>
        /// 持つ動作開始中処理
        /// </summary>
        /// <param name="param"></param>
        private void processReadyStart(MotionDelegate.AddTagHandlerParam param)
        {
            // 持つ動作開始に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemReadyStart);
            // Two tags are bound here, so this handler also runs for the ItemGetWeapon motion.
            // Both tags report actionID ItemReadyStart and share the same Run logic.
            param.Hashes.Add(PlayerDefine.MotionTag.ItemGetWeapon);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemReadyStart;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };

            // 中身
            param.Run = (arg) =>
            {
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // A true result ends this frame's checks, so no second requestMotion competes
                    // with the transition the helper reported. Every Run in this class puts this
                    // helper first, except processUse, which runs its use-completion step before
                    // it. The damage, spin-mode and codex-start and codex-end states do not call
                    // it. If no WeaponItem is held, the next block falls back to Hands.ReadyStart
                    // with a 10-frame crossfade and skips the guard and use checks.
                    return;
                }
                // 武器アイテムを持っていない場合
                if (this.WeaponItem == null)
                {
                    // 構えズにかえる
                    requestMotion(
                        "Hands.ReadyStart",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                    // これ以降の処理を行わない
                    return;
                }
                // 移動ガードであったかどうか
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // 攻撃を受け付けたかどうか
                bool isAttackAccepted = this.isAttackAcceptedSequence;
                // 移動ガードで遷移であれば移動ガードかアイテム使用切替をチェック
                if (this.hasTransitionToGuard || isAttackAccepted)
                {
                    // 消費アイテム切替
                    if (this.checkUseItemHelper())
                    {
                        // This switch check and the inventory check below run only inside an open
                        // guard-accept or attack-accept window, so switching cannot interrupt the
                        // ready-start motion outside those windows.
                        return;
                    }
                    // アイテム切替
                    if (this.checkInventoryStartHelper())
                    {
                        // This return is reached only when the inventory switch started. Otherwise
                        // the code goes on to the guard check, which also needs the guard window
                        // captured earlier in this frame.
                        return;
                    }
                }
                // 移動ガードで遷移した場合
                if (this.hasTransitionToGuard && tryGuardStart())
                {
                    // Guard is tried only when isGuardAcceptedSequence was true this frame. The
                    // same value was stored in hasTransitionToGuard first, so outside code reading
                    // the property sees the window even when tryGuardStart declines.
                    return;
                }
                // 攻撃を受け付けられた場合
                if (isAttackAccepted && this.checkUseHelper())
                {
                    // If nothing above returned, Run reaches the movement branch. While IsMoveRun
                    // is true it requests Item.Ready every frame with the 20-frame
                    // ReadyInterpolationFrame crossfade. When standing still it waits for
                    // isMotionEnd on this layer before making the same request, so the ready-start
                    // animation plays through.
                    return;
                }
                // 移動している場合
                if (this.PlayerStatus.IsMoveRun)
                {
                    // スロー移動するズ
                    requestMotion(
                        "Item.Ready",
                        1u,
                        0f,
                        ReadyInterpolationFrame,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
                else
                {
                    // モーションが終了している場合
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        // アイドルズ
                        requestMotion(
                            "Item.Ready",
                            1u,
                            0f,
                            ReadyInterpolationFrame,
                            InterpolationMode.CrossFade,
                            InterpolationCurve.Smooth);
                    }
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// 構え中処理
        /// </summary>
        /// <param name="param"></param>
        private void processReadyIdle(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemReadyIdle);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemReadyIdle;
                // ガード遷移
                this.hasTransitionToGuard = true;
            };

            // 中身
            param.Run = (arg) =>
            {
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // Idle checks run in a fixed priority order and the first true result wins:
                    // put away, cough, forced codex install, forced codex, consumable switch,
                    // weapon lowering, inventory switch, guard, use, spin mode, and finally codex
                    // start. Moving a check up or down changes which input wins when several are
                    // active on the same frame.
                    return;
                }
                // 咳込み中に切り替えチェック
                if (this.checkCoughStartHelper())
                {
                    // The cough check comes before any player-driven switch, so a cough takes
                    // priority over guard, use and item changes while idle.
                    return;
                }
                // 構え動作からコーデックスをセットアップ開始
                if (this.checkForceCodexInstallStartHelper())
                {
                    // The forced codex install check comes before the plain forced codex start. If
                    // both conditions hold on the same frame, the install path is taken.
                    return;
                }
                // 構え動作からコーデックスを開始
                if (this.checkForceCodexStartHelper())
                {
                    // Forced codex start is checked before the consumable switch and all
                    // input-driven actions below.
                    return;
                }
                // 消費アイテム切替
                if (this.checkUseItemHelper())
                {
                    // The consumable switch goes through PlayerWeaponChange.tryUseItem, found on
                    // the same GameObject. checkUseItemHelper returns false when that component is
                    // absent.
                    return;
                }
                // 武器・装備下ろし
                if (this.checkDownWeaponStartHelper())
                {
                    // Only the idle, codex-idle and codex-move states check weapon lowering. The
                    // move, jog-end and other states skip it.
                    return;
                }
                // アイテム切替
                if (this.checkInventoryStartHelper())
                {
                    // The inventory switch is checked before guard, so when both inputs arrive on
                    // the same frame, the switch wins.
                    return;
                }
                // ガード開始チャック
                if (this.tryGuardStart())
                {
                    // Guard comes before use. If the guard and attack requests are both active,
                    // guard starts and checkUseHelper is not reached this frame.
                    return;
                }
                // 攻撃
                if (this.checkUseHelper())
                {
                    // checkUseHelper requests Item.Use only when AttackRight is requested and the
                    // held WeaponItem reports isUseable. With no weapon, or an unusable one,
                    // execution continues.
                    return;
                }
                // em5540da_0110 ダメージEmリセット-ここからスピンモードの専用モーションを再生する
                // スピンモード開始チェック
                if (this.checkDamageEm5540StartHelper()) 
                {
                    // This helper also sends the player to the spin-mode End motion when the
                    // arm-setup flag is still on but spin mode is no longer effective, so a
                    // leftover arm setup is ended from idle. The codex start result below is not
                    // used because nothing follows it.
                    return;
                }
                // コーデックス開始チェック
                this.checkCodexStartHelper();
            };


            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// 持ちながら移動中処理
        /// </summary>
        /// <param name="param"></param>
        private void processReadyMove(MotionDelegate.AddTagHandlerParam param)
        {

            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemReadyMove);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemReadyMove;
                // ガード遷移
                this.hasTransitionToGuard = true;
            };

            // 中身
            param.Run = (arg) =>
            {
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // ReadyMove uses the same order as idle except that it has no weapon-lowering
                    // check. Its LateEnter also sets hasTransitionToGuard to true.
                    return;
                }
                // 咳込み中に切り替えチェック
                if (this.checkCoughStartHelper())
                {
                    // The cough check keeps the same high priority here as in the idle state.
                    return;
                }
                // 構え動作からコーデックスをセットアップ開始
                if (this.checkForceCodexInstallStartHelper())
                {
                    // The forced codex install check is also available while moving, in the same
                    // place as in idle.
                    return;
                }
                // 構え動作からコーデックスを開始
                if (this.checkForceCodexStartHelper())
                {
                    // The forced codex start follows the install check, as it does in idle.
                    return;
                }
                // 消費アイテム切替
                if (this.checkUseItemHelper())
                {
                    // The consumable switch is checked before the inventory switch, as in every
                    // state that has both checks.
                    return;
                }
                // アイテム切替
                if (this.checkInventoryStartHelper())
                {
                    // No weapon-lowering check sits between the consumable switch and this
                    // inventory switch while moving, so lowering is not available from this state.
                    return;
                }
                // ガード開始チャック
                if (this.tryGuardStart())
                {
                    // Guard is tried on every frame in this state, because the ready states do not
                    // gate guard on isGuardAcceptedSequence.
                    return;
                }
                // 攻撃
                if (this.checkUseHelper())
                {
                    // Use is tried every frame with no attack-accept gate, while the same
                    // weapon-usable rule applies.
                    return;
                }
                // em5540da_0110 ダメージEmリセット-ここからスピンモードの専用モーションを再生する
                // スピンモード開始チェック
                if (this.checkDamageEm5540StartHelper())
                {
                    // When spin mode is not reported, codex start is checked only when IsMoveRun
                    // is false. A moving player therefore stays in ReadyMove without entering the
                    // codex.
                    return;
                }
                // 移動していない場合
                if (!this.PlayerStatus.IsMoveRun)
                {
                    // コーデックス開始チェック
                    checkCodexStartHelper();
                }
            };


            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// 構えながらダッシュ終了中処理
        /// </summary>
        /// <param name="param"></param>
        private void processReadyJogEnd(MotionDelegate.AddTagHandlerParam param)
        {

            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemReadyJogEnd);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemReadyJogEnd;
                // ガード遷移
                this.hasTransitionToGuard = true;
            };

            // 中身
            param.Run = (arg) =>
            {
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // JogEnd has a shorter check list: put away, guard, use, spin mode and codex
                    // start. Cough, forced codex, item switch and weapon lowering are not checked
                    // during this motion.
                    return;
                }
                // ガード開始チャック
                if (this.tryGuardStart())
                {
                    // The guard check is not gated here, so guard can start on any frame of the
                    // jog-end motion.
                    return;
                }
                // 攻撃
                if (this.checkUseHelper())
                {
                    // Use can also cut the jog-end motion short whenever the weapon is usable and
                    // AttackRight is requested.
                    return;
                }
                // em5540da_0110 ダメージEmリセット-ここからスピンモードの専用モーションを再生する
                // スピンモード開始チェック
                if (this.checkDamageEm5540StartHelper())
                {
                    // The spin-mode check comes before codex start, matching the order in the idle
                    // and move states.
                    return;
                }
                // コーデックス開始チェック
                if (this.checkCodexStartHelper())
                {
                    // Unlike ReadyStart, this fall-through tests IsMove rather than IsMoveRun.
                    // While moving it requests Item.Ready every frame with a 20-frame crossfade,
                    // and when stationary it waits for the motion to end before making the same
                    // request.
                    return;
                }
                // 移動している場合
                if (this.PlayerStatus.IsMove)
                {
                    // スロー移動
                    requestMotion(
                        "Item.Ready",
                        1u,
                        0f,
                        ReadyInterpolationFrame,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
                // 移動していない場合
                else
                {
                    // モーションが終了している場合
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        // アイドルズ
                        requestMotion(
                            "Item.Ready",
                            1u,
                            0f,
                            ReadyInterpolationFrame,
                            InterpolationMode.CrossFade,
                            InterpolationCurve.Smooth);
                    }
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        // ガード関連

        /// <summary>
        /// ガード開始処理
        /// </summary>
        /// <param name="param"></param>
        private void processGuardStart(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemGuardStart);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemGuardStart;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // 操作ボタンが離された場合
                var guardButtonReleased = this.isGuardCancelAcceptedSequence;
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // guardButtonReleased is read before this helper runs. The switch and
                    // guard-end checks below run only once the guard-cancel window reports that
                    // the button was let go.
                    return;
                }
                // 抜けたところから検証
                if (guardButtonReleased)
                {
                    // 消費アイテム切替
                    if (this.checkUseItemHelper())
                    {
                        // The consumable switch takes priority over ending the guard when the
                        // button is released.
                        return;
                    }
                    // アイテム切替
                    if (this.checkInventoryStartHelper())
                    {
                        // The inventory switch is also preferred over guard end, so releasing
                        // guard to change items goes straight to the switch.
                        return;
                    }
                    // ガード終了
                    if (this.checkGuardEndHelper())
                    {
                        // If no release path ran, the player stays in guard-start until its motion
                        // ends and then moves into the looping Item.Guard with a 10-frame
                        // crossfade. If the release came but the Guard command is still requested,
                        // checkGuardEndHelper returns false and this fall-through still applies.
                        return;
                    }
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // モーションを変更
                    requestMotion(
                        "Item.Guard",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }
        /// <summary>
        /// ガード中処理
        /// </summary>
        /// <param name="param"></param>
        private void processGuard(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemGuard);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemGuard;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // Put away comes first here as well, so it can interrupt an active guard.
                    return;
                }
                // 消費アイテム切替
                if (this.checkUseItemHelper())
                {
                    // Unlike guard-start, the consumable and inventory switches in the guard state
                    // are not gated on a release window and are checked every frame.
                    return;
                }
                // アイテム切替
                if (this.checkInventoryStartHelper())
                {
                    // If no switch starts, guard ends on the first frame the Guard command is no
                    // longer requested. The helper's result is not used because nothing follows.
                    return;
                }
                // ガード終了
                this.checkGuardEndHelper();
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }
        /// <summary>
        /// ガード終了処理
        /// </summary>
        /// <param name="param"></param>
        private void processGuardEnd(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemGuardEnd);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemGuardEnd;
                // カウンタ
                this.hasTransitionToGuard = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // ガード移行キャンセル受付中かどうか
                // 移動ガードの場合はtrueを設定
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // hasTransitionToGuard was recomputed from isGuardAcceptedSequence at the top
                    // of this frame, so the property follows the current window rather than the
                    // value set on entry.
                    return;
                }
                // ガード遷移していた場合は
                if (this.hasTransitionToGuard)
                {
                    // 消費アイテム切替
                    if (this.checkUseItemHelper())
                    {
                        // These three checks run only while the guard-accept window is open, so
                        // guard end can be cancelled into an item switch or back into guard.
                        return;
                    }
                    // アイテム切替
                    if (this.checkInventoryStartHelper())
                    {
                        // The inventory switch comes before re-guarding, so when both inputs are
                        // present the switch wins.
                        return;
                    }
                    // ガード開始チャック
                    if (this.tryGuardStart())
                    {
                        // Outside the window, or when no check started, guard end plays to its end
                        // and then returns to Item.Ready with the 20-frame ready crossfade.
                        return;
                    }
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // アイドルズ
                    requestMotion(
                        "Item.Ready",
                        1u,
                        0f,
                        ReadyInterpolationFrame,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // 遷移フラグ
                this.hasTransitionToGuard = false;
            };
        }
        // 使用系関連

        /// <summary>
        /// 使用処理
        /// </summary>
        /// <param name="param"></param>
        private void processUse(MotionDelegate.AddTagHandlerParam param)
        {
            // 使用完了タイミングを受けっとったかどうか
            bool isUseCompleted = false;
            // 使用が成功したかどうか
            bool isUseSuccess = false;

            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemUse);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemUse;
                // 使用開始
                this.useStart();
                // カウンタ
                isUseCompleted = false;
                // These two locals are captured by the closures. They are created once, when
                // processUse registers the delegates, so every entry into the use motion shares
                // them. Clearing them here in LateEnter gives each use a fresh state.
                isUseSuccess = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // 使用完了タイミングを受けっとったかどうか
                if (!isUseCompleted && this.isUseItemCompletedSequence)
                {
                    // 使用した
                    isUseCompleted = true;
                    // 使用処理
                    isUseSuccess = this.use();
                }
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // use() runs at most once per entry. It runs on the first frame the completion
                    // sequence reports, or, if that never happens, at motion end. The completion
                    // step comes before this put-away return, so a use already reached still
                    // counts when put-away cuts the motion short.
                    return;
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // 使用完了タイミングを受けっとっていない場合
                    if (!isUseCompleted)
                    {
                        // 使用した
                        isUseCompleted = true;
                        // 使用処理
                        isUseSuccess = this.use();
                    }

                    // 構え中モーションに再設定する
                    requestMotion(
                        "Item.ReadyStart",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // 使用終了
                this.useEnd();
                // 使用に成功した場合
                if (isUseSuccess && this.WeaponItem != null)
                {
                    // 使用した武器のカウントを記録
                    if (Telemetry.Instance != null)
                    {
                        // LateExit always calls useEnd. Telemetry and inventory reduction happen
                        // only when use() returned true and a WeaponItem is still held. The Item
                        // component is looked up on the weapon's GameObject at exit time rather
                        // than taken from the cached Item field, and one unit of its ItemDataID is
                        // removed.
                        Telemetry.Instance.addCountUsedWeapon(this.WeaponItem.weaponID, BulletID.None);
                    }
                    // このGameObjectについている消費アイテムのItemコンポーネントを取得
                    var item = this.WeaponItem.GameObject.getComponent<Item>();
                    // アイテムが見つかった場合アイテムを1つ減らす
                    if (item != null) this.Inventory.reduceItem(item.ItemDataID, 1, true);
                }
            };
        }
        // ダメージ関連

        /// <summary>
        /// ガード中ダメージ
        /// </summary>
        /// <param name="param"></param>
        private void processGuardDamage(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemGuardDamage);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemGuardDamage;
                // カウンタ
                this.hasTransitionToGuard = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // カウンタ
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }
                // ガード遷移していた場合は
                if (this.hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // 構え中モーションに再設定する
                    requestMotion(
                        "Item.ReadyStart",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// のけ反り
        /// </summary>
        /// <param name="param"></param>
        private void processDamage(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemDamageF);
            // The four directional flinch tags share one handler, so each of them sets actionID to
            // ItemDamage and runs the same Run logic.
            param.Hashes.Add(PlayerDefine.MotionTag.ItemDamageL);
            // The right-side flinch is added to the same shared handler as the other directions.
            param.Hashes.Add(PlayerDefine.MotionTag.ItemDamageR);
            // The back flinch is the last of the four directions sharing this handler.
            param.Hashes.Add(PlayerDefine.MotionTag.ItemDamageB);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemDamage;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // ガード移行可能フラグ
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // 攻撃を受け付けたかどうか
                bool isAttackAccepted = this.isAttackAcceptedSequence;
                // ガード遷移可能であれば
                if (this.hasTransitionToGuard && tryGuardStart())
                {
                    // A flinch can be cut into guard only while isGuardAcceptedSequence is true on
                    // this frame, and only if tryGuardStart then agrees.
                    return;
                }
                // 攻撃を受け付けられた場合
                if (isAttackAccepted && this.checkUseHelper())
                {
                    // Use is allowed from a flinch only inside the attack-accept window. Without
                    // it, the flinch plays out and returns to Item.ReadyStart with a 10-frame
                    // crossfade.
                    return;
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // 構え中モーションに再設定する
                    requestMotion(
                        "Item.ReadyStart",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// EM5540 スピンモード用(のけぞり開始時モーション)
        /// </summary>
        /// <param name="param"></param>
        private void processDamageSpEm5540Start(MotionDelegate.AddTagHandlerParam param)
        {

            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemDamageSpEm5540Start);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemDamageSpEm5540Start;
                // em5540da_0110 ダメージEmリセット-スピンモードのアーム形態
                if (this.PlayerDamageController != null)
                {
                    // Turned on at entry. It is turned off at frame 77 of the End motion, or in
                    // End's LateExit. checkDamageEm5540StartHelper also forces the End motion from
                    // the ready states while this flag is still on.
                    this.PlayerDamageController.isEm5550ArmSetActive = true;
                }
                // ガード遷移
                this.hasTransitionToGuard = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // ガード移行可能フラグ
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // 攻撃を受け付けたかどうか
                bool isAttackAccepted = this.isAttackAcceptedSequence;
                // ガード遷移可能であれば
                if (this.hasTransitionToGuard && tryGuardStart())
                {
                    // Guard can cut the spin-mode start motion inside the guard window. The
                    // arm-setup flag stays on in that case, so a ready state's spin-mode check
                    // later sends the player to the End motion.
                    return;
                }
                // 攻撃を受け付けられた場合
                if (isAttackAccepted && this.checkUseHelper())
                {
                    // A use inside the attack-accept window leaves the spin-mode start motion in
                    // the same way, with the arm flag still on.
                    return;
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // EM5540のスピンモード用のけぞり終了モーション遷移チェック
                    if (this.checkDamageEm5540EndHelper())
                    {
                        // Once the start motion ends, the player goes to End if spin mode is no
                        // longer effective, or otherwise loops into Item.DamageSpEm5540 with a
                        // 10-frame crossfade.
                        return;
                    }
                    // ループ中モーションに変更
                    requestMotion(
                        "Item.DamageSpEm5540",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// EM5540 スピンモード用(のけぞりループ時モーション)
        /// </summary>
        /// <param name="param"></param>
        private void processDamageSpEm5540(MotionDelegate.AddTagHandlerParam param)
        {

            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemDamageSpEm5540);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemDamageSpEm5540;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // ガード移行可能フラグ
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // 攻撃を受け付けたかどうか
                bool isAttackAccepted = this.isAttackAcceptedSequence;
                // ガード遷移可能であれば
                if (this.hasTransitionToGuard && tryGuardStart())
                {
                    // The loop keeps the guard-window cancel, which leaves the arm-setup flag on.
                    return;
                }
                // 攻撃を受け付けられた場合
                if (isAttackAccepted && this.checkUseHelper())
                {
                    // The end condition is checked every frame here, not only at motion end, so
                    // the loop moves to End on the first frame spin mode stops being effective.
                    return;
                }
                // EM5540のスピンモード用のけぞり終了モーション遷移チェック
                this.checkDamageEm5540EndHelper();
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// EM5540 スピンモード用(のけぞり終了時モーション)
        /// </summary>
        /// <param name="param"></param>
        private void processDamageSpEm5540End(MotionDelegate.AddTagHandlerParam param)
        {
            // em5540da_0110 ダメージEmリセット-Em5540解除する
            // em5540解除したかどうかのフラグ
            bool isEm5550Swept = false;

            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemDamageSpEm5540End);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemDamageSpEm5540End;
                // ガード遷移
                this.hasTransitionToGuard = false;
                // フラグ
                isEm5550Swept = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // getMotionFrame is compared with 77 on each frame until the first frame at or
                // past it. For example, at frame 76.5 nothing happens, and at 77.2 the flag is set
                // and the arm setup is cleared, once per entry.
                if (
                    // em5540解除したらフラグ立ててあとはスキップ
                    !isEm5550Swept
                    // モーションが77フレームに達したら解除
                    && 77f <= this.getMotionFrame(arg.LayerIndex)
                    )
                {
                    // Marking the clear as done stops it from repeating on later frames. It also
                    // tells LateExit that no fallback clear is needed.
                    isEm5550Swept = true;
                    // スピンモード用腕セットアップを解除
                    if (this.PlayerDamageController != null)
                    {
                        // The controller is null-checked because it comes from getComponent and
                        // may be missing.
                        this.PlayerDamageController.isEm5550ArmSetActive = false;
                    }
                }
                // ガード移行可能フラグ
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // 攻撃を受け付けたかどうか
                bool isAttackAccepted = this.isAttackAcceptedSequence;
                // ガード遷移可能であれば
                if (this.hasTransitionToGuard && tryGuardStart())
                {
                    // Guard or use can leave this motion before frame 77. In that case the arm
                    // flag is still on, and the LateExit fallback clears it.
                    return;
                }
                // 攻撃を受け付けられた場合
                if (isAttackAccepted && this.checkUseHelper())
                {
                    // This use exit also goes through the LateExit fallback when it happens before
                    // the frame threshold.
                    return;
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // 構え中モーションに再設定する
                    requestMotion(
                        "Item.ReadyStart",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
                // MEMO EM5540解除出来ずに退出するのは基本想定しないが、
                // 緊急停止時にフラグを正しくしておく
                if (
                    // em5540解除出来なかったら正しい状態にしておく
                    !isEm5550Swept
                    && this.PlayerDamageController != null
                    )
                {
                    // This clears the arm setup whenever End is left before its Run reached frame
                    // 77. That is the only other path in this class that sets the flag back to
                    // false.
                    this.PlayerDamageController.isEm5550ArmSetActive = false;
                }
            };
        }
        /// <summary>
        /// コーデックス開始
        /// </summary>
        /// <param name="param"></param>
        private void processCodexStart(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemCodexStart);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemCodexStart;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // ガード移行可能フラグ
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // 攻撃を受け付けたかどうか
                bool isAttackAccepted = this.isAttackAcceptedSequence;
                // ガード遷移可能であれば
                if (this.hasTransitionToGuard)
                {
                    // 消費アイテム切替
                    if (this.checkUseItemHelper())
                    {
                        // In codex start, the consumable switch and guard are allowed only inside
                        // the guard window. The inventory switch and put-away checks are not done
                        // here.
                        return;
                    }
                    // ガード開始チャック
                    if (this.tryGuardStart())
                    {
                        // Guard is attempted only after the consumable switch has declined within
                        // the window.
                        return;
                    }
                }
                // 攻撃を受け付けられた場合
                if (isAttackAccepted && this.checkUseHelper())
                {
                    // Use needs the attack-accept window, as in the damage states.
                    return;
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // コーデックス終了チェック
                    if (this.checkCodexEndHelper())
                    {
                        // When the start motion ends, codex end is checked first. Otherwise the
                        // player moves into the looping Item.Codex motion with a 10-frame
                        // crossfade.
                        return;
                    }
                    // コーデックス持ち歩き状態モーションに変更
                    requestMotion(
                        "Item.Codex",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// コーデックス待機中
        /// </summary>
        /// <param name="param"></param>
        private void processCodexIdle(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemCodexIdle);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemCodexIdle;
                // ガード遷移
                this.hasTransitionToGuard = true;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // Codex idle follows the ReadyIdle order without the install check: put away,
                    // cough, forced codex, consumable, lower, inventory, guard, use, then codex
                    // end.
                    return;
                }
                // 咳込み中に切り替えチェック
                if (this.checkCoughStartHelper())
                {
                    // Cough is checked near the top, so it can interrupt reading the codex.
                    return;
                }
                // 構え動作からコーデックスを開始
                if (this.checkForceCodexStartHelper())
                {
                    // The forced codex start is still checked while a codex motion is already
                    // active.
                    return;
                }
                // 消費アイテム切替
                if (this.checkUseItemHelper())
                {
                    // The consumable switch is not gated here. LateEnter has already set
                    // hasTransitionToGuard to true.
                    return;
                }
                // 武器・装備下ろし
                if (this.checkDownWeaponStartHelper())
                {
                    // Weapon lowering is available from the codex states, unlike from ReadyMove.
                    return;
                }
                // アイテム切替
                if (this.checkInventoryStartHelper())
                {
                    // The inventory switch comes before guard, as in the ready states.
                    return;
                }
                // ガード開始チャック
                if (this.tryGuardStart())
                {
                    // Guard is not gated while in codex idle.
                    return;
                }
                // 攻撃
                if (this.checkUseHelper())
                {
                    // Use is checked before codex end, so attacking takes priority over closing
                    // the codex.
                    return;
                }
                // コーデックス終了チェック
                if (this.checkCodexEndHelper())
                {
                    // When nothing else fires and IsMoveRun is true, the player falls back to
                    // Item.Ready. This uses a 10-frame crossfade, not the 20-frame
                    // ReadyInterpolationFrame.
                    return;
                }
                // 移動している場合
                if (this.PlayerStatus.IsMoveRun)
                {
                    // 構え中モーションに戻る
                    requestMotion(
                        "Item.Ready",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };


            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// コーデックス移動中
        /// </summary>
        /// <param name="param"></param>
        private void processCodexMove(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemCodexMove);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemCodexMove;
                // ガード遷移
                this.hasTransitionToGuard = true;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // STこっちゃんを持っていて、手が空いている場合はしまう
                if (this.checkPutWeaponAwayHelper())
                {
                    // Codex move runs the same checks in the same order as codex idle.
                    return;
                }
                // 咳込み中に切り替えチェック
                if (this.checkCoughStartHelper())
                {
                    // The cough check has the same priority as in codex idle.
                    return;
                }
                // 構え動作からコーデックスを開始
                if (this.checkForceCodexStartHelper())
                {
                    // The forced codex start check, in the same position as in codex idle.
                    return;
                }
                // 消費アイテム切替
                if (this.checkUseItemHelper())
                {
                    // The consumable switch is available here without a window gate.
                    return;
                }
                // 武器・装備下ろし
                if (this.checkDownWeaponStartHelper())
                {
                    // Weapon lowering is also available while moving with the codex.
                    return;
                }
                // アイテム切替
                if (this.checkInventoryStartHelper())
                {
                    // The inventory switch comes before guard.
                    return;
                }
                // ガード開始チャック
                if (this.tryGuardStart())
                {
                    // Guard is not gated in this state.
                    return;
                }
                // 攻撃
                if (this.checkUseHelper())
                {
                    // Use comes before the codex end check.
                    return;
                }
                // コーデックス終了チェック
                if (this.checkCodexEndHelper())
                {
                    // Codex end has the lowest priority among the transition checks in this state.
                    return;
                }
                // 移動している場合
                if (this.PlayerStatus.IsMoveRun)
                {
                    // 構え中モーションに戻る
                    requestMotion(
                        "Item.Ready",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }
        /// <summary>
        /// コーデックス終了
        /// </summary>
        /// <param name="param"></param>
        private void processCodexEnd(MotionDelegate.AddTagHandlerParam param)
        {
            // 持っている動作に紐づけるモーションを追加
            param.Hashes.Add(PlayerDefine.MotionTag.ItemCodexEnd);

            // 開始時処理の設定
            param.LateEnter = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.ItemCodexEnd;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };

            // 実行時処理の設定
            param.Run = (arg) =>
            {
                // ガード移行可能フラグ
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                // 攻撃を受け付けたかどうか
                bool isAttackAccepted = this.isAttackAcceptedSequence;
                // ガード遷移可能であれば
                if (this.hasTransitionToGuard)
                {
                    // 消費アイテム切替
                    if (this.checkUseItemHelper())
                    {
                        // Codex end uses the same windowed rules as codex start: consumable switch
                        // and guard only when isGuardAcceptedSequence is true.
                        return;
                    }
                    // ガード開始チャック
                    if (this.tryGuardStart())
                    {
                        // Guard here needs the window and depends on tryGuardStart agreeing.
                        return;
                    }
                }
                // 攻撃を受け付けられた場合
                if (isAttackAccepted && this.checkUseHelper())
                {
                    // Use from codex end needs the attack-accept window.
                    return;
                }
                // モーションが終了している場合
                if (isMotionEnd(arg.LayerIndex))
                {
                    // コーデックス開始チェック
                    if (this.checkCodexStartHelper())
                    {
                        // At motion end, a new codex start takes priority over going back to
                        // Item.ReadyStart.
                        return;
                    }
                    // 構え中モーションに再設定する
                    requestMotion(
                        "Item.ReadyStart",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                }
            };

            // 終了時処理の設定
            param.LateExit = (arg) =>
            {
                // 行動ID
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                // ガード遷移
                this.hasTransitionToGuard = false;
            };
        }

        // 以下、メソッド実装

        // そのほか

        /// <summary>
        /// 消費アイテム切替チェック
        /// </summary>
        /// <returns></returns>
        private bool checkUseItemHelper()
        {
            // アイテムを持っている場合
            var weaponChange = this.GameObject.getComponent<PlayerWeaponChange>();
            // PlayerWeaponChange is looked up on each call rather than cached with the other
            // components. A missing component short-circuits to false before tryUseItem is called.
            if (weaponChange != null && weaponChange.tryUseItem())
            {
                // Returning true makes the calling Run callback stop for this frame.
                return true;
            }
            // The component is absent, or tryUseItem declined.
            return false;
        }
        /// <summary>
        /// ガード終了
        /// </summary>
        /// <returns></returns>
        private bool checkGuardEndHelper()
        {
            // ガードボタンが押されていない場合
            if (!this.commandUpdater.isRequested(PlayerCommandID.Guard))
            {
                // ガード終了
                requestMotion(
                    "Item.GuardEnd",
                    1u,
                    0f,
                    10f,
                    InterpolationMode.CrossFade,
                    InterpolationCurve.Smooth);
                // Callers return at once on true, so the GuardEnd request is the only motion
                // requested this frame.
                return true;
            }
            // The Guard command is still requested, so the guard continues.
            return false;
        }
        /// <summary>
        /// 使用する処理の遷移チェック
        /// </summary>
        /// <returns></returns>
        private bool checkUseHelper()
        {
            // 攻撃が入力された場合
            if (this.commandUpdater.isRequested(PlayerCommandID.AttackRight))
            {
                // 武器アイテムの場合
                if (this.WeaponItem != null && WeaponItem.isUseable(this.GameObject))
                {
                    // 使用モーション
                    requestMotion(
                        "Item.Use",
                        1u,
                        0f,
                        10f,
                        InterpolationMode.CrossFade,
                        InterpolationCurve.Smooth);
                    // A true result needs the AttackRight request, a held WeaponItem, and
                    // isUseable for this GameObject. The same isUseable test that doUpdate reports
                    // through notifyTargetEnable decides this.
                    return true;
                }
            }
            // Returns false when there is no attack request, no WeaponItem, or the weapon is not
            // currently usable.
            return false;
        }
        /// <summary>
        /// em5540da_0110 ダメージEmリセット-EM5540スピンモードダメージ開始遷移チェック
        /// </summary>
        /// <returns></returns>
        private bool checkDamageEm5540StartHelper()
        {
            // スピンモードかどうか
            if (
                this.PlayerStatus.isDamageSpEm5540Effective
                )
            {
                // EM5540のスピンモード用のけぞり開始モーションに遷移
                requestMotion(
                    "Item.DamageSpEm5540Start",
                    1u,
                    0f,
                    10f,
                    InterpolationMode.CrossFade,
                    InterpolationCurve.Smooth);
                // The first branch applies while PlayerStatus reports spin mode as effective, so
                // spin mode is entered from the ready states before any codex check.
                return true;
            }
            // The second branch catches an arm setup still on after spin mode has stopped. For
            // example, a guard cancel out of the spin start sends the player into the End motion,
            // where the flag is cleared.
            if (
                this.PlayerDamageController != null
                && this.PlayerDamageController.isEm5550ArmSetActive
                )
            {
                //em5540da_0110 ダメージEmリセット
                // スピンモード以外でスピンモード用腕セットアップ中に、
                // のけぞり以外で強制遷移させられた場合に終了モーションに強制遷移させる
                requestMotion(
                    "Item.DamageSpEm5540End",
                    1u,
                    0f,
                    10f,
                    InterpolationMode.CrossFade,
                    InterpolationCurve.Smooth);
                // Requesting End here sends the player through the End motion's frame-77 clear, or
                // through its LateExit fallback.
                return true;
            }
            // Neither spin mode nor a leftover arm setup was found.
            return false;
        }
        /// <summary>
        /// em5540da_0110 ダメージEmリセット-EM5540スピンモードダメージ終了遷移チェック
        /// </summary>
        /// <returns></returns>
        private bool checkDamageEm5540EndHelper()
        {
            // スピンモードでないかどうか
            if (
                !this.PlayerStatus.isDamageSpEm5540Effective
                )
            {
                // EM5540のスピンモード用のけぞり終了モーションに遷移
                requestMotion(
                    "Item.DamageSpEm5540End",
                    1u,
                    0f,
                    10f,
                    InterpolationMode.CrossFade,
                    InterpolationCurve.Smooth);
                // This is true when spin mode is no longer effective. The start state calls it at
                // motion end and the loop state calls it every frame.
                return true;
            }
            // Spin mode is still effective, so the caller keeps or re-requests the loop motion.
            return false;
        }
        /// <summary>
        /// 装備武器通知
        /// </summary>
        /// <param name="newWeapon"></param>
        /// <param name="oldWeapon"></param>
        private void onEquipWeaponChanged(Weapon newWeapon, Weapon oldWeapon)
        {
            // 装備武器の更新
            this.updateWeaponInfo();
        }
        /// <summary>
        /// 依存コンポーネントの取得
        /// </summary>
        private void gatherComponents()
        {
            // EquipManager
            this.EquipManager = this.GameObject.getComponent<EquipManager>();
            // インベントリ
            this.Inventory = this.GameObject.getComponent<Inventory>();
            // PlayerStatus
            this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.GameObject);
            // PlayerDamageController
            this.PlayerDamageController = this.GameObject.getComponent<PlayerDamageController>();
            // モーションマネージャ
            this.MotionManager = this.GameObject.getComponent<MotionManager>();
        }
        /// <summary>
        /// 依存コンポーネントの開放
        /// </summary>
        private void releaseComponents()
        {
            // This is called from doOnDestroy after the base teardown. Only the five gathered
            // component references are cleared. WeaponItem, Item and the state flags are left as
            // they are.
            this.EquipManager = null;
            // The Inventory reference is cleared here. processUse's LateExit reads it without a
            // null check.
            this.Inventory = null;
            // PlayerStatus is the component read in the ready and codex movement checks and the
            // spin-mode helpers.
            this.PlayerStatus = null;
            // PlayerDamageController is dropped here. Code that reads it null-checks it first.
            this.PlayerDamageController = null;
            // MotionManager is gathered and released but not read in this class.
            this.MotionManager = null;
        }
        /// <summary>
        /// 武器攻撃開始
        /// </summary>
        private void useStart()
        {
            // 武器が有効な場合のみ
            if (this.WeaponItem != null)
            {
                // パラメータリセット
                this.WeaponItem.useStart(this.GameObject);
            }
        }
        /// <summary>
        /// 武器攻撃
        /// </summary>
        private bool use()
        {
            // 武器が有効な場合のみ
            return (this.WeaponItem != null) ? this.WeaponItem.use(this.GameObject) : false;
        }
        /// <summary>
        /// 武器攻撃終了
        /// </summary>
        private void useEnd()
        {
            // 武器が有効な場合のみ
            if (this.WeaponItem != null) this.WeaponItem.useEnd();
        }
        /// <summary>
        /// 装備武器の更新
        /// </summary>
        private void updateWeaponInfo()
        {
            // EquipManagerがある場合のみ
            if (this.EquipManager != null)
            {
                // The as-cast gives null when the right-hand equipment is not a WeaponItem. In
                // that case doUpdate skips notifyTargetEnable, checkUseHelper returns false, and
                // ReadyStart falls back to Hands.ReadyStart.
                this.WeaponItem = this.EquipManager.equipWeaponRight as WeaponItem;
            }
            else
            {
                // With no EquipManager there is no weapon, so Item below is also cleared.
                this.WeaponItem = null;
            }
            // 武器が有効な場合
            if (this.WeaponItem != null)
            {
                // Itemコンポーネントを取得
                this.Item = this.WeaponItem.GameObject.getComponent<Item>();
            }
            else
            {
                // アイテムを無効
                this.Item = null;
            }
        }
    }
}
