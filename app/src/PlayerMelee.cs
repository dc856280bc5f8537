/*
 * Drives the player's upper-body melee layer. Motion-tag handlers registered in doStart decide
 * each frame which melee motion to request next: ready, aim, guard, swings, saw loops, sticking
 * and pulling the weapon, reload, damage and codex. The current state is kept in actionID. Each
 * handler runs its checks in a fixed priority order and stops at the first helper that requests a
 * motion, so reordering the checks changes which input wins. Swing states call checkHit, which
 * captures the arm pose at the moment the weapon met a wall or body. updateStick, run from
 * doLateUpdate after saveHandJoint, then pins the arm to that point with two-bone IK and blends it
 * out afterwards. The camera turn toward a struck target and the saw cutting-speed motion variable
 * are handled in the same per-frame methods.
 */
namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Player/")]
    [via.attribute.UpdateOrderAttribute(20)]
    public class PlayerMelee : PlayerBase
    {
        /// <summary>
        /// Current upper-body melee state. Every handler's LateEnter sets it from the entered tag,
        /// and every LateExit resets it to Unknown. The is* properties below read it, and so do the
        /// side-selection switches in checkAttackHelper, checkAimStartHelper, checkStickHelper and
        /// checkHit, so a wrong value here changes which follow-up motion is chosen.
        /// </summary>
        public PlayerDefine.UpperActionID actionID { get; private set; }

        public bool isAimIdle
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.MeleeAimIdle ? true : false;
            }
        }

        public bool isAimIdleSp
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.MeleeAimIdleSp ? true : false;
            }
        }

        public bool isAimMove
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.MeleeAimMove ? true : false;
            }
        }

        /// <summary>
        /// Covers only the non-aimed swing states and the plain attack loop. MeleeAimAttack* ids
        /// are reported by isAimAttack instead, and neither property includes the aimed loop start
        /// or loop end states.
        /// </summary>
        public bool isAttack
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.UpperActionID.MeleeAttackL:
                    case PlayerDefine.UpperActionID.MeleeAttackR:
                    case PlayerDefine.UpperActionID.MeleeAttackLoop:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Includes the three aimed swings and the aimed loop, but not MeleeAimAttackLoopStart or
        /// MeleeAimAttackLoopEnd. doUpdate combines it with the aim idle and move checks to decide
        /// whether the next aim idle uses the short first interval.
        /// </summary>
        public bool isAimAttack
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.UpperActionID.MeleeAimAttackL:
                    case PlayerDefine.UpperActionID.MeleeAimAttackR:
                    case PlayerDefine.UpperActionID.MeleeAimAttackC:
                    case PlayerDefine.UpperActionID.MeleeAimAttackLoop:
                        return true;

                    default:
                        return false;
                }
            }
        }

        public bool isGuardDamage
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.MeleeGuardDamage ? true : false;
            }
        }

        /// <summary>
        /// True only for the four directional hit reactions. MeleeAimDamageL/R and MeleeGuardDamage
        /// have their own ids and are not included.
        /// </summary>
        public bool isDamage
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.UpperActionID.MeleeDamageF:
                    case PlayerDefine.UpperActionID.MeleeDamageL:
                    case PlayerDefine.UpperActionID.MeleeDamageR:
                    case PlayerDefine.UpperActionID.MeleeDamageB:
                        return true;

                    default:
                        return false;
                }
            }
        }

        public bool isDamageSpEm5540Start
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.MeleeDamageSpEm5540Start ? true : false;
            }
        }

        public bool isDamageSpEm5540
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.MeleeDamageSpEm5540 ? true : false;
            }
        }

        public bool isDamageSpEm5540End
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.MeleeDamageSpEm5540End ? true : false;
            }
        }

        /// <summary>
        /// Only the attack and stick tags listed in setAttackLeftRight turn these on, and the stick
        /// tags are mirrored: MeleeStickR sets IsAttackLeft. Loop, pull and repel handlers also
        /// call setAttackLeftRight, but their tags match neither list, so both flags stay false
        /// there. resetAttackLeftRight clears both in those handlers' LateExit.
        /// </summary>
        public bool IsAttackLeft { get; private set; }
        public bool IsAttackRight { get; private set; }

        /// <summary>
        /// Cached by gatherComponents during doAwake and set back to null by releaseComponents in
        /// doOnDestroy. Most handlers dereference EquipManager and PlayerStatus without a null
        /// check, so these must resolve on the player object.
        /// </summary>
        private IPlayerStatus PlayerStatus;
        private PlayerCamera PlayerCamera;
        private PlayerDamageController PlayerDamageController;
        private EquipManager EquipManager;
        private MotionManager MotionManager;
        /// <summary>
        /// Fetched directly in doAwake rather than through gatherComponents, so releaseComponents
        /// leaves them set. _StrikeController feeds both checkRepelWeapon and the look-at helper.
        /// </summary>
        private MovementController _MovementController;
        private PlayerStrikeController _StrikeController;

        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("ヒット時の対象LookAt時間")]
        private float _LookAtTimeOnHit = 0.5f;
        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("ヒット時の対象LookAtブレンド率（大きいほど早く対象に向く）"),via.attribute.SliderAttribute(0f,1f)]
        private float _LookAtBlendRateOnHit = 0.5f;
        /// <summary>
        /// Public switches read at the top of the repel checks. Turning one off makes its check
        /// return before it can set IsRepelSuccess.
        /// </summary>
        public bool CanRepelDamaged = true;
        public bool CanRepelWeapon = true;
        /// <summary>
        /// Turns the camera toward whatever the hand axe strikes. processAttack and
        /// processAimAttack call start on enter and end on exit when isLookAtWeapon is true, and
        /// doLateUpdate calls update every frame.
        /// </summary>
        private PlayerMelee.LookAtTarget _LookAtTarget = new PlayerMelee.LookAtTarget();
        /// <summary>
        /// Seconds for the stick IK weight to fall from 1 to 0 once sticking stops. A value of 0
        /// drops the weight to 0 in one frame instead of dividing by zero.
        /// </summary>
        public float _StickPullSec = 0.1f;
        /// <summary>
        /// Slack added to the right arm IK chain length in processStick. The stuck pose is released
        /// only when the shoulder-to-hand distance reaches chain length plus this margin.
        /// </summary>
        private float _HandAxeHitAdditionalDistance = 0.01f;

        /// <summary>
        /// Matched by WeaponID in onEquipWeaponChanged. The first entry with a matching id wins,
        /// and weapons with no entry use _DefaultWeaponParam.
        /// </summary>
        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("武器別パラメータリスト")]
        private System.Collections.Generic.List<PlayerMelee.WeaponParamContainerElement> _WeaponParamList = new System.Collections.Generic.List<PlayerMelee.WeaponParamContainerElement>();
        private PlayerMelee.WeaponParam _DefaultWeaponParam = new PlayerMelee.WeaponParam();

        /// <summary>
        /// Right hand joint used both as the pose kept for the stick blend-out and as the joint
        /// overwritten while stuck. processStick and updateStick dereference it, so both depend on
        /// it having been found in doAwake.
        /// </summary>
        private via.Joint _RHandJoint;
        /// <summary>
        /// Created in doAwake only when the matching hand joint exists, and left null otherwise.
        /// updateStick returns early when the right solver is null.
        /// </summary>
        private IK2Bone _RHandIK2Bone;
        private IK2Bone _LHandIK2Bone;

        /// <summary>
        /// True from the enter of a non-aimed or aimed swing until its exit. updateStick reads it
        /// to decide whether a pending stuck-hit update may set _IsStuck.
        /// </summary>
        private bool _IsStickableTag;
        /// <summary>
        /// Set by checkHit on the first contact of a swing and cleared only by processStick's
        /// LateExit. While it is true, later contacts keep the first contact's stuck data, and
        /// checkStickHelper switches the swing into a stick motion.
        /// </summary>
        private bool _IsStuck;
        private bool _IsStickCanceled;
        private bool _IsStuckHitUpdated;
        /// <summary>
        /// For a wall hit this holds a world position and _StuckHitJoint is null. For a body hit it
        /// holds an offset in the struck joint's space, which updateStick transforms by that
        /// joint's world matrix every frame so the weapon follows a moving body.
        /// </summary>
        private via.vec3 _StuckHitPosition = via.vec3.Zero;
        private via.vec3 _StuckHitNormal = via.vec3.Zero;
        private via.Joint _StuckHitJoint;
        /// <summary>
        /// Weapon-side offset of the contact, handed to the right arm IK as OffsetPos while stuck.
        /// </summary>
        private via.vec3 _StuckHitWeaponOfs = via.vec3.Zero;
        /// <summary>
        /// Changed only by onEquipWeaponChanged. Saw-specific branches in the handlers and
        /// checkAttackHelper switch on it, and it is passed to telemetry on every attack enter.
        /// </summary>
        private WeaponID _CurrentWeaponID;
        private PlayerMelee.WeaponParam _CurrentWeaponParam;
        /// <summary>
        /// Zeroed on every attack enter, filled by checkHit from the wall query, and read in
        /// processPull's LateEnter. A value of 0 means no wall material was recorded, and then no
        /// pull sound plays.
        /// </summary>
        private uint _HitWallMaterialId;

        /// <summary>
        /// Result of the last checkUnattackable run. IsUnattackableChecked is cleared in
        /// doLateUpdate every frame.
        /// </summary>
        bool IsUnattackable;
        bool IsUnattackableChecked;

        /// <summary>
        /// The ready idle-sp wait is IdleSpInterval plus IdleSpIntervalRandom times a genF32 draw.
        /// With the defaults and a draw of 0.4 the wait is 10 + 5 × 0.4 = 12 seconds before
        /// Melee.ReadyIdleSp is requested.
        /// </summary>
        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("特殊待機モーションを再生するまでの時間（秒）")]
        private float IdleSpInterval = 10.0f;
        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("特殊待機モーションを再生するまでの時間のランダム幅（秒）")]
        private float IdleSpIntervalRandom = 5.0f;

        /// <summary>
        /// Used instead of the randomised aim interval when UseAimIdleSpIntervalFirst is still true
        /// on entering aim idle. With the default, the first aim idle plays its special motion
        /// after 0.5 seconds, and later ones wait 10 to 15 seconds.
        /// </summary>
        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("特殊構え待機モーションを初めて再生するまでの時間（秒）")]
        private float AimIdleSpIntervalFirst = 0.5f;
        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("特殊構え待機モーションを再生するまでの時間（秒）")]
        private float AimIdleSpInterval = 10.0f;
        [via.attribute.DataMemberAttribute,via.attribute.DescriptionAttribute("特殊構え待機モーションを再生するまでの時間のランダム幅（秒）")]
        private float AimIdleSpIntervalRandom = 5.0f;
        /// <summary>
        /// Recomputed in every doUpdate. It is false while any aim idle, aim move or aimed attack
        /// state is current, so only an aim idle entered from outside those states gets the short
        /// first interval.
        /// </summary>
        private bool UseAimIdleSpIntervalFirst = true;

        /// <summary>
        /// Blend lengths in frames passed to requestMotion as the fourth argument for ready, ready
        /// idle-sp, aim and aim idle-sp motions. Most other transitions pass a literal 10.
        /// </summary>
        private const float ReadyInterpolationFrame = 20.0f;
        private const float ReadyIdleSpInterpolationFrame = 20.0f;
        private const float AimInterpolationFrame = 20.0f;
        private const float AimIdleSpInterpolationFrame = 20.0f;

        /// <summary>
        /// Written to the fAttackSpeedRate motion variable each doUpdate. It stays in the 0 to 1
        /// range because of the clamp there.
        /// </summary>
        private float AttackSpeedRate = 1.0f;

        /// <summary>
        /// Length of the camera ray and radius of the swept sphere used by checkUnattackable to
        /// look for enemies too close in front of the camera.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        [via.attribute.DisplayNameAttribute("攻撃不能判定を行う距離")]
        private float UnattackableCheckDistance = 1.0f;
        [via.attribute.DataMemberAttribute]
        [via.attribute.DisplayNameAttribute("攻撃不能判定を行う半径")]
        private float UnattackableCheckRadius = 0.3f;

        /// <summary>
        /// True only when the right-hand weapon id equals HandAxe. When EquipManager is null the id
        /// is taken as 0 instead of dereferencing it.
        /// </summary>
        public bool isLookAtWeapon
        {
            get
            {
                return 
                    (WeaponID) (EquipManager != null ? (int) EquipManager.equipWeaponIdRight : 0) switch
                    {
                        WeaponID.HandAxe => true,
                        _ => false,
                    };
            }
        }

        /// <summary>
        /// True only when the right-hand weapon is a WeaponChainSaw whose engine has stalled. Any
        /// other weapon, or no weapon, gives false, which lets the attack and reload helpers skip
        /// the stall rules for them.
        /// </summary>
        private bool isEnergyEmpty
        {
            get
            {
                WeaponChainSaw weaponChainSaw = this.EquipManager.equipWeaponRight as WeaponChainSaw;
                return weaponChainSaw != null && weaponChainSaw.isEngineStall;
            }
        }

        /// <summary>
        /// Public flag that reports whether the current state may go to guard. Idle, move and codex
        /// idle states set it true on enter. Transitional states recompute it every Run from
        /// isGuardAcceptedSequence, and each handler that touches it clears it on exit.
        /// </summary>
        public bool hasTransitionToGuard { get; private set; }

        /// <summary>
        /// Resolves components and builds the two-bone IK solvers for both arms. This must happen
        /// before doStart, which hands PlayerCamera and _StrikeController to the look-at helper and
        /// subscribes to EquipManager.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // Taken from the same GameObject. Either may be null, and the code that uses them
            // checks for that.
            this._MovementController = base.GameObject.getComponent<MovementController>();
            this._StrikeController = base.GameObject.getComponent<PlayerStrikeController>();

            gatherComponents();

            // The right arm chain runs upper arm, forearm, hand with NX and NZ axes and default
            // effector rotation. The left arm uses X and UseTargetRotation, so the target rotation
            // updateStick gives the left hand actually orients it.
            _RHandJoint = base.GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
            if (_RHandJoint != null)
            {
                IK2Bone.setupIK(out _RHandIK2Bone, "PlayerMeleeRHandIK", base.GameObject,
                    HumanJoint.Hash.R_UpperArm, HumanJoint.Hash.R_Forearm, HumanJoint.Hash.R_Hand,
                    via.motion.AxisDirection.NX,
                    via.motion.AxisDirection.NZ,
                    IKBase.EffectorRotation.Default);
            }

            // The left solver is created only if the left hand joint exists. updateStick reads its
            // joints without checking the solver itself.
            via.Joint lHandJoint = base.GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
            if (lHandJoint != null)
            {
                IK2Bone.setupIK(out _LHandIK2Bone, "PlayerMeleeLHandIK", base.GameObject,
                    HumanJoint.Hash.L_UpperArm, HumanJoint.Hash.L_Forearm, HumanJoint.Hash.L_Hand,
                    via.motion.AxisDirection.X,
                    via.motion.AxisDirection.NZ,
                    IKBase.EffectorRotation.UseTargetRotation);
            }
        }

        /// <summary>
        /// Registers every melee motion handler, hooks repel detection to weapon strikes, primes
        /// the look-at helper and starts listening for weapon changes. The current weapon
        /// parameters stay the default until onEquipWeaponChanged reports a different weapon id.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            // Each method receives an AddTagHandlerParam, adds the motion tag hashes it handles
            // and assigns LateEnter, Run and LateExit callbacks that get the entered TagHash and
            // the LayerIndex. Locals declared in a method are captured by its callbacks, so they
            // persist across entries and are reset in LateEnter where needed.
            registerMotionDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[]
            {
                //Ready
                this.processReadyStart,
                this.processReadyIdle,
                this.processReadyIdleSp,
                this.processReadyMove,
                this.processReadyJogEnd,
                //Aim
                this.processAimStart,
                this.processAimIdle,
                this.processAimIdleSp,
                this.processAimMove,
                this.processAimEnd,
                //Guard
                this.processGuardStart,
                this.processGuard,
                this.processGuardEnd,
                //Attack
                this.processAttack,
                this.processAttackLoop,
                this.processAimAttack,
                this.processAimAttackLoopStart,
                this.processAimAttackLoop,
                this.processAimAttackLoopEnd,
                //Over
                this.processStick,
                this.processPull,
                this.processReload,
                this.processAimDamage,
                this.processRepel,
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

            // checkRepelWeapon then runs for every strike this player's weapon makes. doOnDestroy
            // does not remove this subscription.
            if (_StrikeController != null)
            {
                _StrikeController.OnStrikeHandler += this.checkRepelWeapon;
            }

            // The timer and blend rate are copied once here. Editing _LookAtTimeOnHit or
            // _LookAtBlendRateOnHit after start does not reach the helper.
            _LookAtTarget.initialize(this.PlayerCamera, _StrikeController);
            _LookAtTarget.Timer = this._LookAtTimeOnHit;
            _LookAtTarget.BlendRate = this._LookAtBlendRateOnHit;

            _CurrentWeaponParam = _DefaultWeaponParam;
            // The engine object is tested by its implicit bool conversion. Without EquipManager no
            // weapon change arrives, so the weapon id and parameters stay at their defaults.
            if (EquipManager)
            {
                EquipManager.OnEquipWeaponChangedHandler += onEquipWeaponChanged;
            }
        }

        /// <summary>
        /// Runs once per frame to clear the one-frame repel flag, track whether the next aim idle
        /// gets the short first interval, and slow attack animation while a chainsaw is cutting.
        /// </summary>
        protected override void doUpdate() {
            base.doUpdate();
        
            // Cleared before anything else in the frame, so a repel set by a strike callback stays
            // readable until the next doUpdate.
            this.IsRepelSuccess = false;
        
            // This must run every frame. Leaving the aim family re-arms the short first aim
            // idle-sp interval for the next time aim idle is entered.
            if (this.isAimIdle || this.isAimIdleSp || this.isAimMove || this.isAimAttack)
            {
                this.UseAimIdleSpIntervalFirst = false;
            }
            else
            {
                this.UseAimIdleSpIntervalFirst = true;
            }

            // A chainsaw counts as cutting while its HitController holds at least one strike or
            // its wall contact is active. Other weapons never count as cutting.
            bool cuttingMaterial = false;
            WeaponChainSaw weaponChainSaw = this.EquipManager.equipWeaponRight as WeaponChainSaw;
            if (weaponChainSaw != null)
            {
                app.Collision.HitController hitController = weaponChainSaw.GameObject.getComponent<app.Collision.HitController>();
                if (hitController != null)
                {
                    cuttingMaterial = hitController.StrikeList.Count > 0 || hitController.Wall.IsActive;
                }
            }

            // Cutting drops the rate to 0 at once. Otherwise it climbs by 0.1 per second, so from
            // 0 it reaches 0.5 after 5 seconds and 1 after 10, and the clamp holds it there.
            if (cuttingMaterial)
            {
                AttackSpeedRate = 0.0f;
            }
            else
            {
                AttackSpeedRate += 0.1f * via.Application.DeltaTime;
                AttackSpeedRate = via.math.clamp(AttackSpeedRate, 0.0f, 1.0f);
            }

            // Pushes the rate into the motion graph each frame, which is where the slowed swing
            // takes effect.
            MotionManager.setFloatToMotionVariable(
                PlayerDefine.MotionVariable.fAttackSpeedRate, AttackSpeedRate);
        }

        /// <summary>
        /// The order matters. saveHandJoint records this frame's arm pose before updateStick may
        /// overwrite those joints, and the look-at update turns the camera only after sticking is
        /// resolved.
        /// </summary>
        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            this.saveHandJoint();
            this.updateStick();
            _LookAtTarget.update();
            // Clearing the flag every frame makes checkUnattackable run its ray and sphere casts
            // again the next time a helper asks.
            this.IsUnattackableChecked = false;
        }

        /// <summary>
        /// Unhooks the weapon-change listener and drops the cached component references. Nothing in
        /// this class may use PlayerStatus, EquipManager or MotionManager afterwards.
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            if (this.EquipManager != null)
            {
                if (this.EquipManager.OnEquipWeaponChangedHandler != null)
                {
                    this.EquipManager.OnEquipWeaponChangedHandler -= onEquipWeaponChanged;
                }
            }

            releaseComponents();
        }

        #region MotionDelegate

        /// <summary>
        /// Handles the return to ready from getting the weapon or finishing a swing. Its Run reads
        /// the aim, guard and attack accept windows first. Item use and the inventory are allowed
        /// only inside one of those windows, and the later checks are limited to their own window.
        /// Unless the player runs, the state holds until its motion ends and then blends into
        /// Melee.Ready.
        /// </summary>
        private void processReadyStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeReadyStart);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeGetWeapon);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAttackLToReady);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAttackRToReady);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeReadyStart;
                this.hasTransitionToGuard = false;
            };

            param.Run = (arg) => {
                // The accept flags are read before any helper requests a motion, so every check in
                // this Run sees the same window state.
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimAccept || hasTransitionToGuard || checkAttackAccept)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }
                    if (checkInventoryStartHelper())
                    {
                        return;
                    }
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper())
                    {
                        return;
                    }
                }

                // Running cuts the start motion short at once. When not running, Melee.Ready is
                // requested only once the current motion reports its end.
                if (this.PlayerStatus.IsMoveRun)
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
                else
                {
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("Melee.Ready", 1,
                            0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Ready idle: checks every interrupt in priority order and, if nothing fires, may play the
        /// special idle after a random wait. The timer lives in this method's closure, so there is
        /// one per handler and it restarts on each entry.
        /// </summary>
        private void processReadyIdle(MotionDelegate.AddTagHandlerParam param)
        {
            TinyTimer readyIdleSpTimer = new TinyTimer();

            param.Hashes.Add(PlayerDefine.MotionTag.MeleeReadyIdle);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeReadyIdle;
                this.hasTransitionToGuard = true;
                // Counts up from the entry with the random duration traced at IdleSpInterval.
                // Because the timer restarts on every LateEnter, leaving idle and coming back
                // starts the wait over.
                readyIdleSpTimer.set(this.IdleSpInterval + this.IdleSpIntervalRandom * via.random.genF32(), false, TinyTimer.Mode.Up);
            };

            param.Run = (arg) => {
                // Updated before any check so time keeps accumulating even in frames where an
                // earlier check returns.
                readyIdleSpTimer.update();

                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (this.checkCoughStartHelper())
                {
                    return;
                }

                if (this.checkForceCodexInstallStartHelper())
                {
                    return;
                }
                
                if (this.checkForceCodexStartHelper())
                {
                    return;
                }

                if (this.checkUseItemHelper())
                {
                    return;
                }

                if (this.checkDownWeaponStartHelper())
                {
                    return;
                }

                if (this.checkInventoryStartHelper())
                {
                    return;
                }

                if (this.checkAimStartHelper())
                {
                    return;
                }

                if (this.tryGuardStart())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper())
                {
                    return;
                }

                if (this.checkDamageEm5540StartHelper())
                {
                    return;
                }

                if (this.checkCodexStartHelper())
                {
                    return;
                }

                // The special idle is skipped when the left arm is cut and for both saws. For
                // other weapons it keeps being requested each frame once the timer is over, until
                // the motion switches to the ReadyIdleSp tag.
                if (!this.PlayerStatus.isLArmCut)
                {
                    switch (this._CurrentWeaponID)
                    {
                        case WeaponID.CircularSaw:
                        case WeaponID.ChainSaw:
                            break;

                        default:
                            if (readyIdleSpTimer.isOver)
                            {
                                requestMotion("Melee.ReadyIdleSp", 1, 0.0f, ReadyIdleSpInterpolationFrame,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                            }
                            break;
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Special ready idle. It accepts the same interrupts as ready idle, without putting the
        /// weapon down, and returns to Melee.Ready as soon as the player moves or the special
        /// motion ends.
        /// </summary>
        private void processReadyIdleSp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeReadyIdleSp);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeReadyIdleSp;
                this.hasTransitionToGuard = true;
            };

            param.Run = (arg) => {
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (this.checkCoughStartHelper())
                {
                    return;
                }

                if (this.checkForceCodexInstallStartHelper())
                {
                    return;
                }

                if (this.checkForceCodexStartHelper())
                {
                    return;
                }

                if (this.checkUseItemHelper())
                {
                    return;
                }

                if (this.checkInventoryStartHelper())
                {
                    return;
                }

                if (this.checkAimStartHelper())
                {
                    return;
                }

                if (this.tryGuardStart())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper())
                {
                    return;
                }

                if (this.checkDamageEm5540StartHelper())
                {
                    return;
                }

                if (this.checkCodexStartHelper())
                {
                    return;
                }

                // Movement interrupts the special idle at once. Standing still lets it finish
                // first.
                if (this.PlayerStatus.IsMove)
                {
                    requestMotion("Melee.Ready", 1, 
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
                else
                {
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("Melee.Ready", 1,
                            0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Ready while moving. It runs the interrupt chain but requests no locomotion motion
        /// itself. Codex start is offered only when the player is not running, and its result is
        /// ignored because it is the last check.
        /// </summary>
        private void processReadyMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeReadyMove);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeReadyMove;
                this.hasTransitionToGuard = true;
            };

            param.Run = (arg) => {
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (this.checkCoughStartHelper())
                {
                    return;
                }

                if (this.checkForceCodexInstallStartHelper())
                {
                    return;
                }

                if (this.checkForceCodexStartHelper())
                {
                    return;
                }

                if (this.checkUseItemHelper())
                {
                    return;
                }

                if (this.checkInventoryStartHelper())
                {
                    return;
                }

                if (this.checkAimStartHelper())
                {
                    return;
                }

                if (this.tryGuardStart())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper())
                {
                    return;
                }

                if (this.checkDamageEm5540StartHelper())
                {
                    return;
                }

                if (!this.PlayerStatus.IsMoveRun)
                {
                    this.checkCodexStartHelper();
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Stopping from a jog. It has a shorter interrupt list than the idle states, with no
        /// cough, codex install, item or inventory checks, and it hands over to Melee.Ready when
        /// moving again or when the stop motion ends.
        /// </summary>
        private void processReadyJogEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeReadyJogEnd);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeReadyJogEnd;
                this.hasTransitionToGuard = true;
            };

            param.Run = (arg) => {
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (this.checkAimStartHelper())
                {
                    return;
                }

                if (this.tryGuardStart())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper())
                {
                    return;
                }

                if (this.checkDamageEm5540StartHelper())
                {
                    return;
                }

                if (this.checkCodexStartHelper())
                {
                    return;
                }

                if (this.PlayerStatus.IsMove)
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
                else
                {
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("Melee.Ready", 1,
                            0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Raising the weapon into aim from ready or from either swing. The weapon is told aim has
        /// started. During the aim-cancel window a released aim drops back to ready, and during the
        /// attack window reload or attack can cut in. Otherwise Melee.Aim follows at motion end.
        /// </summary>
        private void processAimStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeReadyToAim);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAttackLToAim);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAttackRToAim);
        
            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimStart;
                
                Weapon weapon = this.EquipManager.equipWeaponRight;
                if (weapon != null)
                {
                    weapon.onAimStart();
                }
            };
            
            param.Run = (arg) => {
                bool checkAimCancelAccept = this.isAimCancelAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimCancelAccept && checkAimEndHelper())
                {
                    return;
                }

                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.Aim", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }

            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Aim idle: same shape as ready idle, with its own timer, and aim release handled by
        /// checkAimEndHelper. The timer is set to the short first interval or to AimIdleSpInterval
        /// plus a random share, depending on UseAimIdleSpIntervalFirst at entry.
        /// </summary>
        private void processAimIdle(MotionDelegate.AddTagHandlerParam param)
        {
            TinyTimer aimIdleSpTimer = new TinyTimer();

            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimIdle);

            param.LateEnter = (arg) =>
            {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimIdle;

                Weapon weapon = this.EquipManager.equipWeaponRight;
                if (weapon != null)
                {
                    weapon.onAimStart();
                }

                // With the defaults, the first entry waits 0.5 seconds. A later entry with a
                // genF32 draw of 0.2 waits 10 + 5 × 0.2 = 11 seconds.
                if (UseAimIdleSpIntervalFirst)
                {
                    aimIdleSpTimer.set(this.AimIdleSpIntervalFirst, false, TinyTimer.Mode.Up);
                }
                else
                {
                    aimIdleSpTimer.set(this.AimIdleSpInterval + this.AimIdleSpIntervalRandom * via.random.genF32(), false, TinyTimer.Mode.Up);
                }
            };

            param.Run = (arg) =>
            {
                aimIdleSpTimer.update();

                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (this.checkForceCodexInstallStartHelper())
                {
                    return;
                }
                
                if (this.checkUseItemHelper())
                {
                    return;
                }

                if (this.checkInventoryStartHelper())
                {
                    return;
                }

                if (this.checkAimEndHelper())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper())
                {
                    return;
                }

                // As in ready idle, cut left arms and both saws never get the special aim idle.
                if (!this.PlayerStatus.isLArmCut)
                {
                    switch (_CurrentWeaponID)
                    {
                        case WeaponID.CircularSaw:
                        case WeaponID.ChainSaw:
                            break;

                        default:
                            if (aimIdleSpTimer.isOver)
                            {
                                requestMotion("Melee.AimIdleSp", 1, 0.0f, AimIdleSpInterpolationFrame,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                            }
                            break;
                    }
                }
            };

            param.LateExit = (arg) =>
            {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };

        }

        /// <summary>
        /// Special aim idle. It calls onAimStart again on entry and returns to Melee.Aim on
        /// movement or when the special motion ends.
        /// </summary>
        private void processAimIdleSp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimIdleSp);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimIdleSp;

                Weapon weapon = this.EquipManager.equipWeaponRight;
                if (weapon != null)
                {
                    weapon.onAimStart();
                }
            };

            param.Run = (arg) => {
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (this.checkForceCodexInstallStartHelper())
                {
                    return;
                }
                
                if (this.checkUseItemHelper())
                {
                    return;
                }

                if (this.checkInventoryStartHelper())
                {
                    return;
                }

                if (this.checkAimEndHelper())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper())
                {
                    return;
                }

                if (this.PlayerStatus.IsMove)
                {
                    requestMotion("Melee.Aim", 1,
                        0.0f, AimInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
                else
                {
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("Melee.Aim", 1,
                            0.0f, AimInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Aiming while moving. It only runs the interrupt chain and relies on the motion graph to
        /// leave the tag, since it requests no motion of its own.
        /// </summary>
        private void processAimMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimMove);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimMove;

                Weapon weapon = this.EquipManager.equipWeaponRight;
                if (weapon != null)
                {
                    weapon.onAimStart();
                }
            };

            param.Run = (arg) => {
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (this.checkForceCodexInstallStartHelper())
                {
                    return;
                }
                
                if (this.checkUseItemHelper())
                {
                    return;
                }

                if (this.checkInventoryStartHelper())
                {
                    return;
                }

                if (this.checkAimEndHelper())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper())
                {
                    return;
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Lowering aim back to ready. It uses the same window-gated checks as ready start, but
        /// chooses when to hand over to Melee.Ready by movement: immediately when running, and
        /// otherwise when the motion ends.
        /// </summary>
        private void processAimEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimToReady);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimEnd;
                this.hasTransitionToGuard = false;
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper())
                    {
                        return;
                    }
                }

                // Walking uses the two-argument isMotionEnd with ReadyInterpolationFrame, a
                // different end test from the plain one used when standing still.
                if (this.PlayerStatus.IsMoveRun)
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
                else if (this.PlayerStatus.IsMoveWalk && isMotionEnd(arg.LayerIndex, ReadyInterpolationFrame))
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
                else
                {
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("Melee.Ready", 1,
                            0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Raising the guard. Item and inventory use, guard release and attacks are accepted only
        /// inside their windows. Without an interrupt the guard loop Melee.Guard starts when this
        /// motion ends, blended over 10 frames.
        /// </summary>
        private void processGuardStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeGuardStart);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeGuardStart;
            };

            param.Run = (arg) => {
                bool checkGuardCancelAccept = this.isGuardCancelAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkGuardCancelAccept || checkAttackAccept)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }
                    if (checkInventoryStartHelper())
                    {
                        return;
                    }
                }

                if (checkGuardCancelAccept && checkGuardEndHelper())
                {
                    return;
                }

                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.Guard", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Holding guard. There are no windows here, so releasing the guard command always leads to
        /// Melee.GuardEnd unless an item, inventory or put-away check fires first.
        /// </summary>
        private void processGuard(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeGuard);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeGuard;
            };

            param.Run = (arg) => {
                if (checkPutWeaponAwayHelper())
                {
                    return;
                }
                
                if (this.checkUseItemHelper())
                {
                    return;
                }

                if (this.checkInventoryStartHelper())
                {
                    return;
                }

                if (this.checkGuardEndHelper())
                {
                    return;
                }

                if (this.checkReloadHelper())
                {
                    return;
                }

                if (this.checkAttackHelper()) { 
                    return; 
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Lowering the guard. It uses the same window-gated checks as ready start, and Melee.Ready
        /// follows when the motion ends.
        /// </summary>
        private void processGuardEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeGuardEnd);
        
            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeGuardEnd;
                this.hasTransitionToGuard = false;
            };
        
            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimAccept || hasTransitionToGuard || checkAttackAccept)
                {
                    if (this.checkUseItemHelper())
                    {
                        return;
                    }
                    if (this.checkInventoryStartHelper())
                    {
                        return;
                    }
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                };

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };
        
            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Non-aimed left or right swing. doLookAt and isAttackPreceded are closure state shared by
        /// this handler's callbacks, and LateEnter resets them for each new swing.
        /// </summary>
        private void processAttack(MotionDelegate.AddTagHandlerParam param)
        {
            bool doLookAt = false;
            bool isAttackPreceded = false;

            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAttackL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAttackR);

            param.LateEnter = (arg) => {
                if (arg.TagHash == PlayerDefine.MotionTag.MeleeAttackL)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeAttackL;
                }
                else
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeAttackR;
                }

                // Decided once at entry, so LateExit ends the look-at only if this swing started
                // it, even if the weapon changes mid-swing.
                doLookAt = isLookAtWeapon;
                if (doLookAt)
                {
                    _LookAtTarget.start();
                }

                setAttackLeftRight(arg.TagHash);

                // Marks the swing as able to stick. Zeroing both wall query material ids and the
                // local copy keeps a previous swing's surface from reaching the pull sound.
                _IsStickableTag = true;
                _HitWallMaterialId = 0;
                // Requires an equipped right weapon with a HitController. Only the query data is
                // checked for null.
                app.Collision.HitController hitController0 = this.EquipManager.equipWeaponRight.GameObject.getComponent<app.Collision.HitController>();
                app.Collision.AttackUserData attackUserData0 = hitController0.getQueryData();
                if (attackUserData0 != null)
                {
                    attackUserData0.QueryWall.MaterialId = attackUserData0.QueryExtWall.MaterialId = 0;
                }

                // Each swing entry adds one use of the current weapon to telemetry when the
                // Telemetry singleton exists. No bullet id applies to melee.
                if (SingletonBehavior<Telemetry>.Instance != null)
                {
                    SingletonBehavior<Telemetry>.Instance.addCountUsedWeapon(this._CurrentWeaponID, BulletID.None);
                }

                // Only a chainsaw is told about the swing. Other weapons get no notification here.
                WeaponChainSaw weaponChainSaw = this.EquipManager.equipWeaponRight as WeaponChainSaw;
                if (weaponChainSaw != null)
                {
                    weaponChainSaw.notifyAttack();
                }

                isAttackPreceded = false;
            };

            // Contact must be checked before the stick check. A hit found by checkHit in this
            // frame sets _IsStuck, and checkStickHelper then switches to the stick motion in the
            // same Run.
            param.Run = (arg) => {
                bool checkAimAccept = isAimAcceptedSequence;
                bool checkAttackAccept = isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                this.checkHit();

                if (checkStickHelper())
                {
                    return;
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }
                // Latches an attack press made during the preceding window so it is not lost
                // before the accept window opens. Once latched it stays true until the next swing
                // entry and is passed to checkAttackHelper as already requested.
                if (!isAttackPreceded)
                {
                    if (isAttackPrecededSequence) {
                        isAttackPreceded = commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRight);
                    }
                }
                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper(isAttackPreceded))
                    {
                        return;
                    }
                }

                // Codex start is offered only after the swing ends. Otherwise the return-to-ready
                // motion is chosen by side.
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkCodexStartHelper())
                    {
                        return;
                    }

                    // The default label shares the left case, so any id other than MeleeAttackR
                    // also uses Melee.AttackLToReady.
                    switch (this.actionID)
                    {
                        default:
                        case PlayerDefine.UpperActionID.MeleeAttackL:
                            requestMotion("Melee.AttackLToReady", 1,
                                0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                            break;

                        case PlayerDefine.UpperActionID.MeleeAttackR:
                            requestMotion("Melee.AttackRToReady", 1,
                                0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                            break;
                    }
                }
            };

            // Clears the stick-enable flag so updateStick stops promoting stuck hits, and ends the
            // look-at only if this swing started it.
            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;

                resetAttackLeftRight();
                this._IsStickCanceled = false;
                _IsStickableTag = false;

                if (doLookAt)
                {
                    _LookAtTarget.end();
                }
            };
        }

        /// <summary>
        /// Plain attack loop, held by the AttackRightOn command. Releasing it returns to
        /// Melee.Ready over 10 frames unless aim or guard takes over first.
        /// </summary>
        private void processAttackLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAttackLoop);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAttackLoop;
                this.hasTransitionToGuard = false;

                setAttackLeftRight(arg.TagHash);

                _HitWallMaterialId = 0;
                app.Collision.HitController hitController0 = this.EquipManager.equipWeaponRight.GameObject.getComponent<app.Collision.HitController>();
                app.Collision.AttackUserData attackUserData0 = hitController0.getQueryData();
                if (attackUserData0 != null)
                {
                    attackUserData0.QueryWall.MaterialId = attackUserData0.QueryExtWall.MaterialId = 0;
                }

                if (SingletonBehavior<Telemetry>.Instance != null)
                {
                    SingletonBehavior<Telemetry>.Instance.addCountUsedWeapon(this._CurrentWeaponID, BulletID.None);
                }
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRightOn) == false)
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;

                resetAttackLeftRight();
            };
        }

        /// <summary>
        /// Aimed swings L, R and C. As in processAttack, entry resets wall material, marks the
        /// swing stickable, may start the look-at and logs telemetry. Unlike processAttack, nothing
        /// here notifies a chainsaw.
        /// </summary>
        private void processAimAttack(MotionDelegate.AddTagHandlerParam param)
        {
            bool doLockAt = false;

            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimAttackL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimAttackR);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimAttackC);

            param.LateEnter = (arg) => {
                if (arg.TagHash == PlayerDefine.MotionTag.MeleeAimAttackL)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeAimAttackL;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.MeleeAimAttackR)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeAimAttackR;
                }
                else
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeAimAttackC;
                }

                doLockAt = isLookAtWeapon;
                if (doLockAt)
                {
                    _LookAtTarget.start();
                }
      
                setAttackLeftRight(arg.TagHash);

                this._IsStickableTag = true;
                _HitWallMaterialId = 0;
                app.Collision.HitController hitController0 = this.EquipManager.equipWeaponRight.GameObject.getComponent<app.Collision.HitController>();
                app.Collision.AttackUserData attackUserData0 = hitController0.getQueryData();
                if (attackUserData0 != null)
                {
                    attackUserData0.QueryWall.MaterialId = attackUserData0.QueryExtWall.MaterialId = 0;
                }

                if (SingletonBehavior<Telemetry>.Instance != null)
                {
                    SingletonBehavior<Telemetry>.Instance.addCountUsedWeapon(this._CurrentWeaponID, BulletID.None);
                }
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                bool checkAimCancelAccept = this.isAimCancelAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                this.checkHit();

                if (checkStickHelper())
                {
                    return;
                }

                // Side swings leave aim for Melee.ReadyStart when they end, unless aim is
                // requested again. The centre swing stays in aim and returns to Melee.Aim, or
                // drops aim early during its cancel window.
                switch (this.actionID)
                {
                    case PlayerDefine.UpperActionID.MeleeAimAttackL:
                    case PlayerDefine.UpperActionID.MeleeAimAttackR:
                        if (checkAimAccept && checkAimStartHelper())
                        {
                            return;
                        }

                        if (isMotionEnd(arg.LayerIndex))
                        {
                            requestMotion("Melee.ReadyStart", 1,
                                0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        }
                        break;

                    default:
                        if (checkAimCancelAccept && checkAimEndHelper())
                        {
                            return;
                        }

                        if (isMotionEnd(arg.LayerIndex))
                        {
                            requestMotion("Melee.Aim", 1,
                                0.0f, AimInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        }
                        break;
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;

                resetAttackLeftRight();
                this._IsStickCanceled = false;
                _IsStickableTag = false;

                if (doLockAt)
                {
                    _LookAtTarget.end();
                }
            };
        }

        /// <summary>
        /// Start of the chainsaw aimed loop. Each frame the chainsaw is told the loop is running
        /// before any check, so the notification is sent even in frames where a later check
        /// switches motion.
        /// </summary>
        private void processAimAttackLoopStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimAttackLoopStart);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimAttackLoopStart;
                this.hasTransitionToGuard = false;

                setAttackLeftRight(arg.TagHash);

                _HitWallMaterialId = 0;
                app.Collision.HitController hitController0 = this.EquipManager.equipWeaponRight.GameObject.getComponent<app.Collision.HitController>();
                app.Collision.AttackUserData attackUserData0 = hitController0.getQueryData();
                if (attackUserData0 != null)
                {
                    attackUserData0.QueryWall.MaterialId = attackUserData0.QueryExtWall.MaterialId = 0;
                }
            };

            param.Run = (arg) => {
                bool checkAimCancelAccept = this.isAimCancelAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;

                // isEngineStall stays false for other weapons, so for them only releasing
                // AttackRightOn ends the loop.
                bool isEngineStall = false;
                WeaponChainSaw weaponChainSaw = this.EquipManager.equipWeaponRight as WeaponChainSaw;
                if (weaponChainSaw != null)
                {
                    weaponChainSaw.notifyAttackLoop();
                    isEngineStall = weaponChainSaw.isEngineStall;
                }

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimCancelAccept && checkAimEndHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                // A stall or a released trigger goes to the loop end at once. Otherwise the
                // looping motion takes over only when this start motion finishes.
                if (isEngineStall || 
                    commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRightOn) == false)
                {
                    requestMotion("Melee.AimAttackLoopEnd", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
                else
                {
                    if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("Melee.AimAttackLoop", 1,
                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;

                resetAttackLeftRight();
            };
        }

        /// <summary>
        /// Aimed saw loop. The circular saw enters it directly from checkAttackHelper, and the
        /// chainsaw enters it after the loop start. Aim end and guard are checked every frame with
        /// no accept window, so releasing aim or pressing guard cuts the loop immediately.
        /// </summary>
        private void processAimAttackLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimAttackLoop);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimAttackLoop;
                this.hasTransitionToGuard = true;

                setAttackLeftRight(arg.TagHash);

                _HitWallMaterialId = 0;
                app.Collision.HitController hitController0 = this.EquipManager.equipWeaponRight.GameObject.getComponent<app.Collision.HitController>();
                app.Collision.AttackUserData attackUserData0 = hitController0.getQueryData();
                if (attackUserData0 != null)
                {
                    attackUserData0.QueryWall.MaterialId = attackUserData0.QueryExtWall.MaterialId = 0;
                }

                if (SingletonBehavior<Telemetry>.Instance != null)
                {
                    SingletonBehavior<Telemetry>.Instance.addCountUsedWeapon(this._CurrentWeaponID, BulletID.None);
                }
            };

            param.Run = (arg) => {
                bool isEngineStall = false;
                WeaponChainSaw weaponChainSaw = this.EquipManager.equipWeaponRight as WeaponChainSaw;
                if (weaponChainSaw != null)
                {
                    weaponChainSaw.notifyAttackLoop();
                    isEngineStall = weaponChainSaw.isEngineStall;
                }

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimEndHelper())
                {
                    return;
                }

                if (tryGuardStart())
                {
                    return;
                }

                if (isEngineStall || 
                    commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRightOn) == false)
                {
                    // Only the chainsaw plays a dedicated loop end. Any other weapon, in practice
                    // the circular saw, goes straight back to Melee.Aim.
                    if (this._CurrentWeaponID == WeaponID.ChainSaw)
                    {
                        requestMotion("Melee.AimAttackLoopEnd", 1,
                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                    else
                    {
                        requestMotion("Melee.Aim", 1,
                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;

                resetAttackLeftRight();
            };
        }

        /// <summary>
        /// Winding down the chainsaw aimed loop. Aim cancel, guard, reload and attack are all
        /// window-gated, and Melee.Aim follows at motion end.
        /// </summary>
        private void processAimAttackLoopEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimAttackLoopEnd);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeAimAttackLoopEnd;
                this.hasTransitionToGuard = false;

                setAttackLeftRight(arg.TagHash);

                _HitWallMaterialId = 0;
                app.Collision.HitController hitController0 = this.EquipManager.equipWeaponRight.GameObject.getComponent<app.Collision.HitController>();
                app.Collision.AttackUserData attackUserData0 = hitController0.getQueryData();
                if (attackUserData0 != null)
                {
                    attackUserData0.QueryWall.MaterialId = attackUserData0.QueryExtWall.MaterialId = 0;
                }
            };

            param.Run = (arg) => {
                bool checkAimCancelAccept = this.isAimCancelAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimCancelAccept && checkAimEndHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.Aim", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;

                resetAttackLeftRight();
            };
        }

        /// <summary>
        /// Weapon stuck in a wall or body after a swing. Each frame this keeps the hand pose for
        /// the later blend-out. When the motion ends, or the arm would have to stretch too far, it
        /// switches to the matching pull motion. Otherwise it keeps the stick IK on for this frame.
        /// </summary>
        private void processStick(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeStickL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeStickR);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimStickL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimStickR);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeStick;

                setAttackLeftRight(arg.TagHash);
            };
            
            param.Run = (arg) => {
                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                // Copied every frame while stuck, so when sticking stops updateStick blends the
                // arm out from the last stuck hand pose rather than from the hit-time pose.
                _RKeep.Position = _RHandJoint.Position;
                _RKeep.Rotation = _RHandJoint.Rotation;

                bool checkOverMaximumLength = false;
                // The threshold is the IK chain's total length plus the 0.01 slack. With a chain
                // of 0.55 the stick breaks once shoulder and hand are 0.56 or more apart, which
                // lets the body move away without over-stretching the arm.
                float maxLength = _RHandIK2Bone.TotalLength + _HandAxeHitAdditionalDistance;
                float curLength = MathEx.length(_RHandIK2Bone.Joint0.Position - _RHandIK2Bone.Joint2.Position);
                if (curLength >= maxLength)
                {//ハンドアックス引き抜き時に、IKの最大長を超えるときに発動
                    checkOverMaximumLength = true;
                }

                // Motion end and over-stretch lead to the same pull choice, with the same side and
                // the same aimed or plain variant as the stick tag, and zero blend frames. Each
                // branch returns, so IsStickIK is not set in the frame the pull is requested.
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (arg.TagHash == PlayerDefine.MotionTag.MeleeStickL)
                    {
                        requestMotion("Melee.PullL", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                    else if (arg.TagHash == PlayerDefine.MotionTag.MeleeStickR)
                    {
                        requestMotion("Melee.PullR", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                    else if (arg.TagHash == PlayerDefine.MotionTag.MeleeAimStickL)
                    {
                        requestMotion("Melee.AimPullL", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                    else if (arg.TagHash == PlayerDefine.MotionTag.MeleeAimStickR)
                    {
                        requestMotion("Melee.AimPullR", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                }
                else if (checkOverMaximumLength == true)
                {
                    if (arg.TagHash == PlayerDefine.MotionTag.MeleeStickL)
                    {
                        requestMotion("Melee.PullL", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                    else if (arg.TagHash == PlayerDefine.MotionTag.MeleeStickR)
                    {
                        requestMotion("Melee.PullR", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                    else if (arg.TagHash == PlayerDefine.MotionTag.MeleeAimStickL)
                    {
                        requestMotion("Melee.AimPullL", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                    else if (arg.TagHash == PlayerDefine.MotionTag.MeleeAimStickR)
                    {
                        requestMotion("Melee.AimPullR", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        return;
                    }
                }

                // Must be set on every frame that stays stuck, because updateStick clears
                // IsStickIK after each use.
                IsStickIK = true;
            };

            // Clearing _IsStuck here is what lets the next swing record a new contact.
            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this._IsStuck = false;

                resetAttackLeftRight();
            };
        }

        /// <summary>
        /// Pulling the weapon free. Entry turns stick IK off so updateStick starts blending the arm
        /// back, and plays the weapon's pull sound with the recorded wall material when there is
        /// one. When the pull ends, aim may be taken up again, and otherwise the weapon returns to
        /// ready start.
        /// </summary>
        private void processPull(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleePullL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleePullR);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimPullL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimPullR);

            param.LateEnter = (arg) => {
                if (arg.TagHash == PlayerDefine.MotionTag.MeleePullL || arg.TagHash == PlayerDefine.MotionTag.MeleeAimPullL)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleePullL;
                }
                else
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleePullR;
                }

                this.IsStickIK = false;

                // A body hit or no contact leaves the material at 0, so no sound plays. The sound
                // id is a fixed value passed to the weapon.
                if (this._HitWallMaterialId != 0)
                {
                    Weapon weapon = this.EquipManager.equipWeaponRight;
                    if (weapon != null)
                    {
                        weapon.HitMaterial = this._HitWallMaterialId;
                        weapon.callWeaponSE(120400355U);
                    }
                }

                setAttackLeftRight(arg.TagHash);
            };

            param.Run = (arg) => {
                bool checkAttackAccept = isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAttackAccept)
                {
                    if (checkReloadHelper())
                    {
                        return;
                    }
                    if (checkAttackHelper())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkAimStartHelper())
                    {
                        return;
                    }

                    requestMotion("Melee.ReadyStart", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;

                resetAttackLeftRight();
            };
        }

        /// <summary>
        /// Chainsaw reload. isReloadCompleted is closure state reset on entry, so the weapon's
        /// reload runs once per entry, in the first frame the completed window is reached.
        /// </summary>
        private void processReload(MotionDelegate.AddTagHandlerParam param)
        {
            bool isReloadCompleted = false;

            param.Hashes.Add(PlayerDefine.MotionTag.MeleeReload);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeReload;
                this.hasTransitionToGuard = false;

                isReloadCompleted = false;
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                // The reload runs before the put-away check, so leaving during that frame still
                // keeps the refill. Non-chainsaw weapons reach no reload call here.
                if (isReloadCompleted == false && isReloadCompletedSequence)
                {
                    isReloadCompleted = true;
                    WeaponChainSaw weaponChainSaw = this.EquipManager.equipWeaponRight as WeaponChainSaw;
                    if (weaponChainSaw != null)
                    {
                        weaponChainSaw.reload();
                    }
                }

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimAccept || hasTransitionToGuard || checkAttackAccept)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Hit reaction while aiming. An attack in the accept window is allowed. Aim is re-checked
        /// only when the reaction ends: a released aim drops to ready, and otherwise Melee.Aim
        /// resumes.
        /// </summary>
        private void processAimDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimDamageL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeAimDamageR);

            param.LateEnter = (arg) => {
                if (arg.TagHash == PlayerDefine.MotionTag.MeleeAimDamageL)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeAimDamageL;
                }
                else
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeAimDamageR;
                }
            };

            param.Run = (arg) => {
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkAimEndHelper())
                    {
                        return;
                    }
                    requestMotion("Melee.Aim", 1,
                        0.0f, AimInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Repel after a successful block, on the side given by the tag. It exits to Melee.Aim if
        /// aim is held at the end, and to Melee.Ready otherwise.
        /// </summary>
        private void processRepel(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeRepelL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeRepelR);

            param.LateEnter = (arg) => {
                if (arg.TagHash == PlayerDefine.MotionTag.MeleeRepelL)
                {
                    actionID = PlayerDefine.UpperActionID.MeleeRepelL;
                }
                else
                {
                    actionID = PlayerDefine.UpperActionID.MeleeRepelR;
                }

                setAttackLeftRight(arg.TagHash);

                //ルートスケールゼロを一時的に解除
                if (this._MovementController != null)
                {
                    this._MovementController.RootTransScaleZero = false;
                    this._MovementController.RootRotationScaleZero = false;
                }
            };

            param.Run = (arg) => {
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    if (commandUpdater.isRequested(app.Command.PlayerCommandID.Aim))
                    {
                        requestMotion("Melee.Aim", 1,
                            0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                    else
                    {
                        requestMotion("Melee.Ready", 1,
                            0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                    }
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;

                //ルートスケールゼロを一時的に解除を解除
                if (this._MovementController != null)
                {
                    // Both flags are set to true on exit, not restored to whatever they held
                    // before entry.
                    this._MovementController.RootTransScaleZero = true;
                    this._MovementController.RootRotationScaleZero = true;
                }
            };
        }

        /// <summary>
        /// Guard hit reaction. It uses the usual aim, guard and attack windows and falls back to
        /// Melee.ReadyStart at motion end. Its LateExit resets actionID but leaves
        /// hasTransitionToGuard as the last Run set it.
        /// </summary>
        private void processGuardDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeGuardDamage);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeGuardDamage;
                this.hasTransitionToGuard = false;
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.ReadyStart", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Directional hit reaction while in ready. There is no put-away check here, so the weapon
        /// cannot be lowered until the reaction hands over.
        /// </summary>
        private void processDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeDamageF);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeDamageL);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeDamageR);
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeDamageB);

            param.LateEnter = (arg) => {
                if (arg.TagHash == PlayerDefine.MotionTag.MeleeDamageF)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeDamageF;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.MeleeDamageL)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeDamageL;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.MeleeDamageR)
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeDamageR;
                }
                else 
                {
                    this.actionID = PlayerDefine.UpperActionID.MeleeDamageB;
                }
                this.hasTransitionToGuard = false;
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence; 

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                };

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.ReadyStart", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Start of the Em5540 special damage. It raises PlayerDamageController's
        /// isEm5550ArmSetActive flag, which only the End handler or its exit clear. At motion end
        /// it goes to the end motion if the status is no longer effective, and to the looping
        /// damage motion otherwise.
        /// </summary>
        private void processDamageSpEm5540Start(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeDamageSpEm5540Start);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeDamageSpEm5540Start;
                this.hasTransitionToGuard = false;
                if (this.PlayerDamageController != null)
                {
                    this.PlayerDamageController.isEm5550ArmSetActive = true;
                }
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                };

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkDamageEm5540EndHelper())
                    {
                        return;
                    }

                    requestMotion("Melee.DamageSpEm5540", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Looping Em5540 damage. Each frame after the interrupt checks it asks
        /// checkDamageEm5540EndHelper to leave as soon as the status stops being effective.
        /// </summary>
        private void processDamageSpEm5540(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeDamageSpEm5540);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeDamageSpEm5540;
                this.hasTransitionToGuard = false;
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                };

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                checkDamageEm5540EndHelper();
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// End of the Em5540 damage. isEm5550Swept records whether the arm flag has already been
        /// lowered during this entry, so it is lowered exactly once.
        /// </summary>
        private void processDamageSpEm5540End(MotionDelegate.AddTagHandlerParam param)
        {
            bool isEm5550Swept = false;

            param.Hashes.Add(PlayerDefine.MotionTag.MeleeDamageSpEm5540End);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeDamageSpEm5540End;
                this.hasTransitionToGuard = false;
                isEm5550Swept = false;
            };

            param.Run = (arg) => {
                // The flag is lowered once the motion frame reaches 77. An earlier exit is covered
                // by LateExit.
                if (isEm5550Swept == false && 77.0f <= getMotionFrame(arg.LayerIndex))
                {
                    isEm5550Swept = true;
                    if (this.PlayerDamageController != null)
                    {
                        this.PlayerDamageController.isEm5550ArmSetActive = false;
                    }
                }

                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                };

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Melee.ReadyStart", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            // Leaving before frame 77, for example through an interrupt, still lowers the arm
            // flag, so it is never left raised.
            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
                if (isEm5550Swept == false)
                {
                    if (this.PlayerDamageController != null)
                    {
                        this.PlayerDamageController.isEm5550ArmSetActive = false;
                    }
                }
            };
        }

        /// <summary>
        /// Starting the codex pose. At motion end it hands over to the codex end if
        /// checkCodexEndHelper fires, and otherwise to the Melee.Codex loop.
        /// </summary>
        private void processCodexStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeCodexStart);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeCodexStart;
                this.hasTransitionToGuard = false;
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkAimAccept || hasTransitionToGuard || checkAttackAccept)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    bool codexEndResult = this.checkCodexEndHelper();
                    if (codexEndResult)
                    {
                        return;
                    }
                    requestMotion("Melee.Codex", 1, 0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Codex idle. It has the full idle-style interrupt chain, then codex end, and it drops to
        /// Melee.Ready while running.
        /// </summary>
        private void processCodexIdle(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeCodexIdle);
            
            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeCodexIdle;
                this.hasTransitionToGuard = true;
            };
            
            param.Run = (arg) => {
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }
                
                if (this.checkCoughStartHelper())
                {
                    return;
                }

                if (this.checkForceCodexStartHelper())
                {
                    return;
                }

                if (this.checkUseItemHelper())
                {
                    return;
                }
                
                if (this.checkDownWeaponStartHelper())
                {
                    return;
                }
                
                if (this.checkInventoryStartHelper())
                {
                    return;
                }
                
                if (this.checkAimStartHelper())
                {
                    return;
                }
                
                if (this.tryGuardStart())
                {
                    return;
                }
                
                if (this.checkAttackHelper()) { 
                    return; 
                }

                if (this.checkCodexEndHelper())
                {
                    return;
                }

                if (this.PlayerStatus.IsMoveRun)
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };
            
            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Codex while moving. It uses the same checks and fallback as codex idle.
        /// </summary>
        private void processCodexMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeCodexMove);
            
            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeCodexMove;
                this.hasTransitionToGuard = true;
            };
            
            param.Run = (arg) => {
                if (this.checkPutWeaponAwayHelper())
                {
                    return;
                }
                
                if (this.checkCoughStartHelper())
                {
                    return;
                }

                if (this.checkForceCodexStartHelper())
                {
                    return;
                }

                if (this.checkUseItemHelper())
                {
                    return;
                }
                
                if (this.checkDownWeaponStartHelper())
                {
                    return;
                }
                
                if (this.checkInventoryStartHelper())
                {
                    return;
                }
                
                if (this.checkAimStartHelper())
                {
                    return;
                }
                
                if (this.tryGuardStart())
                {
                    return;
                }
                
                if (this.checkAttackHelper()) { 
                    return; 
                }

                if (this.checkCodexEndHelper())
                {
                    return;
                }

                if (this.PlayerStatus.IsMoveRun)
                {
                    requestMotion("Melee.Ready", 1,
                        0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };
            
            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Leaving codex. At motion end a new codex start takes priority over the return to ready
        /// start.
        /// </summary>
        private void processCodexEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.MeleeCodexEnd);

            param.LateEnter = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.MeleeCodexEnd;
                this.hasTransitionToGuard = false;
            };

            param.Run = (arg) => {
                bool checkAimAccept = this.isAimAcceptedSequence;
                this.hasTransitionToGuard = this.isGuardAcceptedSequence;
                bool checkAttackAccept = this.isAttackAcceptedSequence;

                if (checkAimAccept || hasTransitionToGuard || checkAttackAccept)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }
                }

                if (checkAimAccept && checkAimStartHelper())
                {
                    return;
                }

                if (hasTransitionToGuard && tryGuardStart())
                {
                    return;
                }

                if (checkAttackAccept && checkAttackHelper())
                {
                    return;
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    bool codexStartResult = this.checkCodexStartHelper();
                    if (codexStartResult)
                    {
                        return;
                    }
                    requestMotion("Melee.ReadyStart", 1,
                        0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                }
            };

            param.LateExit = (arg) => {
                this.actionID = PlayerDefine.UpperActionID.Unknown;
                this.hasTransitionToGuard = false;
            };
        }

        #endregion

        #region CheckHelper


        /// <summary>
        /// Delegates item use to PlayerWeaponChange on the same object, looked up on every call.
        /// The result is false when that component is missing.
        /// </summary>
        private bool checkUseItemHelper()
        {
            PlayerWeaponChange playerWeaponChange = base.GameObject.getComponent<PlayerWeaponChange>();
            if (playerWeaponChange != null && playerWeaponChange.tryUseItem())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requests the transition into aim. It refuses while an enemy is too close in front,
        /// because checkUnattackable runs before the aim command is read. The transition motion
        /// comes from the side last swung or pulled so the arms blend from where they are.
        /// </summary>
        private bool checkAimStartHelper()
        {
            if (checkUnattackable())
            {
                return false;
            }

            if (commandUpdater.isRequested(app.Command.PlayerCommandID.Aim))
            {
                // After a left swing, left aimed swing or left pull the left-to-aim motion is
                // used, and the right equivalents use the right one. Every other state, including
                // Unknown, uses the plain ready-to-aim motion.
                switch (this.actionID)
                {
                    case PlayerDefine.UpperActionID.MeleeAttackL:
                    case PlayerDefine.UpperActionID.MeleeAimAttackL:
                    case PlayerDefine.UpperActionID.MeleePullL:
                        requestMotion("Melee.AttackLToAim", 1,
                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        break;

                    case PlayerDefine.UpperActionID.MeleeAttackR:
                    case PlayerDefine.UpperActionID.MeleeAimAttackR:
                    case PlayerDefine.UpperActionID.MeleePullR:
                        requestMotion("Melee.AttackRToAim", 1,
                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        break;

                    default:
                        requestMotion("Melee.ReadyToAim", 1,
                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        break;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves aim either when the aim command is released or when an enemy is too close in
        /// front, so a blocked aim drops out even while held. The weapon is told aim has ended
        /// before the motion is requested.
        /// </summary>
        private bool checkAimEndHelper()
        {
            if (commandUpdater.isRequested(app.Command.PlayerCommandID.Aim) == false || checkUnattackable())
            {
                Weapon weapon = this.EquipManager.equipWeaponRight;
                if (weapon != null)
                {
                    weapon.onAimEnd();
                }

                requestMotion("Melee.AimToReady", 1,
                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);

                return true;
            }
            return false;
        }

        private bool checkGuardEndHelper()
        {
            if (commandUpdater.isRequested(app.Command.PlayerCommandID.Guard) == false)
            {
                requestMotion("Melee.GuardEnd", 1,
                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses and requests the next attack motion. It returns true only if one was requested.
        /// A close enemy blocks every attack. Saws held in an aim state start their loop attacks.
        /// Otherwise an attack press, or the latched press from processAttack, picks a swing that
        /// alternates sides or follows the stick and camera direction.
        /// </summary>
        private bool checkAttackHelper(bool isPreceded=false)
        {
            if (checkUnattackable())
            {
                return false;
            }

            // Saw loop attacks start only from the aim states. Outside aim a held trigger falls
            // through to the ordinary swing logic below.
            switch (_CurrentWeaponID)
            {
                case WeaponID.CircularSaw:
                    if (commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRightOn))
                    {
                        switch (this.actionID)
                        {
                            case PlayerDefine.UpperActionID.MeleeAimStart:
                            case PlayerDefine.UpperActionID.MeleeAimIdle:
                            case PlayerDefine.UpperActionID.MeleeAimIdleSp:
                            case PlayerDefine.UpperActionID.MeleeAimMove:
                                requestMotion("Melee.AimAttackLoop", 1,
                                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                return true;
                        }
                    }
                    break;

                case WeaponID.ChainSaw:
                    // A stalled chainsaw cannot attack at all, not even the ordinary swing.
                    // checkReloadHelper handles that press instead when the caller checks reload
                    // first.
                    if (this.isEnergyEmpty)
                    {
                        return false;
                    }

                    if (commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRightOn))
                    {
                        switch (this.actionID)
                        {
                            case PlayerDefine.UpperActionID.MeleeAimStart:
                            case PlayerDefine.UpperActionID.MeleeAimIdle:
                            case PlayerDefine.UpperActionID.MeleeAimIdleSp:
                            case PlayerDefine.UpperActionID.MeleeAimMove:
                                requestMotion("Melee.AimAttackLoopStart", 1,
                                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                return true;
                        }
                    }
                    break;
            }

            if (isPreceded || commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRight))
            {
                if (this.MotionManager != null)
                {
                    // A fresh random value goes to the fAttackDirection motion parameter for every
                    // attack chosen here.
                    this.MotionManager.setFloatToMotionVariable(
                        PlayerDefine.AnimHash.Param.fAttackDirection, via.random.genF32());
                }
                // After a left-side state the next swing is AttackR, and after a right-side one it
                // is AttackL, so chained swings alternate. Damage and aim-damage ids cross over:
                // MeleeDamageR and MeleeAimDamageR lead to AttackR.
                switch (this.actionID)
                {
                    case PlayerDefine.UpperActionID.MeleeAttackL:
                    case PlayerDefine.UpperActionID.MeleePullL:
                    case PlayerDefine.UpperActionID.MeleeAimDamageR:
                    case PlayerDefine.UpperActionID.MeleeRepelL:
                    case PlayerDefine.UpperActionID.MeleeDamageR:
                        switch (this._CurrentWeaponID)
                        {
                            // When chaining, saws pass 24 as the third requestMotion argument
                            // instead of the 5 used by other weapons. The chainsaw also blends
                            // over 15 frames rather than 10.
                            case WeaponID.CircularSaw:
                                requestMotion("Melee.AttackR", 1,
                                    24.0f, 10.0f,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;
                            case WeaponID.ChainSaw:
                                requestMotion("Melee.AttackR", 1,
                                    24.0f, 15.0f,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;
                            default:
                                requestMotion("Melee.AttackR", 1,
                                    5.0f, 10.0f,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;
                        }

                        return true;

                    case PlayerDefine.UpperActionID.MeleeAttackR:
                    case PlayerDefine.UpperActionID.MeleePullR:
                    case PlayerDefine.UpperActionID.MeleeAimDamageL:
                    case PlayerDefine.UpperActionID.MeleeRepelR:
                    case PlayerDefine.UpperActionID.MeleeDamageL:
                        switch (this._CurrentWeaponID)
                        {
                            case WeaponID.CircularSaw:
                                requestMotion("Melee.AttackL", 1,
                                    24.0f, 10.0f,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;
                            case WeaponID.ChainSaw:
                                requestMotion("Melee.AttackL", 1,
                                    24.0f, 15.0f,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;
                            default:
                                requestMotion("Melee.AttackL", 1,
                                    5.0f, 10.0f,
                                    via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;
                        }

                        return true;

                    // From aim, the axe, bar and golden bar choose a left or right aimed swing
                    // from getAttackDirection, which always yields one of the two. Every other
                    // weapon uses the centre swing.
                    case PlayerDefine.UpperActionID.MeleeAimStart:
                    case PlayerDefine.UpperActionID.MeleeAimIdle:
                    case PlayerDefine.UpperActionID.MeleeAimIdleSp:
                    case PlayerDefine.UpperActionID.MeleeAimMove:
                        switch (this._CurrentWeaponID)
                        {
                            case WeaponID.HandAxe:
                            case WeaponID.Bar:
                            case WeaponID.GoldenBar:
                                switch (this.getAttackDirection())
                                {
                                    case AttackDirection.LeftDown:
                                        requestMotion("Melee.AimAttackL", 1,
                                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                        break;

                                    case AttackDirection.RightDown:
                                        requestMotion("Melee.AimAttackR", 1,
                                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                        break;
                                }

                                break;

                            default:
                                requestMotion("Melee.AimAttackC", 1,
                                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;
                        }
                        return true;

                    // From any other state, such as ready, guard, reload or codex, the chainsaw
                    // always starts with AttackR. Other weapons choose their side from
                    // getAttackDirection.
                    default:
                        switch (this._CurrentWeaponID)
                        {
                            case WeaponID.ChainSaw:
                                requestMotion("Melee.AttackR", 1,
                                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                break;

                            default:
                                switch (this.getAttackDirection())
                                {
                                    case AttackDirection.LeftDown:
                                        requestMotion("Melee.AttackL", 1,
                                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                        break;

                                    case AttackDirection.RightDown:
                                        requestMotion("Melee.AttackR", 1,
                                            0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                                        break;
                                }
                                break;
                        }

                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Once checkHit has marked the weapon stuck, this switches the swing into a stick motion
        /// and turns stick IK on for this frame. The side is mirrored: a left swing sticks with the
        /// R variant.
        /// </summary>
        private bool checkStickHelper()
        {
            if (_IsStuck)
            {
                IsStickIK = true;
                // The default label shares the left-swing case, so the plain attack loop and any
                // unlisted id use Melee.StickR.
                switch (actionID)
                {
                    case PlayerDefine.UpperActionID.MeleeAttackL:
                    case PlayerDefine.UpperActionID.MeleeAttackLoop:
                    default:
                        requestMotion("Melee.StickR", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        break;
                    case PlayerDefine.UpperActionID.MeleeAttackR:
                        requestMotion("Melee.StickL", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        break;
                    case PlayerDefine.UpperActionID.MeleeAimAttackL:
                        requestMotion("Melee.AimStickR", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        break;
                    case PlayerDefine.UpperActionID.MeleeAimAttackR:
                        requestMotion("Melee.AimStickL", 1,
                            0.0f, 0.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                        break;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only a chainsaw with a stalled engine can reload. Either the reload command or an attack
        /// press starts it, so pressing attack on an empty chainsaw reloads instead of swinging.
        /// </summary>
        private bool checkReloadHelper()
        {
            switch (_CurrentWeaponID)
            {
                case WeaponID.ChainSaw:
                    if (this.isEnergyEmpty)
                    {
                        if (commandUpdater.isRequested(app.Command.PlayerCommandID.Reload) ||
                            commandUpdater.isRequested(app.Command.PlayerCommandID.AttackRight))
                        {
                            requestMotion("Melee.Reload", 1, 
                                0.0f, ReadyInterpolationFrame, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                            return true;
                        }
                    }
                    break;

                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Enters the Em5540 damage when the status is effective. If the status has ended but the
        /// arm flag is still raised, it plays the end motion instead so the End handler can lower
        /// the flag.
        /// </summary>
        private bool checkDamageEm5540StartHelper()
        {
            if (this.PlayerStatus.isDamageSpEm5540Effective)
            {
                requestMotion("Melee.DamageSpEm5540Start", 1,
                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                return true;
            }
            else if (this.PlayerDamageController != null && this.PlayerDamageController.isEm5550ArmSetActive == true)
            {
                requestMotion("Melee.DamageSpEm5540End", 1,
                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used while already in the Em5540 damage. The end motion is requested as soon as the
        /// status stops being effective.
        /// </summary>
        private bool checkDamageEm5540EndHelper()
        {
            if (this.PlayerStatus.isDamageSpEm5540Effective == false)
            {
                requestMotion("Melee.DamageSpEm5540End", 1,
                    0.0f, 10.0f, via.motion.InterpolationMode.CrossFade, via.motion.InterpolationCurve.Smooth);
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// A null new weapon is ignored, so unequipping keeps the last id and parameters.
        /// Re-equipping the same id skips the lookup, so list edits take effect only when the id
        /// changes.
        /// </summary>
        private void onEquipWeaponChanged(Weapon newWeapon, Weapon oldWeapon)
        {
            if (newWeapon == null)
            {
                return;
            }

            WeaponID weaponID = newWeapon.weaponID;
            if (this._CurrentWeaponID != weaponID)
            {
                this._CurrentWeaponID = weaponID;

                // List.Find returns the first entry whose WeaponID matches. Duplicate entries
                // after it are never used.
                PlayerMelee.WeaponParamContainerElement element = this._WeaponParamList.Find(e => e.WeaponID == this._CurrentWeaponID);
                if (element == null)
                {
                    this._CurrentWeaponParam = this._DefaultWeaponParam;
                }
                else
                {
                    this._CurrentWeaponParam = element.WeaponParam;
                }
            }
        }

        /// <summary>
        /// Caches the player's sibling components once in doAwake. Each lookup can come back null
        /// if the component is missing.
        /// </summary>
        private void gatherComponents()
        {
            this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(base.GameObject);
            this.PlayerCamera = base.GameObject.getComponent<PlayerCamera>();
            this.PlayerDamageController = base.GameObject.getComponent<PlayerDamageController>();
            this.EquipManager = base.GameObject.getComponent<EquipManager>();
            this.MotionManager = base.GameObject.getComponent<MotionManager>();
        }

        private void releaseComponents()
        {
            this.PlayerStatus = null;
            this.PlayerCamera = null;
            this.PlayerDamageController = null;
            this.EquipManager = null;
            this.MotionManager = null;
        }

        /// <summary>
        /// Reports whether an enemy is too close in front of the camera to attack or aim. A ray of
        /// UnattackableCheckDistance is cast from the camera's shoot ray and shortened to the first
        /// surface it hits. A sphere of UnattackableCheckRadius is then swept along what is left.
        /// It returns false when there is no camera or no qualifying enemy.
        /// </summary>
        bool checkUnattackable()
        {
            // Returns the stored result when IsUnattackableChecked is set. doLateUpdate clears
            // that flag every frame.
            if (this.IsUnattackableChecked == true)
            {
                return this.IsUnattackable;
            }
            this.IsUnattackableChecked = false;

            if (this.PlayerCamera != null)
            {
                via.Ray ray = this.PlayerCamera.shootRay;
                float distance = this.UnattackableCheckDistance;

                app.Collision.CollisionSystem.HitResult hit = new app.Collision.CollisionSystem.HitResult();
                bool ret = SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(ray.from, ray.dir, distance, ref hit, app.Collision.CollisionSystem.Filter.EffectCheckBullet, false);
                // A hit shortens the distance to the surface, so enemies behind a wall are not
                // considered.
                if (ret == true)
                {
                    distance = MathEx.distance(ray.from, hit.Position);
                }

                // With the defaults, a wall 0.8 away gives a sphere of radius 0.3 swept to 0.5
                // along the ray. A wall only 0.2 away is not more than the radius, so no sphere is
                // cast and the result is false.
                if (this.UnattackableCheckRadius < distance)
                {
                    System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult> hits = new System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult>();
                    // The sweep ends one radius short of the shortened distance, so the sphere's
                    // front stops at the surface found by the ray.
                    ret = SingletonBehavior<app.Collision.CollisionSystem>.Instance.castSphere(this.UnattackableCheckRadius, ray.from, ray.getPos(distance - this.UnattackableCheckRadius), hits, app.Collision.CollisionSystem.Filter.PressCheckDefault, false);
                    if (ret == true)
                    {
                        foreach (app.Collision.CollisionSystem.HitResult h in hits)
                        {
                            // The player's own colliders are skipped by tag, so only other objects
                            // can block.
                            if (h.GameObject.Tag == "Player")
                            {
                                continue;
                            }

                            ObjectLabel objectLabel = h.GameObject.getComponent<ObjectLabel>();
                            if (objectLabel != null)
                            {
                                // Only objects labelled in the Enemy group and lacking the
                                // PlThreat attribute block. The first such hit sets and returns
                                // true.
                                if (objectLabel.hasSameGroupObjectID(Group.Enemy) && objectLabel.hasAttribute(ObjectLabel.Attribute.PlThreat) == false)
                                {
                                    return (this.IsUnattackable = true);
                                }
                            }
                        }
                    }
                }
            }

            return (this.IsUnattackable = false);
        }

        /// <summary>
        /// Request flag for stick IK. processStick's Run and checkStickHelper set it, processPull's
        /// LateEnter clears it, and updateStick clears it at the end of every call it reaches, so
        /// it must be set again each frame.
        /// </summary>
        public bool IsStickIK = false;
        /// <summary>
        /// Whether the left hand follows the right while stuck. checkHit sets it true for aimed
        /// swings when the left arm is intact, and false for plain swings.
        /// </summary>
        bool IsBothStick = false;
        /// <summary>
        /// Keeps a two-frame history of the right arm chain, plus the current left hand, so
        /// checkHit can interpolate the pose at the moment of contact. It runs before updateStick
        /// in doLateUpdate, so it records the pose before stick IK changes it.
        /// </summary>
        private void saveHandJoint()
        {
            // The previous values are shifted into the Old slots before the current joints are
            // read. After two frames, Old holds last frame's pose and Save holds this frame's
            // pose.
            _RSaveOld2.Rotation = _RSave2.Rotation;
            _RSaveOld2.Position = _RSave2.Position;
            _RSaveOld1.Rotation = _RSave1.Rotation;
            _RSaveOld1.Position = _RSave1.Position;
            _RSaveOld0.Rotation = _RSave0.Rotation;
            _RSaveOld0.Position = _RSave0.Position;
            if (_RHandIK2Bone != null)
            {
                if (_RHandIK2Bone.Joint0 != null)
                {
                    _RSave0.Rotation = _RHandIK2Bone.Joint0.Rotation;
                    _RSave0.Position = _RHandIK2Bone.Joint0.Position;
                }
                if (_RHandIK2Bone.Joint1 != null)
                {
                    _RSave1.Rotation = _RHandIK2Bone.Joint1.Rotation;
                    _RSave1.Position = _RHandIK2Bone.Joint1.Position;
                }
                if (_RHandIK2Bone.Joint2 != null)
                {
                    _RSave2.Rotation = _RHandIK2Bone.Joint2.Rotation;
                    _RSave2.Position = _RHandIK2Bone.Joint2.Position;
                }
            }
            // Only the left hand joint is stored, because the left arm is solved relative to the
            // right hand rather than from its own history.
            if (_LHandIK2Bone != null)
            {
                if (_LHandIK2Bone.Joint2 != null)
                {
                    _LSave2.Rotation = _LHandIK2Bone.Joint2.Rotation;
                    _LSave2.Position = _LHandIK2Bone.Joint2.Position;
                }
            }
        }

        /// <summary>
        /// Position and rotation pair used for saved, hit-time and kept arm poses.
        /// </summary>
        public class Coordinate
        {
            public via.vec3 Position = via.vec3.Zero;
            public via.Quaternion Rotation = via.Quaternion.Identity;
        }
        /// <summary>
        /// Right arm poses at the moment of contact, interpolated by checkHit. _LHit2 holds the
        /// left hand relative to the right hand.
        /// </summary>
        Coordinate _RHit0 = new Coordinate();
        Coordinate _RHit1 = new Coordinate();
        Coordinate _RHit2 = new Coordinate();
        Coordinate _LHit2 = new Coordinate();
        /// <summary>
        /// This frame's arm poses as recorded by saveHandJoint.
        /// </summary>
        Coordinate _RSave0 = new Coordinate();
        Coordinate _RSave1 = new Coordinate();
        Coordinate _RSave2 = new Coordinate();
        Coordinate _LSave2 = new Coordinate();
        /// <summary>
        /// Previous frame's arm poses, the other endpoint of checkHit's interpolation.
        /// </summary>
        Coordinate _RSaveOld2 = new Coordinate();
        Coordinate _RSaveOld1 = new Coordinate();
        Coordinate _RSaveOld0 = new Coordinate();
        /// <summary>
        /// Last right hand pose while stuck, written by processStick and used as the blend-out
        /// target in updateStick.
        /// </summary>
        Coordinate _RKeep = new Coordinate();
        /// <summary>
        /// Detects the weapon touching a wall or body during a swing and, on first contact, freezes
        /// the contact data and arm pose used to stick the weapon. Later contacts in the same stuck
        /// period only refresh the wall material id.
        /// </summary>
        public void checkHit()
        {
            // Both the equipped weapon and its GameObject are tested by implicit bool conversion
            // before the HitController is used.
            if (this.EquipManager.equipWeaponRight && this.EquipManager.equipWeaponRight.GameObject)
            {
                app.Collision.HitController hitController = this.EquipManager.equipWeaponRight.GameObject.getComponent<app.Collision.HitController>();
                app.Collision.AttackUserData queryData = hitController.getQueryData();
                if (queryData == null)
                {
                    return;
                }

                // Either a wall contact or a body hit counts. The wall is checked first, so it
                // wins when both are active in the same frame.
                if (queryData.QueryWall.IsActive || queryData.QueryHit.IsActive)
                {
                    // The material is taken from the wall query even for a body hit, so it can
                    // stay 0 there and no pull sound plays.
                    _HitWallMaterialId = queryData.QueryWall.MaterialId;
                    if (_IsStuck == false)
                    {
                        float lineRatio = 0.0f;
                        // A wall contact is stored as a world position with no joint. A body hit
                        // stores the damage offset with its joint, so updateStick can follow that
                        // joint.
                        if (queryData.QueryWall.IsActive)
                        {
                            _StuckHitPosition = queryData.QueryWall.Position;
                            _StuckHitJoint = null;
                            _StuckHitWeaponOfs = queryData.QueryWall.AttackOffsetA;
                            lineRatio = queryData.QueryWall.LineRatio;
                        }
                        else
                        {
                            _StuckHitPosition = queryData.QueryHit.DamageOffsetA;
                            _StuckHitJoint = queryData.QueryHit.DamageJointA;
                            _StuckHitWeaponOfs = queryData.QueryHit.AttackOffsetA;
                            lineRatio = queryData.QueryHit.LineRatio;
                        }
                        // lineRatio places the contact between last frame and this frame. With a
                        // ratio of 0.25, each joint pose is a quarter of the way from the Old pose
                        // toward the Save pose, which removes the overshoot a fast swing would
                        // otherwise show.
                        _RHit0.Rotation = via.quaternion.lerp(_RSaveOld0.Rotation, _RSave0.Rotation, lineRatio);
                        _RHit0.Position = via.vector.lerp(_RSaveOld0.Position, _RSave0.Position, lineRatio);

                        _RHit1.Rotation = via.quaternion.lerp(_RSaveOld1.Rotation, _RSave1.Rotation, lineRatio);
                        _RHit1.Position = via.vector.lerp(_RSaveOld1.Position, _RSave1.Position, lineRatio);

                        _RHit2.Rotation = via.quaternion.lerp(_RSaveOld2.Rotation, _RSave2.Rotation, lineRatio);
                        _RHit2.Position = via.vector.lerp(_RSaveOld2.Position, _RSave2.Position, lineRatio);

                        // The left hand is stored relative to the right hand. Its rotation is
                        // taken against the hit-time right hand rotation, and its position is
                        // taken in the space of this frame's saved right hand matrix.
                        via.mat4 mat = MathEx.makeMatrixTRS(_RSave2.Position, _RSave2.Rotation, via.vec3.One);
                        _LHit2.Rotation = _LSave2.Rotation * MathEx.inverse(_RHit2.Rotation);
                        _LHit2.Position = MathEx.multiply(MathEx.inverse(mat), _LSave2.Position);
                        // Any other actionID leaves IsBothStick as it was.
                        switch (actionID)
                        {
                            case PlayerDefine.UpperActionID.MeleeAttackL:
                            case PlayerDefine.UpperActionID.MeleeAttackR:
                                IsBothStick = false;
                                break;
                            case PlayerDefine.UpperActionID.MeleeAimAttackL:
                            case PlayerDefine.UpperActionID.MeleeAimAttackR:
                                IsBothStick = PlayerStatus.isLArmCut == false;
                                break;
                        }
                    }
                    // Set after the capture so the capture runs only on the first contact.
                    // processStick's LateExit is what clears it.
                    _IsStuck = true;
                }
            }
        }

        /// <summary>
        /// Chooses the swing side from input. Camera turning takes priority: negative speed gives
        /// RightDown and positive gives LeftDown. With no turn, the sign of the local walk stick
        /// direction decides while moving. Otherwise, or when the stick is centred, the result is
        /// LeftDown.
        /// </summary>
        private AttackDirection getAttackDirection()
        {
            float horizontalRotationSpeed = this.PlayerCamera != null ? this.PlayerCamera.inputHorizontalRotationSpeed : 0;
            if (horizontalRotationSpeed < 0.0f)
            {
                return AttackDirection.RightDown;
            }
            if (0.0f < horizontalRotationSpeed)
            {
                return AttackDirection.LeftDown;
            }

            // For example, no camera turn while moving with a stick direction of -0.5 gives
            // RightDown, so an aimed axe swing becomes Melee.AimAttackR.
            if (this.PlayerStatus.IsMove)
            {
                float stickDirection = commandUpdater.getStickDirectionLocal(app.Command.CommonID.Walk);
                if (stickDirection < 0.0f)
                {
                    return AttackDirection.RightDown;
                }
                if (0.0f < stickDirection)
                {
                    return AttackDirection.LeftDown;
                }
            }

            return AttackDirection.LeftDown;
        }

        /// <summary>
        /// Editor-facing list entry pairing a weapon id with its parameters for
        /// onEquipWeaponChanged to look up.
        /// </summary>
        private class WeaponParamContainerElement
        {
            [via.attribute.DescriptionAttribute("武器ID")]
            public WeaponID WeaponID;
            [via.attribute.DescriptionAttribute("武器パラメータ")]
            public PlayerMelee.WeaponParam WeaponParam = new PlayerMelee.WeaponParam();
        }

        /// <summary>
        /// Per-weapon settings chosen in onEquipWeaponChanged. A weapon without an entry gets the
        /// zeroed defaults.
        /// </summary>
        private class WeaponParam
        {
            [via.attribute.DescriptionAttribute("両手武器フラグ")]
            public bool IsBothHands = false;
            [via.attribute.DescriptionAttribute("右手から突き刺しポイントへのオフセット")]
            public via.vec3 RHandToStickPointOffset = via.vec3.Zero;
        }

        /// <summary>
        /// Applies and releases the stick IK once per frame in doLateUpdate. While IsStickIK is
        /// set, the right arm is pinned to the hit-time pose and the IK drives the weapon to the
        /// stuck point, with the left hand optionally following. Otherwise an active IK weight is
        /// blended to zero toward the kept hand pose.
        /// </summary>
        void updateStick()
        {
            if (this._RHandIK2Bone == null)
            {
                return;
            }

            // Nothing is applied while the MotionManager reports an external task. IsStickIK is
            // not cleared in that case, so a request survives until a frame that gets past this
            // check.
            if (this.MotionManager.isSetExternalTask)
            {
                return;
            }

            via.vec3 tempPos = this._CurrentWeaponParam.RHandToStickPointOffset;
            via.vector.transformCoord(tempPos, _RHandJoint.WorldMatrix);

            // A stuck-hit update counts only during a stickable swing. Outside one the cancel flag
            // is cleared.
            bool reqSet = _IsStickableTag;
            if (reqSet)
            {
                if (true == _IsStuckHitUpdated)
                {
                    _IsStuckHitUpdated = false;
                    _IsStuck = true;
                }
            }
            else
            {
                _IsStickCanceled = false;
            }

            // All six joints must exist before any joint is overwritten. Otherwise the whole
            // update stops here, and IsStickIK is left unchanged.
            if (_RHandIK2Bone.Joint0 == null || _RHandIK2Bone.Joint1 == null || _RHandIK2Bone.Joint2 == null ||
                _LHandIK2Bone.Joint0 == null || _LHandIK2Bone.Joint1 == null || _LHandIK2Bone.Joint2 == null)
            {
                return;
            }

            // Writing the hit-time poses back every frame keeps the upper arm and forearm where
            // they were at contact, so the arm does not follow the swing animation past the wall.
            if (IsStickIK)
            {
                _RHandIK2Bone.Joint0.Position = _RHit0.Position;
                _RHandIK2Bone.Joint0.Rotation = _RHit0.Rotation;

                _RHandIK2Bone.Joint1.Position = _RHit1.Position;
                _RHandIK2Bone.Joint1.Rotation = _RHit1.Rotation;

                // The hand pose is the hit-time pose combined with the hand's current local
                // rotation.
                via.mat4 hit2mat = MathEx.makeMatrixTRS(_RHit2.Position, _RHit2.Rotation, via.vec3.One);
                via.mat4 hand0mat = MathEx.makeMatrixTRS(via.vec3.Zero, _RHandJoint.LocalRotation, via.vec3.One);
                hit2mat = hand0mat * hit2mat;
                _RHandJoint.Position = MathEx.getPosition(hit2mat);
                _RHandJoint.Rotation = MathEx.getRotation(hit2mat);

                // Each of the three joints keeps its offset from its parent only along local x, so
                // any y and z offset left by the world-space writes above is removed before
                // solving.
                via.vec3 pos0 = _RHandIK2Bone.Joint0.LocalPosition;
                via.vec3 pos1 = _RHandIK2Bone.Joint1.LocalPosition;
                via.vec3 pos2 = _RHandIK2Bone.Joint2.LocalPosition;
                pos0.y = 0;
                pos0.z = 0;
                pos1.y = 0;
                pos1.z = 0;
                pos2.y = 0;
                pos2.z = 0;
                _RHandIK2Bone.Joint0.LocalPosition = pos0;
                _RHandIK2Bone.Joint1.LocalPosition = pos1;
                _RHandIK2Bone.Joint2.LocalPosition = pos2;

                // A body hit is followed through the struck joint's world matrix every frame. A
                // wall hit uses the stored world position as is.
                if (_StuckHitJoint != null)
                {
                    via.mat4 tempMat = _StuckHitJoint.WorldMatrix;
                    _RHandIK2Bone.Target.Position = MathEx.multiply(tempMat, _StuckHitPosition);
                }
                else
                {
                    _RHandIK2Bone.Target.Position = _StuckHitPosition;
                }

                // Full weight while stuck. The blend-out branch lowers it later.
                _RHandIK2Bone.IsActive = true;
                _RHandIK2Bone.OffsetPos = _StuckHitWeaponOfs;
                _RHandIK2Bone.Transition = 1.0f;

                _RHandIK2Bone.calc();

                // The left hand target follows the solved right hand, using the relative pose
                // checkHit stored, so a two-handed aimed swing keeps both hands on the weapon.
                if (IsBothStick)
                {
                    via.mat4 rHandMat = MathEx.makeMatrixTRS(_RHandIK2Bone.Joint2.Position, _RHandIK2Bone.Joint2.Rotation, via.vec3.One);

                    _LHandIK2Bone.Target.Rotation = _LHit2.Rotation * _RHandIK2Bone.Joint2.Rotation;
                    _LHandIK2Bone.Target.Position = MathEx.multiply(rHandMat, _LHit2.Position);
                    _LHandIK2Bone.IsActive = true;

                    _LHandIK2Bone.Transition = 1f;

                    _LHandIK2Bone.calc();
                }

            }
            else if (_RHandIK2Bone.IsActive)
            {
                // Aims the fading IK at the hand pose last kept by processStick, with no weapon
                // offset.
                _RHandIK2Bone.Target.Position = _RKeep.Position;
                _RHandIK2Bone.Target.Rotation = _RKeep.Rotation;
                _RHandIK2Bone.OffsetPos = via.vec3.Zero;
                // The weight falls by elapsed time divided by _StickPullSec. With the default 0.1
                // seconds and 1/60-second frames it drops about 0.167 per frame and reaches 0 in
                // six frames.
                _RHandIK2Bone.Transition = (_StickPullSec == 0.0f) ? 0.0f : via.math.clamp(_RHandIK2Bone.Transition - via.Application.ElapsedSecond / _StickPullSec, 0.0f, 1.0f);

                _RHandIK2Bone.calc();

                if (IsBothStick)
                {
                    via.mat4 rHandMat = MathEx.makeMatrixTRS(_RHandIK2Bone.Joint2.Position, _RHandIK2Bone.Joint2.Rotation, via.vec3.One);

                    _LHandIK2Bone.Target.Rotation = _LHit2.Rotation * _RHandIK2Bone.Joint2.Rotation;
                    _LHandIK2Bone.Target.Position = MathEx.multiply(rHandMat, _LHit2.Position);
                    _LHandIK2Bone.IsActive = true;

                    _LHandIK2Bone.Transition = 1f;

                    _LHandIK2Bone.calc();
                }

                // The solver is switched off only once the weight reaches 0, ending the blend-out
                // branch.
                if (_RHandIK2Bone.Transition <= 0.0f)
                {
                    _RHandIK2Bone.IsActive = false;
                }
            }

            // Consumes the request so stick IK stays on only while something sets IsStickIK every
            // frame.
            IsStickIK = false;
        }

        /// <summary>
        /// Sets a side flag from a swing or stick tag. The two flags are only ever turned on here
        /// and only cleared by resetAttackLeftRight, so calling this twice without a reset can
        /// leave both set.
        /// </summary>
        private void setAttackLeftRight(uint tagHash)
        {
            if (tagHash == PlayerDefine.MotionTag.MeleeAttackL || tagHash == PlayerDefine.MotionTag.MeleeAimAttackL || tagHash == PlayerDefine.MotionTag.MeleeStickR || tagHash == PlayerDefine.MotionTag.MeleeAimStickR)
            {
                this.IsAttackLeft = true;
            }
            if (tagHash == PlayerDefine.MotionTag.MeleeAttackR || tagHash == PlayerDefine.MotionTag.MeleeAimAttackR || tagHash == PlayerDefine.MotionTag.MeleeStickL || tagHash == PlayerDefine.MotionTag.MeleeAimStickL)
            {
                this.IsAttackRight = true;
            }
        }

        private void resetAttackLeftRight()
        {
            this.IsAttackLeft = false;
            this.IsAttackRight = false;
        }

        /// <summary>
        /// Turns the player camera toward the object a hand axe swing strikes. It listens to strike
        /// events only between start and end. After the first strike it eases the camera
        /// horizontally each frame by BlendRate until Timer seconds have passed since that strike,
        /// then snaps fully once and stops.
        /// </summary>
        private class LookAtTarget
        {
            /// <summary>
            /// Becomes true only in onAttack, so the camera does not move until something is
            /// struck.
            /// </summary>
            private bool _Enable = false;
            private PlayerCamera _PlayerCamera;
            private PlayerStrikeController _StrikeController;
            private via.Transform Transform;
            private via.Joint Joint;
            /// <summary>
            /// Seconds the easing lasts after a strike. doStart copies _LookAtTimeOnHit into it.
            /// </summary>
            public float Timer = 0.0f;
            private float _Time = 0.0f;

            /// <summary>
            /// Stores the camera and strike controller and clears any target. Nothing is subscribed
            /// yet.
            /// </summary>
            public void initialize(PlayerCamera playerCamera, PlayerStrikeController strikeController)
            {
                this._PlayerCamera = playerCamera;
                this._StrikeController = strikeController;

                resetTargetInfo();
                resetTimer();
            }

            /// <summary>
            /// Subscribes to strikes and resets the target and timer for a new swing. end must
            /// follow to remove the subscription.
            /// </summary>
            public void start()
            {
                this._Enable = false;

                resetTargetInfo();
                resetTimer();

                this._StrikeController.OnStrikeHandler += onAttack;
            }

            /// <summary>
            /// Removes the strike subscription and forgets the target. The timer is left as it is,
            /// since start resets it.
            /// </summary>
            public void end()
            {
                this._Enable = false;

                resetTargetInfo();

                this._StrikeController.OnStrikeHandler -= onAttack;
            }

            /// <summary>
            /// Does nothing until a strike has enabled it. The final full turn happens inside
            /// updateTimer, which is why update returns before easing on that frame.
            /// </summary>
            public void update()
            {
                if (this._Enable == false)
                {
                    return;
                }

                if (updateTimer() == false)
                {
                    return;
                }

                this.lookAt(this.BlendRate);
            }

            /// <summary>
            /// Fraction of the remaining angle turned per frame. With 0.5 and a 40-degree gap the
            /// camera turns 20 degrees this frame and the gap shrinks to 20, so the remaining gap
            /// halves every frame.
            /// </summary>
            public float BlendRate = 1.0f;

            /// <summary>
            /// Computes the horizontal angle from the camera to the target, compares it with the
            /// camera's forward direction, both wrapped to 0..360, and adds the given fraction of
            /// the difference as horizontal camera rotation. It returns early when neither a
            /// transform nor a joint is known.
            /// </summary>
            public void lookAt(float rate)
            {
                if (!this.Transform && !this.Joint)
                {
                    return;
                }

                via.Transform camTransform = this._PlayerCamera.camera.GameObject.Transform;
                via.vec3 camPos = camTransform.Position;
                via.vec3 targetPos = via.vec3.Zero;

                if (this.Transform)
                {
                    targetPos = this.Transform.Position;
                }
                // The joint is checked after the transform, so a struck joint plus its offset wins
                // over the object's root position.
                if (this.Joint)
                {
                    targetPos = this.Joint.Position + this.JointOffset;
                }

                float targetXZ = MathEx.xzAngleDeg(targetPos - camPos);
                targetXZ = MathEx.repeat(targetXZ, 360.0f);

                float cameraXZ = MathEx.xzAngleDeg(-camTransform.AxisZ);
                cameraXZ = MathEx.repeat(cameraXZ, 360.0f);

                float addXZ = (targetXZ - cameraXZ) * rate;
                // A gap of 180 or more is measured the short way round. Target 350 and camera 10
                // give a raw gap of 340. Wrapping gives 170 for the target and 190 for the camera,
                // so the camera turns -20 degrees times rate instead of +340.
                if (via.math.abs(targetXZ - cameraXZ) >= 180.0f)
                {
                    addXZ = (MathEx.repeat(targetXZ + 180.0f, 360.0f) - MathEx.repeat(cameraXZ - 180.0f, 360.0f)) * rate;
                }

                this._PlayerCamera.addHorizontalRotation(addXZ);
            }

            /// <summary>
            /// Each strike replaces the target with the struck object, joint and offset. The timer
            /// is not reset, so a second strike in the same swing continues the original timing.
            /// </summary>
            private void onAttack(app.Collision.HitController.StrikeInfo info)
            {
                this.Transform = info.DamageGameObject.Transform;
                this.Joint = info.DamageJoint;
                this.JointOffset = info.DamageOffset;
                this._Enable = true;
            }

            private void resetTargetInfo()
            {
                this.Transform = null;
                this.Position = via.vec3.Zero;
                this.Joint = null;
                this.JointOffset = via.vec3.Zero;
            }

            private void resetTimer()
            {
                this._Time = 0.0f;
            }

            /// <summary>
            /// Time accumulates only while enabled. When it reaches Timer, one full-rate turn is
            /// applied and the helper switches itself off.
            /// </summary>
            private bool updateTimer()
            {
                this._Time += via.Application.ElapsedSecond;
                if (this._Time >= this.Timer)
                {
                    this.lookAt(1.0f);
                    this._Enable = false;
                    return false;
                }

                return true;
            }

            private via.vec3 Position = via.vec3.Zero;
            private via.vec3 JointOffset = via.vec3.Zero;
        }

        /// <summary>
        /// Side of a swing as chosen by getAttackDirection. The values map to the L and R attack
        /// motions in checkAttackHelper.
        /// </summary>
        private enum AttackDirection : int
        {
            LeftDown = 0,
            RightDown = 1,
        }

        /// <summary>
        /// Cleared at the start of every doUpdate and set by a successful repel check, so it reads
        /// true for one frame.
        /// </summary>
        public bool IsRepelSuccess { get; private set; }

        private void checkRepelDamaged(app.Collision.HitController.DamageInfo info)
        {
            if (this.CanRepelDamaged == false)
            {
                return;
            }

            WeaponID weaponId = this.EquipManager.equipWeaponIdRight;
            if (weaponId != WeaponID.CircularSaw)
            {
                return;
            }

            Weapon weapon = this.EquipManager.equipWeaponRight;
            if (weapon != null && weapon.isAttacking == false)
            {
                return;
            }

            if (MathEx.isFrontDeg(info.DamageGameObject.Transform, info.attackOwner.Transform.Position, 60.0f))
            {
                this.IsRepelSuccess = true;
                via.debug.infoLine("PlayerMelee: RepelSucess(Damaged)");
                info.Damage = 0.0f;
            }
        }

        private void checkSticableWeaponHit(app.Collision.HitController.StrikeInfo info)
        {
            WeaponID weaponId = EquipManager.equipWeaponIdRight;
            if (weaponId != WeaponID.HandAxe)
            {
                return;
            }

            if (info.AttackUserData.getHitListCount() > 0)
            {
                this._IsStuckHitUpdated = true;
                for (int i = 0; i < info.AttackUserData.getHitListCount(); ++i)
                {
                    app.Collision.HitInfo hitInfo = info.AttackUserData.getHitList(i);
                    if (hitInfo != null)
                    {
                        this._StuckHitPosition = hitInfo.Position;
                        this._StuckHitNormal = hitInfo.Normal;
                        break;
                    }
                }
            }
            else
            {
                this._IsStuckHitUpdated = false;
            }
        }

        /// <summary>
        /// Runs on each strike of this player's weapon through the handler added in doStart. It
        /// reports a repel only when the circular saw is equipped and the struck object carries a
        /// Weapon whose id is ChainSaw.
        /// </summary>
        private void checkRepelWeapon(app.Collision.HitController.StrikeInfo info)
        {
            if (this.CanRepelWeapon == false)
            {
                return;
            }

            WeaponID weaponId = EquipManager.equipWeaponIdRight;
            if (weaponId != WeaponID.CircularSaw)
            {
                return;
            }

            // Returns early only when a weapon is equipped and not attacking. With no weapon
            // object the check goes on.
            Weapon weapon = this.EquipManager.equipWeaponRight;
            if (weapon != null && weapon.isAttacking == false)
            {
                return;
            }

            // The struck object itself must carry a Weapon component. Hits on characters or walls
            // never count as a repel here.
            Weapon rivalWeapon = info.DamageGameObject.getComponent<Weapon>();
            if (rivalWeapon != null)
            {
                if (rivalWeapon.weaponID == WeaponID.ChainSaw)
                {
                    this.IsRepelSuccess = true;
                    via.debug.infoLine("PlayerMelee: RepelSucess(Weapon)");
                }
            }
        }
    }
}
