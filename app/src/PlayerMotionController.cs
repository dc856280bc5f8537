/*
 * Drives the player's motion FSM layers once per frame, using requests collected in the
 * MotionWorks array, which has one slot per layer. Callers record requests through requestMotion,
 * and the class adds its own through the setMotionWork overloads. Update then sets the bank from
 * the right-hand weapon and rewrites the Action request from body state, weapon category and
 * movement. It derives the left hand, right hand fixing, postural camera, add-blend and
 * weapon-upper states, and sends each set slot to MotionFsm. Fresh Action requests also drive the
 * right-hand weapon and the tracker FSM, and every flag is cleared at the end of update.
 */
using via;
using via.attribute;
using via.motion;

namespace app {

    /// <summary>
    /// プレイヤー用モーションコントロールクラス*
    /// </summary>
    [UpdateOrder(120)]
    [MenuCategory("Behavior/Player/")]
    public class PlayerMotionController : DoomsBehavior {

        /// <summary>
        /// One pending request for a single layer. It is a value type, so passing an element of
        /// MotionWorks to setMotionWork hands over a copy, and a layer can be rewritten from its
        /// own current contents.
        /// </summary>
        private struct MotionWork {

            /// <summary>
            /// モーションが要求されたか。
            /// </summary>
            public bool IsSet;

            /// <summary>
            /// モーションのステート名
            /// </summary>
            public string StateName;

            /// <summary>
            /// 補間遷移を開始するモーションフレーム。
            /// </summary>
            public float StartFrame;

            /// <summary>
            /// 開始から補間完了までの時間
            /// </summary>
            public float InterpolationFrame;

            /// <summary>
            /// 補間遷移モードを指定します。
            /// </summary>
            public InterpolationMode InterpolationMode;

            /// <summary>
            /// 補間カーブタイプを指定します。
            /// </summary>
            public InterpolationCurve InterpolationCurve;
        }

        /// <summary>
        /// Variable names are hashed once at class load, so the per-frame motion-variable writes do
        /// not hash strings again.
        /// </summary>
        private static class VariableNameHash {


            /// <summary>
            /// Hash of the reload speed variable. In update's reload and mode-change cases it is
            /// written to the player's MotionManager, next to the weapon's own variable of the same
            /// purpose, so both carry one value.
            /// </summary>
            public static readonly uint fReloadSpeedRate = str.makeHash("fReloadSpeedRate");
            /// <summary>
            /// Hash used only by setTouchType, which writes the touch type to it as an integer FSM
            /// variable through the MotionManager.
            /// </summary>
            public static readonly uint iTouchType = str.makeHash("iTouchType");
        }

        /// <summary>
        /// Bank numbers are written to Motion.TargetBankType each frame by updateTargetBankType.
        /// Weapon sync, two-hand checks and hand fixing all switch on these values, so a new bank
        /// needs entries in those switches as well as in getBankType.
        /// </summary>
        private static class BankType {
            /// <summary>
            /// Bank used by getBankType when no listed weapon ID is equipped and the left arm is
            /// not under hemostasis. In updateRHandMotion it is the only bank that leaves the right
            /// hand unfixed in the inventory, removal and base-layer states. This class only
            /// compares the values for equality, so their spacing has no effect here.
            /// </summary>
            public const uint Hands = 0; //!< 素手
            public const uint HandAxe = 10; //!< ハンドアクス
            /// <summary>
            /// For this bank, update sets the saw's blade flag instead of calling requestMotion. In
            /// updateLArmMotion the melee ready, stick and pull states count as two-handed.
            /// </summary>
            public const uint CircularSaw = 20; //!< サーキュラーソー
            /// <summary>
            /// Shared by the Knife and MiaKnife IDs. It is the only bank whose Melee.ReadyIdleSp
            /// leaves the left hand on the base layer.
            /// </summary>
            public const uint Knife = 30; //!< ナイフ
            public const uint Bar = 40; //!< 鉄パイプ
            /// <summary>
            /// Like the circular saw, this bank bypasses the default weapon motion mapping in
            /// update and is two-handed in melee ready states. getNextAddBlendStateName adds its
            /// vibration state through the weapon type, not this bank.
            /// </summary>
            public const uint ChainSaw = 50; //!< チェインソー
            /// <summary>
            /// Shared by the plain, M19, G17, MPM, HyperBlaster and reward Albert handgun IDs.
            /// Together with Magnum and HandgunAlbert, its gun ready states are one-handed in
            /// updateLArmMotion.
            /// </summary>
            public const uint Handgun = 100; //!< ハンドガン
            public const uint Shotgun = 110; //!< ショットガン
            public const uint MachineGun = 120; //!< マシンガン
            public const uint Magnum = 130; //!< マグナム
            public const uint GrenadeLauncher = 140; //!< グレネードランチャー
            public const uint Burner = 150; //!< バーナー
            /// <summary>
            /// Used by both M37 shotgun IDs. ShotGun and Shotgun_DB use the separate Shotgun bank,
            /// so the two pairs play different animation sets.
            /// </summary>
            public const uint ShotgunP = 160; //!< ショットガン（改造版）
            /// <summary>
            /// Only the Handgun_Albert ID reaches this bank. The reward version of the same weapon
            /// is mapped to the plain Handgun bank.
            /// </summary>
            public const uint HandgunAlbert = 170; //!< ハンドガン（アルバート）

            /// <summary>
            /// Candle and Glasses are the two item banks whose item ready states keep the left hand
            /// on the base layer. Every other item bank mirrors the arm request to both hands.
            /// </summary>
            public const uint Candle = 200; //!< ロウソク
            public const uint Glasses = 210; //!< ヴィトーニのメガネ
            public const uint EvelynRadar = 220; //!< エヴリンのレーダー
            public const uint LiquidBomb = 230; //!< 液体ボム
            public const uint TimeBomb = 240; //!< 時限爆弾（スモークボム）
            public const uint Flare = 250; //!< フレア

            /// <summary>
            /// Reached only through getBankType's default case, when the right hand holds no listed
            /// weapon and PlayerStatus reports left-arm hemostasis.
            /// </summary>
            public const uint LArmDamage = 300; //!< 左腕損傷
        }

        /// <summary>
        /// These names must match states in the motion FSM. getNextAddBlendStateName compares them
        /// with the layer's current state, so a mismatch would cause a request every frame.
        /// </summary>
        private static class StateName {
            /// <summary>
            /// Requested on the RightHand layer by updateRHandMotion with zero start and
            /// interpolation frames, for every Action state not in its fixing lists.
            /// </summary>
            public const string Unfixed = "Unfixed"; //!< 手固定しない
            /// <summary>
            /// Requested on the RightHand layer by updateRHandMotion, also with zero frames. Fresh
            /// Action requests re-request it even when the layer already holds it.
            /// </summary>
            public const string Fixed = "Fixed"; //!< 手固定
            /// <summary>
            /// Add-blend state returned whenever the right weapon is absent, is not a
            /// WeaponChainSaw, or has a stalled engine.
            /// </summary>
            public const string Empty = "Empty"; //!< 空ステート
            /// <summary>
            /// Add-blend state used while an equipped WeaponChainSaw reports no engine stall.
            /// updateAddBlendMotion requests it only when the FSM is not already in it.
            /// </summary>
            public const string ChainSaw = "ChainSaw"; //!< チェインソー用の振動モーション
        }

        // レイヤーのモーションを保持する構造体をレイヤーの数だけ作る
        private MotionWork[] MotionWorks = new MotionWork[10];

        /// <summary>
        /// Filled in doAwake by gatherComponents and cleared in doOnDestroy. Only MotionFsm and
        /// PlayerStatus are checked before the per-frame work.
        /// </summary>
        private Motion Motion;
        /// <summary>
        /// Receives the final request of every layer through setCurrentStateFullName. Update does
        /// no layer work at all while this is null.
        /// </summary>
        private MotionFsm MotionFsm;
        /// <summary>
        /// Each layer step asks it whether an external task owns the layer. update and setTouchType
        /// also use it to write the reload rate and touch type variables.
        /// </summary>
        private MotionManager MotionManager;
        /// <summary>
        /// Every read of it in this class first checks for null and falls back to no weapon, or to
        /// weapon ID 0 for the bank.
        /// </summary>
        private EquipManager EquipManager;
        /// <summary>
        /// Supplies posture, movement, left-arm condition, current upper and base actions, and the
        /// passive reload rate. Update skips all layer work while it is null, so the layer steps
        /// read it without their own checks.
        /// </summary>
        private IPlayerStatus PlayerStatus;

        /// <summary>
        /// リロード動作の速度倍率設定テーブル
        /// </summary>
        [DataMember]
        [Description("抑制剤使用レベルに対するプレイヤーリロード速度比率")]
        private PlayerReloadSpeedRateTable PlayerReloadSpeedRateTable;
        /// <summary>
        /// Raw level as last given to setDepressantLevel. ReloadSpeedRate is derived from it there,
        /// not each frame.
        /// </summary>
        private int DepressantLevel = 0;

        /// <summary>
        /// リロード速度の倍率
        /// </summary>
        private float ReloadSpeedRate = 1.0f;

        /// <summary>
        /// Persists between frames. It is only rewritten while the Action layer has a request, so a
        /// frame with no request keeps the previous frame's answer.
        /// </summary>
        public bool isBothHands { get; private set; }


        /// <summary>
        /// BOWトラッカーへの参照
        /// </summary>
        [DataMember]
        [Description("BOWトラッカーへの参照")]
        private GameObjectRef BOWTrackerRef;

        /// <summary>
        /// BOWトラッカーのモーションFSM
        /// </summary>
        private MotionFsm BOWTrackerMotionFsm;

        /// <summary>
        /// 姿勢カメラ制御開始フラグ
        /// </summary>
        private bool IsPosturalCameraControl;

        /// <summary>
        /// 姿勢カメラ制御時のしゃがみ状態
        /// </summary>
        private bool IsPosturalCameraCrouch;


        /// <summary>
        /// Read-only view of the stored level. setDepressantLevel and increaseDepressantLevel are
        /// the only writers, and they recompute the reload rate at the same time.
        /// </summary>
        public int depressantLevel {
            get {
                return DepressantLevel;
            }
        }


        /// <summary>
        /// Components are gathered once, after the base awake. They stay fixed until doOnDestroy,
        /// because nothing else calls gatherComponents.
        /// </summary>
        protected override void doAwake() {
            base.doAwake();
            gatherComponents();
        }

        /// <summary>
        /// Adds nothing to the base start. All lookups happen in doAwake, so the references are
        /// already in place before the first update.
        /// </summary>
        protected override void doStart() {
            base.doStart();
        }

        /// <summary>
        /// Layers are resolved in a fixed order and each step may read what an earlier one wrote.
        /// The bank comes first because the hand steps switch on TargetBankType. The body layer
        /// comes before the right arm, whose rewrite of the Action request is then read by the left
        /// hand, right hand fixing and arm reference steps. Weapon and tracker sync run last so
        /// they see the final, prefixed Action state name.
        /// </summary>
        public override void update() {
            base.update();
            // Every layer step below needs both references. When either is missing the steps are
            // skipped, but the flag reset at the end still runs, so requests made in the meantime
            // are dropped instead of kept.
            if ((MotionFsm != null) && (this.PlayerStatus != null)) {
                updateTargetBankType(); //使用モーションバンクの変更
                updateBodyMotion(); // 体の要求モーションをセットする
                updateRArmMotion(); // 右手の要求モーションをセットする
                updateLArmMotion(); // 左手の要求モーションをセットする
                updateRHandMotion(); // 右手固定レイヤーの更新
                updateTouchWallMotion(); //接触確認モーションの更新
                updatePosturalCameraMotion(); //姿勢カメラモーションの更新
                updateDamageCameraMotion(); //ダメージカメラモーションの更新
                // The add-blend and weapon-upper steps compare the state they want with the FSM's
                // current one. They request only on a change, whereas the earlier steps respond to
                // fresh requests.
                updateAddBlendMotion(); // 加算ブレンドモーションの更新
                updateWeaponUpperMotion(); //武器別上半身モーションの更新
                updateArmReferenceMotion(); //手部位の参照モーション更新

                // Weapon motions follow only fresh Action requests. While the player's action
                // state is unchanged, the weapon is left in whatever it was last told.
                if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {
                    // With no equip manager or no right-hand weapon, weapon sync is skipped, but
                    // the tracker sync further down still runs, because it is only inside the
                    // Action flag check.
                    var rightWeapon = (EquipManager != null) ? EquipManager.equipWeaponRight : null;
                    if (rightWeapon != null) {
                        // Saw banks drive the weapon's own FSM state and blade flag instead of
                        // requestMotion, so the default mapping below never runs for them.
                        switch (Motion.TargetBankType) {
                            // The bank, not the weapon's type, selects this branch. A weapon in
                            // this bank that does not cast to WpCircularSaw gets neither a blade
                            // change nor a motion request.
                            case BankType.CircularSaw:
                                var circularSaw = rightWeapon as WpCircularSaw;
                                if (circularSaw != null) {
                                    // The blade spins for the left and right attacks and the aimed
                                    // attack loop. Any other Action request stops it, including
                                    // Melee.AimAttackLoopStart, which the chainsaw branch below
                                    // does count as spinning.
                                    switch (MotionWorks[(int)Settings.FsmLayer.Action].StateName) {
                                        case "Melee.AttackL":
                                        case "Melee.AttackR":
                                        case "Melee.AimAttackLoop":
                                            circularSaw.rotateBlade = true;
                                            break;
                                        default:
                                            circularSaw.rotateBlade = false;
                                            break;
                                    }
                                }
                                break;
                            // Chainsaw only: its FSM is set to Reload for the reload request and
                            // to Idle for anything else. The blade flag is then derived from the
                            // same request.
                            case BankType.ChainSaw:
                                var ws = MotionWorks[(int)Settings.FsmLayer.Action].StateName;
                                switch (ws) {
                                    case "Melee.Reload":
                                        // The weapon FSM is set by name, with no reload speed rate
                                        // written. For this bank the depressant level and passive
                                        // bonus therefore never reach the chainsaw reload.
                                        rightWeapon.setMotionFsmState("Reload");
                                        break;
                                    default:
                                        rightWeapon.setMotionFsmState("Idle");
                                        break;
                                }

                                // If the cast fails, only the FSM state above is set and the blade
                                // flag is left as it was.
                                var chainSaw = rightWeapon as WeaponChainSaw;
                                if (chainSaw != null) {
                                    switch (MotionWorks[(int)Settings.FsmLayer.Action].StateName) {
                                        case "Melee.AttackL":
                                        case "Melee.AttackR":
                                        case "Melee.AimAttackLoopStart":
                                        case "Melee.AimAttackLoop":
                                            chainSaw.rotateBlade = true;
                                            break;
                                        default:
                                            chainSaw.rotateBlade = false;
                                            break;
                                    }
                                }
                                break;
                            default:
                                // Effective rate is the depressant table rate times the passive
                                // bonus. For example, 0.8 × 1.25 gives 1.0. The rate is only
                                // pushed for reload and mode-change states.
                                float reloadSpeedRate = ReloadSpeedRate * PlayerStatus.passiveReloadSpeedRate;
                                // Every state in this switch is already prefixed by
                                // updateRArmMotion. For example, a bare "Reload" request would not
                                // match here and would send the weapon to Idle.
                                switch (MotionWorks[(int)Settings.FsmLayer.Action].StateName) {
                                    //武器取得
                                    case "Melee.GetWeapon":
                                    // Melee and gun pickups share the weapon's GetWeapon motion.
                                    // Only the gun side has the Sp variant.
                                    case "Gun.GetWeapon":
                                        rightWeapon.requestMotion(Weapon.MotionID.GetWeapon);
                                        break;
                                    case "Gun.GetWeaponSp":
                                        rightWeapon.requestMotion(Weapon.MotionID.GetWeaponSp);
                                        break;
                                    //攻撃
                                    case "Melee.AttackLoop":
                                    // Looping melee states and the gun fire states share the
                                    // weapon's Attack motion. Melee.AttackL and Melee.AttackR are
                                    // not listed, so with a bank outside the saws they fall to the
                                    // default and request Idle.
                                    case "Melee.AimAttackLoop":
                                    case "Gun.Attack":
                                    case "Gun.AimAttack":
                                        rightWeapon.requestMotion(Weapon.MotionID.Attack);
                                        break;
                                    //リロード
                                    case "Melee.Reload":
                                    case "Gun.Reload":
                                        // The same rate goes to the player's motion variable and
                                        // to the weapon's before and after its request, so arms
                                        // and weapon play the reload at one speed. Changing one of
                                        // these writes without the other would let them drift
                                        // apart.
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.Reload);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    // The special reload follows the same three-step write as the
                                    // plain reload, with its own weapon MotionID.
                                    case "Gun.ReloadSp":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadSp);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    // The repeating reload has a start, loop and end request. Each
                                    // phase recomputes and writes the rate, so a level changed
                                    // mid-reload through setDepressantLevel applies from the next
                                    // phase.
                                    case "Gun.ReloadRepeatStart":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadRepeatStart);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    case "Gun.ReloadRepeat":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadRepeat);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    case "Gun.ReloadRepeatEnd":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadRepeatEnd);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    // These are the phases of the double-barrel reload. Each state
                                    // name maps one to one onto a weapon MotionID with the same
                                    // suffix, and each phase repeats the rate writes.
                                    case "Gun.ReloadDBStart":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadDBStart);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    case "Gun.ReloadDBOver":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadDBOver);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    case "Gun.ReloadDBOverToUnder":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadDBOverToUnder);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    case "Gun.ReloadDBUnder":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadDBUnder);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    case "Gun.ReloadDBEnd":
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ReloadDBEnd);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    //モード変更
                                    case "Gun.ChangeMode":
                                        // Mode change is scaled by the same reload rate, so the
                                        // depressant level and passive bonus speed it up together
                                        // with reloads.
                                        MotionManager.setFloatToMotionVariable(VariableNameHash.fReloadSpeedRate, reloadSpeedRate);
                                        rightWeapon.requestMotion(Weapon.MotionID.ChangeMode);
                                        rightWeapon.setMotionVariable(Weapon.MotionVariable.fReloadSpeedRate, reloadSpeedRate);
                                        break;
                                    // Any unlisted state, including readies and aims, puts the
                                    // weapon back to Idle.
                                    default:
                                        rightWeapon.requestMotion(Weapon.MotionID.Idle);
                                        break;
                                    }
                                break;
                        }
                    }

                    //BOWトラッカー用のモーションの更新
                    if (BOWTrackerMotionFsm != null) {
                        // The tracker FSM follows only fresh Action requests. ForceCodexInstall
                        // sets Install and anything else sets Idle, so the tracker returns to Idle
                        // on the next Action request after the install.
                        switch (MotionWorks[(int)Settings.FsmLayer.Action].StateName) {
                            case "ForceCodexInstall":
                                BOWTrackerMotionFsm.setCurrentStateFullName("Install");
                                break;
                                default:
                                BOWTrackerMotionFsm.setCurrentStateFullName("Idle");
                                break;
                        }
                    }
                }
            }

            //モーション要求フラグを下げる
            for (uint layerNo  = 0; layerNo < 10; layerNo++) {
                MotionWorks[layerNo].IsSet = false;
            }
        }

        /// <summary>
        /// The base destroy runs first, then the references are released. The MotionWorks contents
        /// are left in place.
        /// </summary>
        protected override void doOnDestroy() {
            base.doOnDestroy();
            releaseComponents();
        }

        /// <summary>
        /// プレイヤーの武器アクションタイプを取得する
        /// </summary>
        /// <returns></returns>
        public PlayerDefine.WeaponActionType getWeaponActionType() {
            // Weapon category takes precedence over the left arm state. A weapon whose category is
            // none of the three falls through to the checks below.
            var weapon = (EquipManager != null) ? EquipManager.equipWeaponRight : null;
            if (weapon != null) {
                // Any category outside these three, such as one added to the enum later, falls
                // through to the left-arm and hands checks below.
                switch (weapon.weaponCategory) {
                    case WeaponCategory.Melee:
                        return PlayerDefine.WeaponActionType.Melee;
                    case WeaponCategory.Gun:
                        return PlayerDefine.WeaponActionType.Gun;
                    case WeaponCategory.Others:
                        return PlayerDefine.WeaponActionType.Item;
                }
            }
            // Reached with no right-hand weapon or an unlisted category. A left arm under
            // hemostasis then gives LArmDamage, whose ToString makes updateRArmMotion build names
            // such as "LArmDamage.Ready".
            if (PlayerStatus.isLArmHemostasis) {
                return PlayerDefine.WeaponActionType.LArmDamage;
            }
            // The enum names double as state-name prefixes via ToString in updateRArmMotion, so
            // renaming a member changes which FSM states are looked up.
            return PlayerDefine.WeaponActionType.Hands;
        }

        /// <summary>
        /// モーションを要求します
        /// </summary>
        /// <param name="name">モーションのステート名称</param>
        /// <param name="layerNo">モーション定義レイヤー名称</param>
        /// <param name="startFrame">開始フレーム</param>
        /// <param name="interpolationFrame">補間フレーム数</param>
        /// <param name="interpolationMode">補間モード</param>
        public void requestMotion(string name,uint layerNo,float startFrame,float interpolationFrame, InterpolationMode interpolationMode = InterpolationMode.Interpolate,InterpolationCurve interpolationCurve = InterpolationCurve.EaseInOut) {
            // Public entry point. The dead-state lock and the layer range check in setMotionWork
            // apply to external callers too.
            setMotionWork(name, startFrame, interpolationFrame, interpolationMode, interpolationCurve, layerNo);
        }

        /// <summary>
        /// タッチタイプを設定する
        /// </summary>
        /// <param name="touchType">タッチタイプ</param>
        public void setTouchType(PlayerDefine.TouchType touchType) {
            // Before doAwake has found the manager, or after doOnDestroy, the call does nothing.
            // The touch type is written as its integer value, and the last two arguments are the
            // same on every call.
            if (MotionManager != null) {
                MotionManager.setIntegerToMotionFsmVariable(VariableNameHash.iTouchType, (int)touchType, 4, false);
            }
        }

        /// <summary>
        /// 抑制剤使用レベルを設定
        /// </summary>
        /// <param name="level"></param>
        public void setDepressantLevel(int level) {
            // Level is stored as given, with no bound here. The table lookup decides what any
            // level maps to.
            DepressantLevel = level;
            // The rate is computed only here. A change to the table's contents at run time has no
            // effect until the level is set again, for example through increaseDepressantLevel.
            if (PlayerReloadSpeedRateTable != null) {
                ReloadSpeedRate = PlayerReloadSpeedRateTable.getReloadSpeedRate(DepressantLevel);
            } else {
                // Without a table, reload speed falls back to unscaled, whatever the level.
                ReloadSpeedRate = 1.0f;
            }
        }

        /// <summary>
        /// 抑制剤使用レベルを1上げる
        /// </summary>
        public void increaseDepressantLevel() {
            // Goes through setDepressantLevel so the reload rate is recomputed with the level.
            setDepressantLevel(DepressantLevel + 1);
        }

        /// <summary>
        /// コンポーネントの収集
        /// </summary>
        private void gatherComponents() {
            // Components are looked up once on this GameObject. Any that are absent stay null.
            Motion = base.GameObject.getComponent<Motion>();
            // MotionFsm and PlayerStatus found here decide whether update does any layer work at
            // all.
            MotionFsm = base.GameObject.getComponent<MotionFsm>();
            MotionManager = base.GameObject.getComponent<MotionManager>();
            EquipManager = base.GameObject.getComponent<EquipManager>();
            // Status comes through the helper, typed to the player status interface, instead of a
            // direct getComponent call like the others.
            PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(base.GameObject);
            // The tracker is a separate object. Its FSM is taken only when the reference resolves
            // at awake time.
            var bowTrackerObj = BOWTrackerRef.Target;
            // A resolved tracker object that has no MotionFsm also leaves this null, which skips
            // the tracker sync in update.
            BOWTrackerMotionFsm = (bowTrackerObj != null) ? bowTrackerObj.getComponent<MotionFsm>() : null;
        }

        /// <summary>
        /// リリースコンポーネント
        /// </summary>
        private void releaseComponents() {
            // After this, the MotionFsm and PlayerStatus guard in update stops all per-frame layer
            // work, but the request flags are still cleared.
            Motion = null;
            MotionFsm = null;
            MotionManager = null;
            EquipManager = null;
            PlayerStatus = null;
            // The tracker FSM belongs to another object. Only this reference to it is dropped, and
            // the tracker itself is left as it is.
            BOWTrackerMotionFsm = null;
        }

        /// <summary>
        /// モーション要求内容を構造体にセットする
        /// </summary>
        /// <param name="work">セットするモーション定義</param>
        /// <param name="layerNoList">設定するレイヤー</param>
        private void setMotionWork(MotionWork work,params uint[] layerNoList) {
            // Copies a whole request, name and timing included, onto other layers. It is used to
            // mirror Action onto the left hand and arm reference layers.
            setMotionWork(work.StateName, work.StartFrame, work.InterpolationFrame, work.InterpolationMode,work.InterpolationCurve,layerNoList);
        }

        /// <summary>
        /// モーション要求内容を構造体にセットする
        /// </summary>
        /// <param name="stateName">ステート名称</param>
        /// <param name="work">セットするモーション定義</param>
        /// <param name="layerNoList">設定するレイヤー</param>
        private void setMotionWork(string stateName,MotionWork work, params uint[] layerNoList) {
            // Keeps the timing and curve of the given request but replaces the state name. This is
            // how prefixed or Idle/Move variants inherit the original blend.
            setMotionWork(stateName, work.StartFrame, work.InterpolationFrame, work.InterpolationMode, work.InterpolationCurve, layerNoList);
        }


        /// <summary>
        /// モーション要求内容を構造体にセットする
        /// </summary>
        /// <param name="stateName">ステート名称</param>
        /// <param name="startFrame">開始フレーム</param>
        /// <param name="interpolationFrame">補間フレーム</param>
        /// <param name="layerNoList">設定するレイヤー一覧</param>
        private void setMotionWork(string stateName, float startFrame, float interpolationFrame,  params uint[] layerNoList) {
            // Short form that defaults to an eased interpolating blend.
            setMotionWork(stateName, startFrame, interpolationFrame, InterpolationMode.Interpolate, InterpolationCurve.EaseInOut, layerNoList);
        }

        /// <summary>
        /// モーション要求内容を構造体にセットする
        /// </summary>
        /// <param name="stateName">ステート名称</param>
        /// <param name="startFrame">開始フレーム</param>
        /// <param name="interpolationFrame">補間フレーム</param>
        /// <param name="interpolationMode">補間モード</param>
        /// <param name="layerNoList">設定するレイヤー一覧</param>
        private void setMotionWork(string stateName, float startFrame, float interpolationFrame, InterpolationMode interpolationMode, InterpolationCurve interpolationCurve, params uint[] layerNoList) {
            // An empty layer list sets nothing.
            foreach (var layerNo in layerNoList) {
                // Each layer goes through the single-layer overload, so the range check and
                // dead-state lock apply per entry. For example, a list of Action and 12 sets
                // Action and drops 12.
                setMotionWork(stateName, startFrame, interpolationFrame, interpolationMode,interpolationCurve,layerNo);
            }
        }

        /// <summary>
        /// モーション要求内容を構造体にセットする
        /// </summary>
        /// <param name="stateName">ステート名称</param>
        /// <param name="startFrame">開始フレーム</param>
        /// <param name="interpolationFrame">補間フレーム</param>
        /// <param name="interpolationMode">補間モード</param>
        /// <param name="layerNo">設定するレイヤー</param>
        private void setMotionWork(string stateName, float startFrame, float interpolationFrame, InterpolationMode interpolationMode, InterpolationCurve interpolationCurve,uint layerNo) {

            // Layer numbers of 10 or more are dropped silently, matching the MotionWorks size.
            if (layerNo < 10) {

                //死亡ステートはモーションの上書き更新ができない
                if (MotionWorks[layerNo].IsSet) {
                    // The lock looks only at a request already set in this update. Once the flags
                    // are cleared at the end of update, the layer accepts any state again. For
                    // example, Dead_F set on Upper keeps any later write to Upper from replacing
                    // it in that update.
                    switch (MotionWorks[layerNo].StateName) {
                        case "Dead_F":
                        case "Dead_B":
                        case "CrouchDead":
                        case "ProneDead":
                        case "SupineDead":
                        case "BlowDeadStart_F":
                        case "BlowDeadStart_R":
                        case "BlowDeadStart_L":
                        case "BlowDeadStart_B":
                        case "BlowDead_F":
                        case "BlowDead_R":
                        case "BlowDead_L":
                        case "BlowDead_B":
                        case "BlowDeadEnd_F":
                        case "BlowDeadEnd_R":
                        case "BlowDeadEnd_L":
                        case "BlowDeadEnd_B":
                            return;
                    }
                }

                // The arguments are already copies, so a caller that passes this slot's own
                // contents, such as updateRArmMotion renaming an Action request, sees no partial
                // overwrite.
                MotionWorks[layerNo].StateName = stateName;
                MotionWorks[layerNo].StartFrame = startFrame;
                MotionWorks[layerNo].InterpolationFrame = interpolationFrame;
                MotionWorks[layerNo].InterpolationMode = interpolationMode;
                MotionWorks[layerNo].InterpolationCurve = interpolationCurve;
                // The flag is what makes the layer steps send this slot to the FSM, and what later
                // steps read as a fresh request in the same update.
                MotionWorks[layerNo].IsSet = true;
            }
        }


        /// <summary>
        /// 使用モーションバンクの更新
        /// </summary>
        private void updateTargetBankType() {

            // The bank is rewritten every frame from the right-hand weapon. No equip manager
            // counts as weapon ID 0 and goes through the default case.
            if (Motion != null) {
                WeaponID weaponID = (EquipManager != null) ? EquipManager.equipWeaponIdRight : 0;
                uint bankType = getBankType(weaponID);
                // Written every update, even when unchanged. updateLArmMotion, updateRHandMotion
                // and the weapon sync read this value later in the same update.
                Motion.TargetBankType = bankType;
            }
        }

        /// <summary>
        /// 武器IDから使用モーションが入ったアニメーションリソースのバンク番号を取得する
        /// </summary>
        /// <param name="weaponID">武器ID</param>
        /// <returns></returns>
        private uint getBankType(WeaponID weaponID) {

            // Several weapon IDs share one bank, so variants reuse the same animation set. An ID
            // not listed falls to the hands or left arm damage bank.
            switch (weaponID) {
                case WeaponID.HandAxe: //ハンドアクス
                    return BankType.HandAxe;
                case WeaponID.CircularSaw: //サーキュラーソー
                    return BankType.CircularSaw;
                case WeaponID.Knife: //ナイフ
                // Mia's knife reuses the knife animation set.
                case WeaponID.MiaKnife: //ミアのナイフ
                    return BankType.Knife;
                case WeaponID.Bar: //鉄パイプ
                case WeaponID.GoldenBar: //鉄パイプ改造版
                    return BankType.Bar;
                case WeaponID.ChainSaw: //チェインソー
                    return BankType.ChainSaw;
                case WeaponID.Handgun: //ハンドガン普通版
                case WeaponID.Handgun_M19: //ハンドガンM19
                case WeaponID.Handgun_G17: //ハンドガンG17
                case WeaponID.Handgun_MPM: //ハンドガンMPM
                // HyperBlaster and the reward Albert handgun use the plain handgun bank, not
                // HandgunAlbert.
                case WeaponID.HyperBlaster: //ハイパーブラスター。
                case WeaponID.Handgun_Albert_Reward: //ハンドガンアルバート帰還報酬ver
                    return BankType.Handgun;
                case WeaponID.Handgun_Albert: //ハンドガンアルバート
                    return BankType.HandgunAlbert;
                // The double-barrel shotgun shares the ShotGun bank. Its double-barrel reload
                // phases are chosen by state name, not by bank.
                case WeaponID.ShotGun: //ショットガン
                case WeaponID.Shotgun_DB: //ショットガンダブル
                    return BankType.Shotgun;
                case WeaponID.Shotgun_M37: //ショットガンM37
                case WeaponID.Shotgun_M37S: //ショットガンM37S
                    return BankType.ShotgunP;
                case WeaponID.MachineGun: //マシンガン
                    return BankType.MachineGun;
                case WeaponID.Magnum: //マグナム
                    return BankType.Magnum;
                case WeaponID.GrenadeLauncher: //グレネードランチャー
                    return BankType.GrenadeLauncher;
                case WeaponID.Burner: //バーナー
                    return BankType.Burner;
                case WeaponID.Candle: //ロウソク
                    return BankType.Candle;
                case WeaponID.Glasses: //ヴィトーニのメガネ
                    return BankType.Glasses;
                case WeaponID.EvelynRadar: //エヴリンのレーダー
                    return BankType.EvelynRadar;
                case WeaponID.LiquidBomb: //液体ボム
                    return BankType.LiquidBomb;
                case WeaponID.Timebomb: //時限爆弾（スモークボム）
                    return BankType.TimeBomb;
                case WeaponID.Flare:  //フレア
                    return BankType.Flare;
                default:
                    // An empty or unmapped hand uses the damaged left arm bank while the arm is
                    // under hemostasis.
                    if (PlayerStatus.isLArmHemostasis) {
                        return BankType.LArmDamage;
                    }
                    return BankType.Hands;
            }
        }

        /// <summary>
        /// 更新用プレイヤー姿勢カメラの使用判定が条件を満たすかどうかをチェックする
        /// </summary>
        /// <returns>プレイヤー姿勢カメラの使用判定が条件を満たしているか判定</returns>
        private bool checkPostualCameraControl() {
            // A fresh body request is used in preference to the status, so the decision follows
            // this frame's requested state rather than last frame's action.
            if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                    // Turn requests count like Idle and Move. A crouch change during any other
                    // body request, such as a damage or posture change, plays no camera
                    // transition.
                    case "Idle":
                    case "Move":
                    case "TurnL":
                    case "TurnR":
                        return true;
                }
            }
            else {
                switch (PlayerStatus.baseActionID) {
                    case PlayerDefine.BaseActionID.Idle:
                    case PlayerDefine.BaseActionID.Move:
                    case PlayerDefine.BaseActionID.Turn:
                        return true;
                }
            }
            // Any other body state, requested or current, turns control off. The next controlling
            // frame then resyncs the crouch flag silently in updatePosturalCameraMotion.
            return false;
        }


        /// <summary>
        /// 体の要求モーションをセットする
        /// </summary>
        private void updateBodyMotion() {

            // While an external task owns the body and does not allow this layer to move, the
            // request is discarded. Later steps that read the Upper layer then see it as not set.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(0)) {
                MotionWorks[(int)Settings.FsmLayer.Upper].IsSet = false;
                return;
            }

            // The body request is passed through unchanged. Unlike Action, this layer is never
            // renamed in this class.
            if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.Upper].StateName,
                    (uint)Settings.FsmLayer.Upper,
                    MotionWorks[(int)Settings.FsmLayer.Upper].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.Upper].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.Upper].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.Upper].InterpolationCurve);
            }
        }

        /// <summary>
        /// 右手の要求モーションをセットする
        /// </summary>
        private void updateRArmMotion() {

            // Discarding the Action request here also stops the left hand, right hand fixing, arm
            // reference and weapon sync from reacting this frame, since they all read the Action
            // flag.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(1)) {
                MotionWorks[(int)Settings.FsmLayer.Action].IsSet = false;
                return;
            }
            // The prefix comes from the weapon's category and the bank from its ID. A weapon's
            // state names and its animation bank are therefore chosen separately.
            PlayerDefine.WeaponActionType actionType = getWeaponActionType();
            // Prefix for weapon-specific states. For example, a gun gives "Gun." and "DamageM_L"
            // becomes "Gun.DamageM_L".
            string weaponStateName = actionType.ToString() + ".";

            string stateName;

            // First pass: some body states override the arm request, reusing the body request's
            // timing so both layers blend together.
            if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                // stateName is reused by the second pass below, where it holds the Action name
                // instead.
                stateName = MotionWorks[(int)Settings.FsmLayer.Upper].StateName;
                switch (stateName) {
                    case "SupineIdle":
                    case "SupineMove":
                    case "SupineTurnL":
                    case "SupineTurnR":
                    case "StandToProne":
                    case "CrouchToProne":
                    case "ProneToStand":
                    case "ProneToCrouch":
                    case "SupineToStand":
                    case "SupineToCrouch":
                    case "ClimbOn":
                    case "ClimbOver":
                    case "ClimbCancel":
                    case "ClimbOverDescend":
                    case "Descend":
                    case "CrouchDescend":
                    case "FallStart":
                    case "Fall":
                    case "LandLow":
                    case "LandWater":
                    case "CrouchLand":
                    case "ProneDamage":
                    case "SupineDamage_F":
                    case "SupineDamage_L":
                    case "SupineDamage_R":
                    case "SupineDamage_B":
                    case "BlowDamage_F":
                    case "BlowDamage_L":
                    case "BlowDamage_R":
                    case "BlowDamage_B":
                    case "BlowDamage_LadderL":
                    case "BlowDamage_LadderR":
                    case "BlowDamage_SlantingLadderL":
                    case "BlowDamage_SlantingLadderR":
                    case "BlowFall_F":
                    case "BlowFall_L":
                    case "BlowFall_R":
                    case "BlowFall_B":
                    case "BlowLand_F":
                    case "BlowLand_L":
                    case "BlowLand_R":
                    case "BlowLand_B":
                    case "Dead_F":
                    case "Dead_B":
                    case "CrouchDead":
                    case "ProneDead":
                    case "SupineDead":
                    case "BlowDeadStart_F":
                    case "BlowDeadStart_R":
                    case "BlowDeadStart_L":
                    case "BlowDeadStart_B":
                    case "BlowDead_F":
                    case "BlowDead_R":
                    case "BlowDead_L":
                    case "BlowDead_B":
                    case "BlowDeadEnd_F":
                    case "BlowDeadEnd_R":
                    case "BlowDeadEnd_L":
                    case "BlowDeadEnd_B":
                        // Posture changes, falls, blows and deaths hand the arms over to the base
                        // layer. This does not overwrite an Action death state already set this
                        // frame.
                        setMotionWork("UseBaseLayer", MotionWorks[(int)Settings.FsmLayer.Upper],(uint)Settings.FsmLayer.Action);
                        break;
                    case "CureLegLong":
                    case "CureLegShort":
                        // Builds the remedy state from the body name. For example, "CureLegShort"
                        // becomes "UseRemedyCureLegShort".
                        setMotionWork("UseRemedy" + MotionWorks[(int)Settings.FsmLayer.Upper].StateName, MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                        break;
                    // All four prone loops map to one "Prone" arm state with no weapon prefix. The
                    // body's own timing is kept.
                    case "ProneIdle":
                    case "ProneMove":
                    case "ProneTurnL":
                    case "ProneTurnR":
                        setMotionWork("Prone", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                        break;
                    // Damage reactions are weapon-specific. With a gun, "DamageM_L" becomes
                    // "Gun.DamageM_L". None of the prefixed names matches a case in the second
                    // pass, so they go to the FSM as built here.
                    case "GuardDamage":
                    case "DamageM_LF":
                    case "DamageM_RF":
                    case "DamageM_L":
                    case "DamageM_R":
                    case "DamageM_B":
                    case "DamageL_LF":
                    case "DamageL_RF":
                    case "DamageL_L":
                    case "DamageL_R":
                    case "DamageL_B":
                    case "StaggerDamage":
                    case "FireDamage":
                    case "AcidDamage":
                        setMotionWork(weaponStateName + MotionWorks[(int)Settings.FsmLayer.Upper].StateName, MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                        break;
                    default:
                        // Leaving a base-layer body state: arms that were following the base layer
                        // are sent back to the ready start. This covers both a fresh request and
                        // the current upper action.
                        if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Action].StateName) {
                                case "UseBaseLayer":
                                    setMotionWork("ReadyStart", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            // Without an Action request, the status decides. A UseBaseLayer or
                            // CommonProne upper action goes to "ReadyStart", which the second pass
                            // then prefixes, for example to "Gun.ReadyStart".
                            switch (PlayerStatus.upperActionID) {
                                case PlayerDefine.UpperActionID.UseBaseLayer:
                                case PlayerDefine.UpperActionID.CommonProne:
                                    setMotionWork("ReadyStart", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        break;
                }
            }

            // Second pass on the Action request, which may already hold a name written above.
            if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {

                // The name read here may be one the first pass wrote. For instance, "ReadyStart"
                // from the default case becomes "Melee.ReadyStart" with a melee weapon.
                stateName = MotionWorks[(int)Settings.FsmLayer.Action].StateName;

                // 接頭辞を付けて同じステート名称のものがあるステートは接頭辞をつけて設定する
                switch (stateName) {
                    case "ReadyStart":
                    case "GuardStart":
                    case "CodexStart":
                    case "Codex":
                    case "CodexEnd":
                    case "DamageSpEm5520":
                    case "MosquitoesDamage":
                        // For example, "Codex" with no weapon and a healthy left arm becomes
                        // "Hands.Codex". The next switch reads the slot again and turns that into
                        // Hands.CodexIdle or Hands.CodexMove.
                        var withPrefix = weaponStateName + MotionWorks[(int)Settings.FsmLayer.Action].StateName;
                        setMotionWork(withPrefix, MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                        break;
                }

                // ボディモーションによって要求を置き換えるステートは上書きする
                switch (MotionWorks[(int)Settings.FsmLayer.Action].StateName) {
                    // A fresh body request chooses the variant, and only "Move" counts as moving,
                    // so Turn and any other body state give the Idle variant. Without a body
                    // request, PlayerStatus.IsMove decides. The bare names in this switch never
                    // reach the FSM because every case renames them.
                    case "ForceCodex":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("ForceCodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("ForceCodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("ForceCodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("ForceCodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    // Same Idle or Move split for the bare-hands codex. It is only reachable
                    // through the prefixing of "Codex" above, or a direct request with the
                    // prefixed name.
                    case "Hands.Codex":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Hands.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Hands.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Hands.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Hands.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    // Melee ready loop. The rewrite keeps the Action request's own timing, so the
                    // blend asked for the ready still applies to the chosen variant.
                    case "Melee.Ready":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Melee.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Melee.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Melee.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Melee.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    // Melee aim loop, chosen the same way. No jog-end variant exists at this
                    // point, so a jog-end body request while aiming gives AimIdle.
                    case "Melee.Aim":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Melee.AimMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Melee.AimIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Melee.AimMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Melee.AimIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    case "Melee.Codex":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Melee.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Melee.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Melee.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Melee.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    // Gun ready loop. Together with SemiAim and Aim, it covers the three gun
                    // holding levels, each split into Idle and Move.
                    case "Gun.Ready":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Gun.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Gun.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Gun.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    case "Gun.SemiAim":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.SemiAimMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Gun.SemiAimIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Gun.SemiAimMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Gun.SemiAimIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    case "Gun.Aim":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.AimMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Gun.AimIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Gun.AimMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Gun.AimIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    case "Gun.Codex":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Gun.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Gun.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Gun.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    // Item ready loop. For the candle or glasses banks, updateLArmMotion then
                    // frees the left hand for either variant.
                    case "Item.Ready":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Item.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Item.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Item.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Item.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    case "Item.Codex":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Item.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Item.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("Item.CodexMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("Item.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                    // Left-arm damage has only a Ready loop here. It has no aim or codex variants,
                    // which matches getWeaponActionType returning LArmDamage only when no weapon
                    // is held.
                    case "LArmDamage.Ready":
                        if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("LArmDamage.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("LArmDamage.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                        }
                        else {
                            if (PlayerStatus.IsMove) {
                                setMotionWork("LArmDamage.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                            else {
                                setMotionWork("LArmDamage.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.Action);
                            }
                        }
                        break;
                }

            }
            else {
                // No arm request this frame: if the body changed, the current arm loop is switched
                // to match it. A "Move" body request while already in a Move variant requests
                // nothing, so the loop is not restarted.
                if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                    switch (PlayerStatus.upperActionID) {
                        // Idle variants react only to a "Move" body request. Any other body
                        // request, such as a turn, leaves the current arm loop running.
                        case PlayerDefine.UpperActionID.CommonForceCodexIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    // The new request takes its timing from the body request,
                                    // because there is no Action request this update to inherit
                                    // from.
                                    setMotionWork("ForceCodexMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        // Move variants ignore a repeated "Move" and drop back to the Idle variant
                        // for any other body request.
                        case PlayerDefine.UpperActionID.CommonForceCodexMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("ForceCodexIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.HandsCodexIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Hands.CodexMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.HandsCodexMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("Hands.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.MeleeReadyIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Melee.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.MeleeReadyMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                case "JogEndL":
                                case "JogEndR":
                                    // Ending a jog while in a ready move gets its own jog-end arm
                                    // state instead of the plain idle.
                                    setMotionWork("Melee.ReadyJogEnd", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Melee.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.MeleeAimIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Melee.AimMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.MeleeAimMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("Melee.AimIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.MeleeCodexIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Melee.CodexMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.MeleeCodexMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("Melee.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.GunReadyIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        // Only the ready move loops, for melee, gun, item and left-arm damage,
                        // have a jog-end variant. Aim, semi-aim and codex moves fall back to their
                        // Idle variant on a jog end.
                        case PlayerDefine.UpperActionID.GunReadyMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                case "JogEndL":
                                case "JogEndR":
                                    setMotionWork("Gun.ReadyJogEnd", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Gun.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.GunSemiAimIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.SemiAimMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.GunSemiAimMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("Gun.SemiAimIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.GunAimIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.AimMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.GunAimMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("Gun.AimIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.GunCodexEnd:
                        case PlayerDefine.UpperActionID.ItemReadyStart:
                        case PlayerDefine.UpperActionID.LArmDamageReadyIdleSp:
                            // These actions ignore body changes.
                            break;
                        case PlayerDefine.UpperActionID.GunCodexIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Gun.CodexMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.GunCodexMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("Gun.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.ItemReadyIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Item.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.ItemReadyMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                case "JogEndL":
                                case "JogEndR":
                                    setMotionWork("Item.ReadyJogEnd", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("Item.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.ItemCodexIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("Item.CodexMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.ItemCodexMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                default:
                                    setMotionWork("Item.CodexIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.LArmDamageReadyIdle:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    setMotionWork("LArmDamage.ReadyMove", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                        case PlayerDefine.UpperActionID.LArmDamageReadyMove:
                            switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                                case "Move":
                                    break;
                                case "JogEndL":
                                case "JogEndR":
                                    setMotionWork("LArmDamage.ReadyJogEnd", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                                default:
                                    setMotionWork("LArmDamage.ReadyIdle", MotionWorks[(int)Settings.FsmLayer.Upper], (uint)Settings.FsmLayer.Action);
                                    break;
                            }
                            break;
                    }
                }
            }

            // Sends the final Action request, after all rewrites, to the FSM.
            if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.Action].StateName,
                    (uint)Settings.FsmLayer.Action,
                    MotionWorks[(int)Settings.FsmLayer.Action].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.Action].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.Action].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.Action].InterpolationCurve);
            }
        }

        /// <summary>
        /// 左手の要求モーションをセットする
        /// </summary>
        private void updateLArmMotion() {

            // Skipping here also leaves isBothHands unchanged for this frame.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(2)) {
                MotionWorks[(int)Settings.FsmLayer.LeftHand].IsSet = false;
                return;
            }

            // The left hand is derived only from fresh Action requests. Otherwise, a request made
            // directly on this layer, if any, is sent unchanged.
            if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {

                string stateName = MotionWorks[(int)Settings.FsmLayer.Action].StateName;

                // 両手持ちかどうかの判定
                switch (stateName) {
                    // For these states, the saw banks hold with both hands, and every other bank
                    // leaves the left hand on the base layer. Glasses use and Hands.ReadyStart are
                    // in the same group.
                    case "UseGlasses":
                    case "UseGlassesEnd":
                    case "Hands.ReadyStart":
                    case "Melee.ReadyStart":
                    case "Melee.AttackLToReady":
                    case "Melee.AttackRToReady":
                    case "Melee.ReadyIdle":
                    case "Melee.ReadyMove":
                    case "Melee.ReadyJogStart":
                    case "Melee.ReadyJogEnd":
                    case "Melee.StickL":
                    case "Melee.StickR":
                    case "Melee.PullL":
                    case "Melee.PullR":
                        switch (Motion.TargetBankType) {
                            case BankType.CircularSaw:
                            case BankType.ChainSaw:
                                isBothHands = true;
                                break;
                            default:
                                isBothHands = false;
                                break;
                        }
                        break;
                    // Only the knife's special ready idle is one-handed. Every other bank holds it
                    // with both hands.
                    case "Melee.ReadyIdleSp":
                        switch (Motion.TargetBankType) {
                            case BankType.Knife:
                                isBothHands = false;
                                break;
                            default:
                                isBothHands = true;
                                break;
                        }
                        break;
                    // The pistol-type banks, Handgun, Magnum and HandgunAlbert, ready one-handed.
                    // Other guns ready with both hands.
                    case "Gun.ReadyStart":
                    case "Gun.ReadyIdle":
                    case "Gun.ReadyIdleSp":
                    case "Gun.ReadyMove":
                    case "Gun.ReadyJogStart":
                    case "Gun.ReadyJogEnd":
                        switch (Motion.TargetBankType) {
                            case BankType.Handgun:
                            case BankType.Magnum:
                            case BankType.HandgunAlbert:
                                isBothHands = false;
                                break;
                            default:
                                isBothHands = true;
                                break;
                        }
                        break;
                    case "Melee.ReadyToAim":
                    case "Melee.AttackLToAim":
                    case "Melee.AttackRToAim":
                    case "Melee.AimIdle":
                    case "Melee.AimMove":
                    case "Melee.AimToReady":
                    case "Melee.AimAttackL":
                    case "Melee.AimAttackR":
                    case "Melee.AimAttackC":
                    case "Melee.AimStickL":
                    case "Melee.AimStickR":
                    case "Melee.AimPullL":
                    case "Melee.AimPullR":
                    case "Gun.ReadyToSemiAim":
                    case "Gun.SemiAimIdle":
                    case "Gun.SemiAimMove":
                    case "Gun.SemiAimToReady":
                    case "Gun.ReadyToAim":
                    case "Gun.SemiAimToAim":
                    case "Gun.AimIdle":
                    case "Gun.AimIdleSp":
                    case "Gun.AimMove":
                    case "Gun.AimToSemiAim":
                    case "Gun.AimToReady":
                    case "Gun.Attack":
                    case "Gun.AimAttack":
                        // Aiming and firing use both hands unless the left arm is cut.
                        isBothHands = !PlayerStatus.isLArmCut;
                        break;
                    // Most item ready states use both hands, except with the candle and glasses
                    // banks.
                    case "Item.ReadyStart":
                    case "Item.ReadyIdle":
                    case "Item.ReadyMove":
                    case "Item.ReadyJogStart":
                    case "Item.ReadyJogEnd":
                        switch (Motion.TargetBankType) {
                            case BankType.Candle:
                            case BankType.Glasses:
                                isBothHands = false;
                                break;
                            default:
                                isBothHands = true;
                                break;
                        }
                        break;
                    // Unlisted names use both hands. For example, "UseBaseLayer" or a prefixed
                    // damage state mirrors exactly onto the left hand, so a new arm state is
                    // two-handed unless added to a group above.
                    default:
                        isBothHands = true;
                        break;
                }


                // Two hands mirror the Action request exactly. One hand puts the left hand on the
                // base layer with the same timing.
                if (isBothHands) {
                    setMotionWork(MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.LeftHand);
                }
                else {
                    setMotionWork("UseBaseLayer", MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.LeftHand);
                }
            }

            if (MotionWorks[(int)Settings.FsmLayer.LeftHand].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.LeftHand].StateName,
                    (uint)Settings.FsmLayer.LeftHand,
                    MotionWorks[(int)Settings.FsmLayer.LeftHand].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.LeftHand].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.LeftHand].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.LeftHand].InterpolationCurve);
            }
        }

        /// <summary>
        /// 右手固定レイヤーの更新
        /// </summary>
        private void updateRHandMotion() {

            // Skipping here leaves the right hand layer in its previous fixed or unfixed state.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(3)) {
                MotionWorks[(int)Settings.FsmLayer.RightHand].IsSet = false;
                return;
            }

            if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {

                bool setFixed = false; //右手を固定する

                string stateName = MotionWorks[(int)Settings.FsmLayer.Action].StateName;

                // The right hand is fixed for weapon-holding states that are not in the list of
                // unfixed ones. Bare hands are never fixed in the shared inventory and removal
                // states.
                switch (stateName) {
                    // These states fix the hand for any held weapon or item. For example,
                    // Inventory with the Knife bank requests Fixed, and with the Hands bank
                    // requests Unfixed.
                    case "UseBaseLayer":
                    case "RemoveWeapon":
                    // インベントリ
                    case "Inventory":
                    case "InventoryCodexStart":
                    case "InventoryCodex":
                    case "InventoryDetailSearch":
                        // 素手の時は固定解除
                        if (Motion.TargetBankType == BankType.Hands) {
                            setFixed = false;
                        }
                        else {
                            setFixed = true;
                        }
                        break;
                    // メレー
                    case "Melee.DamageM_LF":
                    case "Melee.DamageM_RF":
                    case "Melee.DamageM_L":
                    case "Melee.DamageM_R":
                    case "Melee.DamageM_B":
                    case "Melee.DamageL_LF":
                    case "Melee.DamageL_RF":
                    case "Melee.DamageL_L":
                    case "Melee.DamageL_R":
                    case "Melee.DamageL_B":
                    case "Melee.DamageSpEm5520":
                    case "Melee.DamageSpEm5540Start":
                    case "Melee.DamageSpEm5540":
                    case "Melee.DamageSpEm5540End":
                    case "Melee.CodexStart":
                    case "Melee.CodexIdle":
                    case "Melee.CodexMove":
                    case "Melee.CodexEnd":
                    // ガン
                    case "Gun.DamageM_LF":
                    case "Gun.DamageM_RF":
                    case "Gun.DamageM_L":
                    case "Gun.DamageM_R":
                    case "Gun.DamageM_B":
                    case "Gun.DamageL_LF":
                    case "Gun.DamageL_RF":
                    case "Gun.DamageL_L":
                    case "Gun.DamageL_R":
                    case "Gun.DamageL_B":
                    case "Gun.DamageSpEm5520":
                    case "Gun.DamageSpEm5540Start":
                    case "Gun.DamageSpEm5540":
                    case "Gun.DamageSpEm5540End":
                    case "Gun.CodexStart":
                    case "Gun.CodexIdle":
                    case "Gun.CodexMove":
                    case "Gun.CodexEnd":
                    // アイテム
                    case "Item.ReadyStart":
                    case "Item.ReadyIdle":
                    case "Item.ReadyMove":
                    case "Item.ReadyJogEnd":
                    case "Item.GuardStart":
                    case "Item.Guard":
                    case "Item.GuardEnd":
                    case "Item.DamageM_LF":
                    case "Item.DamageM_RF":
                    case "Item.DamageM_L":
                    case "Item.DamageM_R":
                    case "Item.DamageM_B":
                    case "Item.DamageL_LF":
                    case "Item.DamageL_RF":
                    case "Item.DamageL_L":
                    case "Item.DamageL_R":
                    case "Item.DamageL_B":
                    case "Item.DamageSpEm5520":
                    case "Item.DamageSpEm5540Start":
                    case "Item.DamageSpEm5540":
                    case "Item.DamageSpEm5540End":
                    case "Item.CodexStart":
                    case "Item.CodexIdle":
                    case "Item.CodexMove":
                    case "Item.CodexEnd":
                        setFixed = true;
                        break;
                    // Held loops that are not listed land here. For example, Gun.AimIdle and
                    // Melee.ReadyIdle both request Unfixed.
                    default:
                        // LArmDamageなどは固定解除
                        setFixed = false;
                        break;
                }

                // 手部位モーションバンクの変更
                if (setFixed) {
                    // Zero interpolation frames make the fixing switch take effect at once,
                    // without a blend.
                    setMotionWork("Fixed", 0.0f, 0.0f, (uint)Settings.FsmLayer.RightHand);
                }
                else {
                    // Requested on every fresh Action request, even when the layer is already
                    // Unfixed, with zero frames so it switches at once.
                    setMotionWork("Unfixed", 0.0f, 0.0f, (uint)Settings.FsmLayer.RightHand);
                }
            }

            if (MotionWorks[(int)Settings.FsmLayer.RightHand].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.RightHand].StateName,
                    (uint)Settings.FsmLayer.RightHand,
                    MotionWorks[(int)Settings.FsmLayer.RightHand].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.RightHand].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.RightHand].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.RightHand].InterpolationCurve);
            }
        }


        /// <summary>
        /// 接触確認モーションの更新
        /// </summary>
        private void updateTouchWallMotion() {

            // Only explicit requests drive this layer. Nothing here derives a state for it.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(4)) {
                MotionWorks[(int)Settings.FsmLayer.Torch].IsSet = false;
                return;
            }

            // Only requests from requestMotion, or from other members, reach this layer.
            if (MotionWorks[(int)Settings.FsmLayer.Torch].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.Torch].StateName,
                    (uint)Settings.FsmLayer.Torch,
                    MotionWorks[(int)Settings.FsmLayer.Torch].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.Torch].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.Torch].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.Torch].InterpolationCurve);
            }
        }

        /// <summary>
        /// 姿勢カメラモーションの更新
        /// </summary>
        private void updatePosturalCameraMotion() {
            // When an external task takes this layer, the method returns before storing
            // IsPosturalCameraControl. The control flag then resumes from its last computed value.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(5)) {
                MotionWorks[(int)Settings.FsmLayer.PosturalCamera].IsSet = false;
                return;
            }

            // Crouch changes become camera transitions only while control is continuous. On the
            // first controlling frame the crouch state is just recorded, so entering control does
            // not play a stand or crouch blend.
            bool isControl = checkPostualCameraControl();
            if (isControl) {
                bool crouch = PlayerStatus.isCrouch;
                if (!IsPosturalCameraControl) {
                    IsPosturalCameraCrouch = PlayerStatus.isCrouch;
                }
                else if (IsPosturalCameraCrouch != crouch) {
                    IsPosturalCameraCrouch = crouch;
                    string stateName = IsPosturalCameraCrouch ? "StandToCrouch" : "CrouchToStand";
                    setMotionWork(stateName, 0.0f, 10.0f, (uint)Settings.FsmLayer.PosturalCamera);
                }
            }
            // Stored every frame, so leaving control and re-entering starts again with a silent
            // resync.
            IsPosturalCameraControl = isControl;

            if (MotionWorks[(int)Settings.FsmLayer.PosturalCamera].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.PosturalCamera].StateName,
                    (uint)Settings.FsmLayer.PosturalCamera,
                    MotionWorks[(int)Settings.FsmLayer.PosturalCamera].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.PosturalCamera].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.PosturalCamera].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.PosturalCamera].InterpolationCurve);
            }
        }

        /// <summary>
        /// ダメージカメラモーションの更新
        /// </summary>
        private void updateDamageCameraMotion() {

            // As with the touch layer, the state comes only from explicit requests. This step just
            // checks ownership and forwards it.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(6)) {
                MotionWorks[(int)Settings.FsmLayer.DamageCamera].IsSet = false;
                return;
            }

            if (MotionWorks[(int)Settings.FsmLayer.DamageCamera].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.DamageCamera].StateName,
                    (uint)Settings.FsmLayer.DamageCamera,
                    MotionWorks[(int)Settings.FsmLayer.DamageCamera].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.DamageCamera].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.DamageCamera].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.DamageCamera].InterpolationCurve);
            }
        }


        /// <summary>
        /// 加算ブレンドモーションの更新
        /// </summary>
        private void updateAddBlendMotion() {

            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable((int)Settings.FsmLayer.AddBlend)) {
                MotionWorks[(int)Settings.FsmLayer.AddBlend].IsSet = false;
                return;
            }

            // Desired state is derived every frame and requested only when it differs from the
            // FSM's current state. Requesting every frame would restart the state.
            string stateName = getNextAddBlendStateName();
            string currentState = MotionFsm.getCurrentState((uint)Settings.FsmLayer.AddBlend);
                
            // A request made earlier in the update on this layer is replaced when the derived
            // state differs from the current one, and sent as is when they match.
            if (stateName != currentState) {
                setMotionWork(stateName, 0.0f, 10.0f, (uint)Settings.FsmLayer.AddBlend);
            }

            if (MotionWorks[(int)Settings.FsmLayer.AddBlend].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.AddBlend].StateName,
                    (uint)Settings.FsmLayer.AddBlend,
                    MotionWorks[(int)Settings.FsmLayer.AddBlend].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.AddBlend].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.AddBlend].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.AddBlend].InterpolationCurve);
            }
        }

        /// <summary>
        /// 武器別の上半身モーションの更新
        /// </summary>
        private void updateWeaponUpperMotion() {

            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable((int)Settings.FsmLayer.WeaponUpper)) {
                MotionWorks[(int)Settings.FsmLayer.WeaponUpper].IsSet = false;
                return;
            }

            // Same change-only request as the add-blend layer, with a 10-frame blend.
            string stateName = getNextWeaponUpperStateName();
            string currentState = MotionFsm.getCurrentState((uint)Settings.FsmLayer.WeaponUpper);
            // The same rule applies here: an explicit request on this layer survives only when the
            // derived weapon-upper state matches the current FSM state.
            if (stateName != currentState) {
                setMotionWork(stateName, 0.0f, 10.0f, (uint)Settings.FsmLayer.WeaponUpper);
            }

            if (MotionWorks[(int)Settings.FsmLayer.WeaponUpper].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.WeaponUpper].StateName,
                    (uint)Settings.FsmLayer.WeaponUpper,
                    MotionWorks[(int)Settings.FsmLayer.WeaponUpper].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.WeaponUpper].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.WeaponUpper].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.WeaponUpper].InterpolationCurve);
            }
        }

        /// <summary>
        /// 手部位の参照モーション
        /// </summary>
        private void updateArmReferenceMotion() {

            // Ownership index 9 is checked for this layer.
            if (MotionManager.isSetExternalTask && !MotionManager.isOwnerDelegateAlwaysMovable(9)) {
                MotionWorks[(int)Settings.FsmLayer.ArmReference].IsSet = false;
                return;
            }

            // Mirrors the final Action request, after the right-arm rewrites, onto the reference
            // layer.
            if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {
                // A request made directly on this layer is replaced whenever Action has one, so
                // the two layers end the update on the same state and timing.
                setMotionWork(MotionWorks[(int)Settings.FsmLayer.Action], (uint)Settings.FsmLayer.ArmReference);
            }
            if (MotionWorks[(int)Settings.FsmLayer.ArmReference].IsSet) {
                MotionFsm.setCurrentStateFullName(
                    MotionWorks[(int)Settings.FsmLayer.ArmReference].StateName,
                    (uint)Settings.FsmLayer.ArmReference,
                    MotionWorks[(int)Settings.FsmLayer.ArmReference].StartFrame,
                    MotionWorks[(int)Settings.FsmLayer.ArmReference].InterpolationFrame,
                    MotionWorks[(int)Settings.FsmLayer.ArmReference].InterpolationMode,
                    MotionWorks[(int)Settings.FsmLayer.ArmReference].InterpolationCurve);
            }
        }


        /// <summary>
        /// 次の加算ブレンドステートの取得
        /// </summary>
        /// <returns></returns>
        private string getNextAddBlendStateName() {
            var rightWeapon = (EquipManager != null) ? EquipManager.equipWeaponRight : null;
            //チェインソーを装備中
            if (rightWeapon != null) {
                // The check runs on every update. A stall switches the layer to Empty on the next
                // update, and a running engine switches it back to ChainSaw.
                var chainSaw = rightWeapon as WeaponChainSaw;
                // The vibration motion plays only while a chainsaw is equipped and its engine has
                // not stalled. Otherwise the layer goes to the empty state.
                if (chainSaw != null && !chainSaw.isEngineStall) {
                    return StateName.ChainSaw;
                }
            }
            return StateName.Empty;
        }

        /// <summary>
        /// 武器別の上半身モーションの取得
        /// </summary>
        /// <returns></returns>
        private string getNextWeaponUpperStateName() {

            //Add式のアクションを許可しないか判定
            bool isProne = false;
            bool isSupine = false;
            // All three start false, so a fresh body request not in the lists below, such as Idle
            // or a turn, counts as standing still.
            bool isMove = false;;
            // A fresh body request is used in preference to the status flags, as in the other
            // layers.
            if (MotionWorks[(int)Settings.FsmLayer.Upper].IsSet) {
                switch (MotionWorks[(int)Settings.FsmLayer.Upper].StateName) {
                    case "ProneIdle":
                    case "ProneMove":
                    case "ProneTurnL":
                    case "ProneTurnR":
                    case "StandToProne":
                    case "CrouchToProne":
                    case "ProneToStand":
                    case "ProneDamage":
                        isProne = true;
                        break;
                    case "SupineIdle":
                    case "SupineMove":
                    case "SupineTurnL":
                    case "SupineTurnR":
                    case "SupineToStand":
                    case "SupineDamage_F":
                    case "SupineDamage_L":
                    case "SupineDamage_R":
                    case "SupineDamage_B":
                        isSupine = true;
                        break;
                    case "Move":
                        isMove = true;
                        break;
                }
            }
            else {
                isProne = PlayerStatus.isProne;
                isSupine = PlayerStatus.isSupine;
                isMove = PlayerStatus.IsMove;
            }

            // Lying prone or supine takes precedence over everything else and empties the layer.
            if (isProne|| isSupine) {
                return "UpperEmpty";
            }

            //エイムとチェックする：どちらのレイヤにある上半身動作であれ、構え系であればレフトハンドを適用させる storageの表示でAimアニメーションを割り込ませないため
            bool isAim = false;
            bool isReady = false;
            if (MotionWorks[(int)Settings.FsmLayer.Action].IsSet) {
                // Gun aim, fire, reload and mode-change requests force the aim upper pose. Melee
                // states never set aim here.
                switch (MotionWorks[(int)Settings.FsmLayer.Action].StateName) {
                    case "Gun.ReadyToSemiAim":
                    case "Gun.SemiAimIdle":
                    case "Gun.SemiAimMove":
                    case "Gun.ReadyToAim":
                    case "Gun.SemiAimToAim":
                    case "Gun.AimIdle":
                    case "Gun.AimIdleSp":
                    case "Gun.AimMove":
                    case "Gun.AimToSemiAim":
                    case "Gun.GuardEnd":
                    case "Gun.Attack":
                    case "Gun.AttackLoop":
                    case "Gun.AimAttack":
                    case "Gun.AimAttackLoop":
                    case "Gun.Reload":
                    case "Gun.ReloadSp":
                    case "Gun.ReloadRepeatStart":
                    case "Gun.ReloadRepeat":
                    case "Gun.ReloadRepeatEnd":
                    case "Gun.ReloadDBStart":
                    case "Gun.ReloadDBOver":
                    case "Gun.ReloadDBOverToUnder":
                    case "Gun.ReloadDBUnder":
                    case "Gun.ReloadDBEnd":
                    case "Gun.ChangeMode":
                        isAim = true;
                        break;
                    case "Hands.ReadyStart": //素手構え(ガンの)
                        isReady = true;
                        break;
                }
            }
            else {
                isAim = PlayerStatus.isGunSemiAim ||
                    PlayerStatus.isGunAim ||
                    PlayerStatus.isGunAttack ||
                    PlayerStatus.isReloadMotion ||
                    PlayerStatus.isGunGuardEnd;
                // The double-barrel reload end counts as aiming, though no status flag covers it.
                if (PlayerStatus.upperActionID == PlayerDefine.UpperActionID.GunReloadDBEnd) {
                    isAim = true;
                }
                // Without a fresh Action request, the hands-ready status replaces the
                // Hands.ReadyStart check above.
                isReady = PlayerStatus.isHandsReady;
            }

            // Precedence after posture: aim, then hands ready, then move, then normal.
            if (isAim) {
                // For example, a gun reload while prone gives UpperEmpty because posture was
                // checked first. The same reload while standing gives Gun.UpperAimIdle.
                return "Gun.UpperAimIdle";
            }
            if (isReady) {
                return "UpperEmpty";
            }

            // Only a "Move" body request or the status IsMove flag sets this. Other locomotion
            // names in the body request do not.
            if (isMove) {
                return "UpperMove";
            }

            // Everything else ends here, such as an Idle or turn body request with no aim or hands
            // ready.
            return "UpperNormal";
        }
    }
}
