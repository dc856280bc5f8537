/*
 * Handles damage to the player on top of DamageController. It decides guard success from the
 * camera's facing and the attack's attributes, scales incoming damage, and picks a hit or death
 * motion from the attack's special attribute, its scale and the attacker's sector relative to the
 * camera. Each frame it also updates the dying state, auto recovery, the leg-cut countdown and a
 * nested damage GUI. doAwake spawns child prefabs and gathers components, doStart hooks callbacks
 * and applies the initial dying effects, doUpdate advances all per-frame state, and doOnDestroy
 * unhooks everything in reverse. calcDamage sets isGuardSuccess, which later hit handling reads
 * and which the end of every doUpdate clears.
 */
using System;

using via;
using via.attribute;
using via.gui;

using app.AI;
using app.Collision;
using app.Enemy;
using app.sku;

using DamageInfo = app.Collision.HitController.DamageInfo;

namespace app
{

/// <summary>
/// Player-specific damage controller. The overrides of calcDamage, doDamage, doDie and
/// isEnableDieByDamageInfo add guard handling, leg-cut rules and motion selection to the base flow.
/// </summary>
[MenuCategory("Behavior/Player/")]
public class PlayerDamageController : DamageController
{

    /// <summary>
    /// Timeline names passed to TimeLineContainer. The bleeding pair is kicked on hits and the echo
    /// pair on entering or leaving the dying state. For the leg-cut pair, each request pauses one
    /// of the two before kicking the other.
    /// </summary>
    private class TimeLineName
    {
        public const string DamageBleeding = "damage_bleeding";
        public const string DamageBleedingBlur = "damage_bleeding_blur";
        public const string DamageEchoStart = "damage_echo_start";
        public const string DamageEchoFinish = "damage_echo_finish";
        public const string DamageLegCutStart = "damage_leg_cut_start";
        public const string DamageLegCutFinish = "damage_leg_cut_finish";
    }

    /// <summary>
    /// Value stored in WwiseDamage, which is exposed as a Wwise property. calcDamage chooses Guard
    /// or Damage from the guard result before the base damage calculation runs.
    /// </summary>
    private enum WwiseDamageType : int
    {
        Damage = 0,
        Guard = 1,
    }

    /// <summary>
    /// Health strictly below this value counts as dying. With 300, health 299.9 is dying and 300 is
    /// not. Auto recovery while dying also stops at this value.
    /// </summary>
    [DescriptionAttribute("瀕死体力値")]
    [DataMemberAttribute]
    private float DyingHealth = 300f;
    /// <summary>
    /// Health added per second once the dying wait has elapsed. At 10 per second with a 1/60 s
    /// frame, each frame adds about 0.17.
    /// </summary>
    [DescriptionAttribute("自動回復速度（回復量/秒）")]
    [DataMemberAttribute]
    private float AutoRecoverySpeed = 10f;
    /// <summary>
    /// The wait is counted only in dying frames that follow another dying frame, outside battle and
    /// with the leg intact. Any other dying frame sets the count back to zero.
    /// </summary>
    [DescriptionAttribute("自動回復までの待ち時間（秒）")]
    [DataMemberAttribute]
    private float AutoRecoveryWaitSec = 10f;
    /// <summary>
    /// Instantiated in doAwake and parented to the player. Its TimeLineContainer receives every
    /// timeline kick and pause; when the prefab is invalid the container stays null and those
    /// requests are skipped.
    /// </summary>
    [DescriptionAttribute("タイムラインコンテナのプレハブ")]
    [DataMemberAttribute]
    private Prefab TimeLineContainerPrefab = new Prefab();

    /// <summary>
    /// Drives a GUI instance created from DamageGUIPrefab. The root view fades with isEnabled, the
    /// damage panel's frame follows health, the dying panel fades with the dying and leg-cut flags,
    /// and one saturation value is written to both panels. Until initialize runs, every reference
    /// is null and update only moves Saturation.
    /// </summary>
    private class DamageGUIController
    {
        private class PanelPath
        {
            public const string Damage = "c_damage";
            public const string Dying = "c_damage_danger";
            public const string LegCut = "c_damage_danger_leg";
        }

        private class PlayStateName
        {
            public const string Stage = "STAGE";
            public const string Default = "DEFAULT";
            public const string FadeIn = "FADE_IN";
            public const string Focus = "FOCUS";
            public const string FadeOut = "FADE_OUT";
        }

        /// <summary>
        /// Upper bound on how long the damage panel takes to blend from its old frame to a new
        /// target frame.
        /// </summary>
        private const float MaxInterpolationSec = 0.2f;
        /// <summary>
        /// Blend speed in frames per second. A 6-frame jump takes 0.1 s, and any jump of 12 frames
        /// or more is capped at MaxInterpolationSec, 0.2 s.
        /// </summary>
        private const float InterpolationSpeed = 60f;

        /// <summary>
        /// Health at or above this maps to panel frame 0 and health 0 maps to frame 100. Health 400
        /// gives frame 60.
        /// </summary>
        private const float PlayStartHealth = 1000f; // ダメージ演出開始体力値。

        /// <summary>
        /// A full swing of Saturation between 0 and 1 takes this long. update moves it by
        /// ElapsedSecond divided by this value each frame.
        /// </summary>
        private const float SaturationChangeSec = 0.2f; // 標準値への変化間隔。

        /// <summary>
        /// Wrapper for the instantiated GUI object. The three panels are looked up by name and may
        /// be null when a name is not found; update skips each null panel.
        /// </summary>
        private GUIController GUIController;
        private View Root;
        private Panel DamagePanel;
        private Panel DyingPanel;
        private Panel LegCutPanel;

        /// <summary>
        /// Falls toward 0 while isMonochrome is true and rises toward 1 otherwise. It is clamped to
        /// the 0 to 1 range each update.
        /// </summary>
        private float Saturation = 1f; // 標準値に対する彩度。

        /// <summary>
        /// StartPlayFrame is where the current blend began, TargetPlayFrame is the frame derived
        /// from the latest health, and PlayFrame is the blended frame written to the panel.
        /// </summary>
        private float StartPlayFrame;
        private float TargetPlayFrame;
        private float PlayFrame;
        /// <summary>
        /// InterpolationSec is the length of the current blend and InterpolationTimer the time
        /// spent in it; both restart whenever the target frame changes.
        /// </summary>
        private float InterpolationSec;
        private float InterpolationTimer;

        /// <summary>
        /// Written by the outer doUpdate each frame from isDamageEffectEnabled. It decides whether
        /// the root view fades in or out.
        /// </summary>
        public bool isEnabled { get; set; }
        public bool isMonochrome { get; set; }

        /// <summary>
        /// Must run once, with the instantiated GUI object, before update can drive anything. The
        /// segment is set to 20 and the panels are resolved by name here.
        /// </summary>
        public void initialize(GameObject gameObject)
        {
            this.GUIController = new GUIController(gameObject);
            if (this.GUIController != null) {
                this.GUIController.Component.Segment = 20;
                this.Root = this.GUIController.Component.View;
                this.DamagePanel = this.GUIController.getObject<Panel>(PanelPath.Damage);
                this.DyingPanel = this.GUIController.getObject<Panel>(PanelPath.Dying);
                this.LegCutPanel = this.GUIController.getObject<Panel>(PanelPath.LegCut);
                // ダメージ演出は開始体力値よりも小さくならないと開始しないのでここで停止する。
                if (this.DamagePanel != null) {
                    // Play is turned off because update scrubs PlayFrame directly from health
                    // instead of letting the panel animate on its own.
                    this.DamagePanel.Play = false;
                    this.DamagePanel.PlayState = PlayStateName.Stage;
                    this.DamagePanel.PlayFrame = 0f;
                }
            }
        }
        /// <summary>
        /// Expects health, the dying flag and the leg-cut flag for the current frame. It is called
        /// every frame, so fades and blends advance by Application.ElapsedSecond.
        /// </summary>
        public void update(float health, bool isDying, bool isLegCut)
        {
            if (this.Root != null) {
                // A visible or appearing root (DEFAULT or FADE_IN) fades out when disabled. Any
                // other state, including FADE_OUT and STAGE, fades in when enabled, so a fade can
                // reverse midway.
                switch (this.Root.PlayState) {
                case PlayStateName.Default:
                case PlayStateName.FadeIn:
                    if (this.isEnabled == false) this.Root.PlayState = PlayStateName.FadeOut;
                    break;
                default:
                    if (this.isEnabled == true) this.Root.PlayState = PlayStateName.FadeIn;
                    break;
                }
            }
            // At 1/60 s per frame each step is about 0.083, so a full change between 0 and 1 takes
            // about 12 frames.
            this.Saturation += (this.isMonochrome == true ? -1 : 1) * Application.ElapsedSecond / SaturationChangeSec;
            this.Saturation = via.math.clamp(this.Saturation, 0f, 1f);
            bool isPlay = false; // 演出表示状態
            if (this.DamagePanel != null) {
                // ダメージの深さを演出補間間隔にする。
                float nextPlayFrame = 100f * via.math.clamp((PlayStartHealth - health) / PlayStartHealth, 0f, 1f);
                // A new blend starts only when the target moves. It begins from the current
                // PlayFrame, so changing the target mid-blend carries on from where the panel is
                // rather than jumping.
                if (this.TargetPlayFrame != nextPlayFrame) {
                    this.StartPlayFrame = this.PlayFrame;
                    this.TargetPlayFrame = nextPlayFrame;
                    // Blending from frame 0 to 60 would take 60 / 60 = 1 s and is capped to 0.2 s;
                    // blending from 60 to 63 takes 0.05 s.
                    this.InterpolationSec = via.math.clamp(via.math.abs(this.TargetPlayFrame - this.StartPlayFrame) / InterpolationSpeed, 0f, MaxInterpolationSec);
                    this.InterpolationTimer = 0f;
                }
                this.InterpolationTimer += Application.ElapsedSecond;
                // A zero-length blend occurs when the new target equals the current frame. It
                // snaps straight to the target, which also avoids dividing by zero.
                float interpolationRate = (0f < this.InterpolationSec) ? via.math.clamp(this.InterpolationTimer / this.InterpolationSec, 0f, 1f) : 1f;
                this.PlayFrame = via.math.lerp(this.StartPlayFrame, this.TargetPlayFrame, interpolationRate);
                this.DamagePanel.PlayFrame = this.PlayFrame;
                this.DamagePanel.Saturation = this.Saturation;
                // Any damage frame above 0 keeps the GUI component enabled below.
                if (0f < this.PlayFrame) isPlay = true;
            }
            if (this.DyingPanel != null) {
                // Fades in only from DEFAULT and fades out only from FOCUS, so a fade already in
                // progress finishes before the opposite fade can start. A cut leg suppresses this
                // panel even while dying.
                switch (this.DyingPanel.PlayState) {
                case PlayStateName.Default:
                    if (isDying == true && isLegCut == false) {
                        this.DyingPanel.PlayState = "FADE_IN";
                    }
                    break;
                case PlayStateName.Focus:
                    if (isDying == false || isLegCut == true) {
                        this.DyingPanel.PlayState = "FADE_OUT";
                    }
                    break;
                }
                this.DyingPanel.Saturation = this.Saturation;
            }
            bool isVisible = false; // 表示状態
            // Enabled while isPlay is true and otherwise set from isVisible, which is false here.
            // The component therefore switches off once PlayFrame returns to 0.
            if (this.GUIController != null) this.GUIController.Component.Enabled = (isPlay == true ? true : isVisible);
        }
        /// <summary>
        /// The GUI object was parented under the MenuManager object rather than the player, so
        /// doOnDestroy removes it explicitly through this method. The Valid check skips a component
        /// that is already invalid.
        /// </summary>
        public void finalize()
        {
            if (this.GUIController != null && this.GUIController.Component.Valid == true) {
                GameObject.destroy(this.GUIController.Component.GameObject);
            }
        }
    }
    /// <summary>
    /// Always constructed. Whether initialize runs depends on DamageGUIPrefab being valid in
    /// doAwake.
    /// </summary>
    private DamageGUIController DamageGUI = new DamageGUIController();

    /// <summary>
    /// Angle in degrees, passed with the camera's yaw to MathEx.isFrontDeg. An attacker inside that
    /// front range can be guarded; attackers outside it cannot.
    /// </summary>
    [DescriptionAttribute("ガード成功とする角度")]
    [DataMemberAttribute]
    [SliderAttribute(0, 180)]
    private float GuardSuccessAngle = 120f;
    /// <summary>
    /// Base fraction of damage removed by a successful guard. guardDamageCutRate adds the passive
    /// change and clamps the sum, so 0.5 + 0.2 = 0.7 turns 100 damage into 30.
    /// </summary>
    [SliderAttribute(0, 1)]
    [DescriptionAttribute("ガードによるダメージカット率")]
    [DataMemberAttribute]
    private float GuardDamageCutRate = 0.5f;

    /// <summary>
    /// After a DamageSpEm5520 reaction motion plays, this counting-up timer is reset. Further
    /// reactions of that kind are skipped until it is over, which takes 3 s.
    /// </summary>
    private const float DamageSpEm5520NoReactionSec = 3f;
    private TinyTimer DamageSpEm5520NoReactionTimer = new TinyTimer();

    /// <summary>
    /// Reset on each unguarded Em5540 follow attack. isDamageSpEm5540Effective stays true until one
    /// second has counted up.
    /// </summary>
    private const float DamageSpEm5540EffectiveSec = 1f;
    private TinyTimer DamageSpEm5540EffectiveTimer = new TinyTimer();

    /// <summary>
    /// LegCutTimer is clamped to this value, and isLegCutDead becomes true when it is reached.
    /// </summary>
    [DataMemberAttribute]
    [DescriptionAttribute("足切断時に死亡するまでの猶予期間（秒）")]
    private float LegCutDeadSec = 20f;
    /// <summary>
    /// Added to LegCutTimer for every non-S hit taken while the leg is cut, so damage shortens the
    /// remaining time.
    /// </summary>
    [DataMemberAttribute]
    [DescriptionAttribute("足切断時にダメージを受けた時のペナルティ（秒）")]
    private float LegCutDamagePenaltySec = 3f;

    /// <summary>
    /// Absolute health set by requestCureLeg for any item other than RemedyL, RemedyM included.
    /// </summary>
    [DataMemberAttribute]
    [DisplayNameAttribute("足を治療した後の体力値（回復薬）")]
    private float LegCureHealth = 300f;
    /// <summary>
    /// Absolute health set by requestCureLeg when the item is RemedyL.
    /// </summary>
    [DataMemberAttribute]
    [DisplayNameAttribute("足を治療した後の体力値（回復薬強）")]
    private float LegCureHealthL = 500f;

    /// <summary>
    /// Most of these are resolved in gatherComponents during doAwake; EventActionController and
    /// ColorCorrectController are resolved in doStart. releaseComponents clears them in
    /// doOnDestroy. PlayerStatus is dereferenced without null checks throughout, so it must
    /// resolve.
    /// </summary>
    private IPlayerStatus PlayerStatus;
    private PlayerCamera PlayerCamera;
    private PlayerSequenceManager PlayerSequenceManager;
    private PlayerMotionController PlayerMotionController;
    private PlayerMeshController PlayerMeshController;
    private WwiseContainerApp WwiseContainer;
    private EquipManager EquipManager;
    private MovementController MovementController;
    private HitController HitController;
    private PlayerMovement PlayerMovement;
    private EventActionController EventActionController;
    private ColorCorrectController ColorCorrectController;
    private MaterialRateController[] MaterialRateControllers;

    /// <summary>
    /// Set by calcDamage for each hit and cleared at the end of every doUpdate. Motion and effect
    /// choices made during hit handling read it.
    /// </summary>
    public bool isGuardSuccess
    {
        get;
        private set;
    }
    /// <summary>
    /// Recomputed in doStart and at each doUpdate as health below DyingHealth. doUpdate compares it
    /// with the previous value to detect when dying starts or ends.
    /// </summary>
    public bool isDying
    {
        get;
        private set;
    }

    /// <summary>
    /// True from requestCutLeg until requestCureLeg or restert. While set, prone actions advance
    /// LegCutTimer, the damage GUI is disabled, and death by damage is refused.
    /// </summary>
    public bool isLegCut
    {
        get;
        private set;
    }

    /// <summary>
    /// Set by requestCureLeg and carried across sessions by save and load, where it restores the
    /// cured leg mesh.
    /// </summary>
    public bool isLegCutOnce
    {
        get;
        private set;
    }

    /// <summary>
    /// For example, 17 s spent in prone actions plus one M hit (3 s penalty) reaches the 20 s limit
    /// and makes this true.
    /// </summary>
    public bool isLegCutDead
    {
        get { return this.LegCutDeadSec <= this.LegCutTimer; }
    }

    /// <summary>
    /// Interpolation frames for both the blow damage motions and the blow death motions.
    /// </summary>
    [VolatileDataMemberAttribute]
    private float BlowDamageInterpolationFrame = 20f;

    [VolatileDataMemberAttribute]
    private float DamageMInterpolationFrame = 20f;

    [VolatileDataMemberAttribute]
    private float DamageLInterpolationFrame = 20f;

    /// <summary>
    /// The no-damage flag and a running death action each veto damage before the base rule is
    /// consulted.
    /// </summary>
    public override bool isEnableDamage
    {
        get
        {
            // ノーダメージ中はダメージを受けない
            if (this.PlayerStatus.isNoDamage == true) {
                return false;
            }

            // 死亡アクション中はダメージを受けない
            if (this.PlayerStatus.IsDeadAction == true) {
                return false;
            }

            return base.isEnableDamage;
        }
    }

    /// <summary>
    /// The player uses the base class's player-specific sound trigger hashes for normal hits and
    /// guarded hits.
    /// </summary>
    protected override UInt32 damageSETriggerHash
    {
        get { return DamageController.PlayerDamageSE_TriggerHash; }
    }
    protected override UInt32 damageSETriggerHashOnGuard
    {
        get { return DamageController.PlayerGuardDamageSE_TriggerHash; }
    }

    /// <summary>
    /// Has no initializer, so it is 0f unless set through the data member. With 0, S flinch motions
    /// cross-fade over zero frames.
    /// </summary>
    [VolatileDataMemberAttribute]
    private float DamageSInterpolationFrame;

    /// <summary>
    /// Starts as a no-op delegate so doDamage can invoke it with no subscribers and without a null
    /// check.
    /// </summary>
    private System.Action<DamageInfo> DamageEvent = (DamageInfo info) => { return; };
    public event System.Action<DamageInfo> DamageHandler
    {
        // Lock-free add. The loop reads the delegate, combines the handler, and publishes it with
        // CompareExchange. If another thread replaced the field in between, it retries from the
        // value that thread stored.
        add
        {
            var __oldvalue = this.DamageEvent;
            System.Action<DamageInfo> __newvalue, __curvalue;
            do {
                __curvalue = __oldvalue;
                __newvalue = (System.Action<DamageInfo>)System.Delegate.Combine(__curvalue, value);
                __oldvalue = System.Threading.Interlocked.CompareExchange<System.Action<DamageInfo>>(ref this.DamageEvent, __newvalue, __curvalue);
            } while ((object)__oldvalue != (object)__curvalue);
        }
        // Lock-free remove using the same read, Delegate.Remove and CompareExchange retry loop as
        // add.
        remove
        {
            var __oldvalue = this.DamageEvent;
            System.Action<DamageInfo> __newvalue, __curvalue;
            do {
                __curvalue = __oldvalue;
                __newvalue = (System.Action<DamageInfo>)System.Delegate.Remove(__curvalue, value);
                __oldvalue = System.Threading.Interlocked.CompareExchange<System.Action<DamageInfo>>(ref this.DamageEvent, __newvalue, __curvalue);
            } while ((object)__oldvalue != (object)__curvalue);
        }
    }
    /// <summary>
    /// Raised from doDie with the killing hit's info; like DamageEvent it starts as a no-op.
    /// </summary>
    private System.Action<DamageInfo> DieEvent = (DamageInfo info) => { return; };
    public event System.Action<DamageInfo> DieHandler
    {
        add
        {
            var __oldvalue = this.DieEvent;
            System.Action<DamageInfo> __newvalue, __curvalue;
            do {
                __curvalue = __oldvalue;
                __newvalue = (System.Action<DamageInfo>)System.Delegate.Combine(__curvalue, value);
                __oldvalue = System.Threading.Interlocked.CompareExchange<System.Action<DamageInfo>>(ref this.DieEvent, __newvalue, __curvalue);
            } while ((object)__oldvalue != (object)__curvalue);
        }
        remove
        {
            var __oldvalue = this.DieEvent;
            System.Action<DamageInfo> __newvalue, __curvalue;
            do {
                __curvalue = __oldvalue;
                __newvalue = (System.Action<DamageInfo>)System.Delegate.Remove(__curvalue, value);
                __oldvalue = System.Threading.Interlocked.CompareExchange<System.Action<DamageInfo>>(ref this.DieEvent, __newvalue, __curvalue);
            } while ((object)__oldvalue != (object)__curvalue);
        }
    }

    /// <summary>
    /// Order matters. Child prefabs are attached before gatherComponents, so its
    /// getComponentsInChildren search also covers them. The timers are configured before any hit
    /// can reset them.
    /// </summary>
    protected override void doAwake()
    {
        base.doAwake();
        this.CharType = CharacterDefine.Type.Player;

        // タイムラインコンテナの追加。
        if (this.TimeLineContainerPrefab != null && this.TimeLineContainerPrefab.Valid == true) {
            // Created at the player's position and connected as a child, so the timeline container
            // follows the player.
            GameObject go = this.TimeLineContainerPrefab.instantiate(this.GameObject.Transform.Position);
            if (go != null) {
                Util.connectParent(this.GameObject, go, false);
                this.TimeLineContainer = go.getComponent<TimeLineContainer>();
            }
        }
        // ダメージの演出制御の追加。
        if (this.DamageGUIPrefab != null && this.DamageGUIPrefab.Valid == true) {
            GameObject go = this.DamageGUIPrefab.instantiate(this.GameObject.Transform.Position);
            if (go != null) {
                // The GUI is parented under the MenuManager's object rather than the player. Its
                // lifetime is therefore handled by DamageGUIController.finalize.
                Util.connectParent(SingletonBehavior<MenuManager>.Instance.GameObject, go, false);
                this.DamageGUI.initialize(go);
            }
        }
        // 足切断オブジェクトの追加。
        if (SkuSettings.R6004_Player_LegCut == true && this.LegCutPrefab != null && this.LegCutPrefab.Valid == true) {
            this.LegCut = this.LegCutPrefab.instantiate(this.GameObject.Transform.Position, this.GameObject.Folder);
            if (this.LegCut != null) {
                Util.connectParent(this.GameObject, this.LegCut, false);
                // The leg prop stays hidden and attached until requestCutLeg detaches and shows
                // it.
                Util.setActive(this.LegCut, false);
                this.LegCutMotionFsm = this.LegCut.getComponent<via.motion.MotionFsm>();
            }
        }

        this.gatherComponents();
        this.DamageSpEm5520NoReactionTimer.set(DamageSpEm5520NoReactionSec, true, TinyTimer.Mode.Up);
        this.DamageSpEm5540EffectiveTimer.set(DamageSpEm5540EffectiveSec, true, TinyTimer.Mode.Up);

        // Em5550付着時のアーム付き腕装備の追加。
        if (this.Em5550ArmSetPrefab != null && this.Em5550ArmSetPrefab.Valid == true) {
            // Connected with the flag set to true, then hidden through isEm5550ArmSetActive, which
            // switches off both updating and drawing.
            this.Em5550ArmSet = this.Em5550ArmSetPrefab.instantiate(this.GameObject.Transform.Position);
            if (this.Em5550ArmSet != null) {
                Util.connectParent(this.GameObject, this.Em5550ArmSet, true);
                this.isEm5550ArmSetActive = false;
            }
        }
    }
    /// <summary>
    /// Runs after doAwake, so PlayerCamera is already resolved when gatherComponentsOnStart asks it
    /// for the color-correct controller.
    /// </summary>
    protected override void doStart()
    {
        base.doStart();

        this.gatherComponentsOnStart();

        // ダメージ値を計算するイベントを設定する。
        if (this.HitController != null) {
            // HitController now calls calcDamageValue to get a hit's raw value, which already
            // includes the guard cut.
            this.HitController.CalcDamageValueHandler += this.calcDamageValue;
        }
        if (this.EventActionController != null) {
            this.EventActionController.TaskEnded += this.onEventTaskEnded;
        }

        // Registered here and unregistered in doOnDestroy.
        GameManager.registerMonochromeStartEvent(this.onMonochromeStart);

        // 体力値が瀕死か。
        this.isDying = (this.health < this.DyingHealth);

        // Applies the echo timeline and color blend for the starting state. doUpdate only reacts
        // to changes, so without this a player who starts below DyingHealth would get no dying
        // effects.
        if (this.IsEnableDamageEffect == true) {
            if (this.isDying == true) {
                if (this.TimeLineContainer != null) this.TimeLineContainer.requestKick(TimeLineName.DamageEchoStart);
                if (this.ColorCorrectController != null) this.ColorCorrectController.setBlendRequest(ColorCorrectController.Type.Damage, "Damage");
            } else {
                if (this.TimeLineContainer != null) this.TimeLineContainer.requestKick(TimeLineName.DamageEchoFinish);
                if (this.ColorCorrectController != null) this.ColorCorrectController.clearBlendRequest(ColorCorrectController.Type.Damage);
            }
        }
    }
    /// <summary>
    /// Order matters. Timers and the leg-cut countdown advance first, then isDying is recomputed
    /// with the old value kept, then recovery, effects and the GUI use these values.
    /// </summary>
    protected override void doUpdate()
    {
        base.doUpdate();

        this.DamageSpEm5520NoReactionTimer.update();
        this.DamageSpEm5540EffectiveTimer.update();

        // 足切断中は時間で死亡する。
        if (this.isLegCut == true) {
            // The countdown advances only in prone actions. In any other action it pauses without
            // resetting; it resets only when the leg is no longer cut.
            switch (this.PlayerStatus.baseActionID) {
            case PlayerDefine.BaseActionID.ProneIdle:
            case PlayerDefine.BaseActionID.ProneMove:
            case PlayerDefine.BaseActionID.ProneTurn:
            case PlayerDefine.BaseActionID.ProneTurnEnd:
            case PlayerDefine.BaseActionID.ProneDamage:
                // Clamped so the timer stops exactly at LegCutDeadSec and isLegCutDead becomes
                // true at that point.
                LegCutTimer = via.math.min(LegCutTimer + via.Application.ElapsedSecond, LegCutDeadSec);
                break;
            }
        }
        else LegCutTimer = 0f;

        // False when the AI blackboard singleton is absent. While true, the dying recovery wait
        // keeps restarting.
        this.isInBattle = (SingletonBehavior<AIWorldBlackBoard>.Instance != null) ? SingletonBehavior<AIWorldBlackBoard>.Instance.isExistsEnemyOnBattleMode() : false;

        // The previous value gives the edge. The sound plays once on the frame health first drops
        // below DyingHealth, not on every dying frame.
        bool oldIsDying = this.isDying;
        this.isDying = (this.health < this.DyingHealth);
        if (this.isDying == true && oldIsDying == false) {
            this.callSE(3633661497);
        }

        if (this.isDead == false) {
            bool isRecovery = false;
            float recoveryHealth = this.health;
            // 一定時間経過すると回復する。
            if (this.isDying == true) {
                // 瀕死になった直後、戦闘中、足切断中は待ち時間をやり直す。
                if (false == oldIsDying || true == this.isInBattle || true == this.isLegCut) {
                    // Covers the first dying frame as well as battle and leg cut. Recovery
                    // therefore needs AutoRecoveryWaitSec of uninterrupted calm dying time.
                    this.AutoRecoveryWaitTimer = 0f;
                }

                else {
                    this.AutoRecoveryWaitTimer += via.Application.ElapsedSecond;
                }

                // Recovery is capped at DyingHealth. Health 298 at speed 10 over 0.5 s would reach
                // 303 but becomes 300, which ends the dying state.
                if (this.AutoRecoveryWaitSec <= this.AutoRecoveryWaitTimer) {
                    isRecovery = true;
                    recoveryHealth = via.math.min(this.health + (this.AutoRecoverySpeed * via.Application.ElapsedSecond), this.DyingHealth);
                }
            }
            // Idle passive recovery is independent of the dying state and adds on top of any dying
            // recovery without the DyingHealth cap. For example, 255 + 5 per second × 0.5 s =
            // 257.5.
            if (this.PlayerStatus.IsIdle == true) {
                var value = this.PlayerStatus.passiveIdleAutoRecoverySpeed;
                if (0f < value) {
                    isRecovery = true;
                    recoveryHealth += value * via.Application.ElapsedSecond;
                }
            }
            // 回復値が適応されている場合
            if (isRecovery) {
                this.setHealth(recoveryHealth, -1f);
            }
        }

        // isDying was computed before this frame's recovery. Recovery that crosses DyingHealth
        // therefore switches the effects off on the next update.
        if (this.IsEnableDamageEffect == true && this.isDying != oldIsDying) {
            if (this.isDying == true) {
                if (this.TimeLineContainer != null) this.TimeLineContainer.requestKick(TimeLineName.DamageEchoStart);
                if (this.ColorCorrectController != null) this.ColorCorrectController.setBlendRequest(ColorCorrectController.Type.Damage, "Damage");
            } else {
                if (this.TimeLineContainer != null) this.TimeLineContainer.requestKick(TimeLineName.DamageEchoFinish);
                if (this.ColorCorrectController != null) this.ColorCorrectController.clearBlendRequest(ColorCorrectController.Type.Damage);
            }
        }

        // ダメージの演出制御の更新。
        if (this.DamageGUI != null) {
            // isEnabled is recomputed each frame, so any change to the disable layers, the leg-cut
            // flag or the arm-cut timeline takes effect within a frame.
            this.DamageGUI.isEnabled = this.isDamageEffectEnabled();
            this.DamageGUI.update(this.health, this.isDying, this.isLegCut);
        }

        // ゲームオーバー情報の更新。
        if (this.PlayerSequenceManager != null) {
            // Both flags are forwarded to GameManager on every frame in which the sequence manager
            // reports them.
            if (this.PlayerSequenceManager.isGameOverStart) {
                SingletonBehavior<GameManager>.Instance.setGameOverFlag(true);
            }
            if (this.PlayerSequenceManager.isGameOverEnd) {
                SingletonBehavior<GameManager>.Instance.setGameOverPauseFlag(true);
            }
        }

        // 次の更新で他コンポーネントから再設定してもらえるように値を初期化。
        this.isGuardSuccess = false;
    }
    /// <summary>
    /// Destroys the externally parented GUI and the leg prop, unhooks the handlers registered in
    /// doStart, and clears component references last.
    /// </summary>
    protected override void doOnDestroy()
    {
        base.doOnDestroy();

        if (this.DamageGUI != null) {
            this.DamageGUI.finalize();
        }

        if (this.HitController != null) {
            this.HitController.CalcDamageValueHandler -= this.calcDamageValue;
        }
        if (this.EventActionController != null) {
            this.EventActionController.TaskEnded -= this.onEventTaskEnded;
        }

        GameManager.unregisterMonochromeStartEvent(this.onMonochromeStart);

        if (this.LegCut != null) GameObject.destroy(this.LegCut);

        this.releaseComponents();
    }

    /// <summary>
    /// Through the ref parameter, a null save object is replaced with a new one. Only the
    /// leg-cut-once flag is stored, with IsValid marking the data as written.
    /// </summary>
    public void save(ref PlayerDamageControllerSaveData data)
    {
        if (data == null) data = new PlayerDamageControllerSaveData();
        data.IsValid = true;
        data.IsLegCutOnce = this.isLegCutOnce;
    }
    /// <summary>
    /// Null or invalid data is ignored. When the leg was cut before, the cured leg mesh is
    /// restored.
    /// </summary>
    public void load(PlayerDamageControllerSaveData data)
    {
        if (data == null || data.IsValid == false) return;
        this.isLegCutOnce = data.IsLegCutOnce;
        if (this.isLegCutOnce == true && this.PlayerMeshController != null) {
            this.PlayerMeshController.changeLegPartsState(PlayerMeshController.LegPartsState.LegCure);
        }
    }

    /// <summary>
    /// Steps: guard check, base damage, rank points from the unscaled value, then the rank and
    /// passive multipliers, bonus time, and the no-guard chain. For example, base 100 × rank rate
    /// 1.5 × passive rate 0.8 = 120.
    /// </summary>
    protected override float calcDamage(DamageInfo info)
    {
        // ガード成功か。
        this.isGuardSuccess = checkGuardSuccess(info);
        // The guard result and the sound property are set before base.calcDamage runs.
        this.WwiseDamage = (this.isGuardSuccess == true) ? WwiseDamageType.Guard : WwiseDamageType.Damage;
        float damage = base.calcDamage(info);

        // プレイヤーのランクポイント加算
        if (SingletonBehavior<GameManager>.Instance != null)
        {
            // Rank points use the damage from base.calcDamage, before the rank and passive
            // multipliers below.
            SingletonBehavior<GameManager>.Instance.addRankPointPlDamage(damage * SingletonBehavior<BattleRankManager>.Instance.rankParameter.AddRankPointForAttack);
        }

        // ダメージ倍率
        damage *= SingletonBehavior<BattleRankManager>.Instance.rankParameter.DamageRate;

        damage *= this.PlayerStatus.passiveDamageRate;
        if (BirthdayGameMaster.TimerService != null) {
            // Bonus time is taken from the damage after both multipliers.
            BirthdayGameMaster.TimerService.addBonusTime(damage * this.PlayerStatus.passiveDamageTimeBonusRate);
        }

        // 連続してガードを行わない（ガードしていないことをカウント）
        if (this.PlayerStatus.isGuard == true) {
            this.noGuardDamageChain = 0;
        } else {
            ++this.noGuardDamageChain;
        }

        return damage;
    }
    /// <summary>
    /// The leg-cut rule is checked first. Otherwise, outside the dying state, only QuickDeath
    /// attacks reach the base rule.
    /// </summary>
    public override bool isEnableDieByDamageInfo(DamageInfo info)
    {
        // 足切断中は死ぬのを待つだけなので即死させない。
        if (this.isLegCut == true) return false;

        // 瀕死でない場合、即死ではないダメージによって死亡しない。
        if (this.isDying == false) {
            // For example, a non-dying player hit by an attack without QuickDeath, or with no
            // AttackUserData, gets false here even if the damage exceeds health.
            if (info.AttackUserData == null || info.AttackUserData.isAttribute(AttackUserData.Attribute.QuickDeath) == false) return false;
        }

        return base.isEnableDieByDamageInfo(info);
    }
    /// <summary>
    /// After the base step it plays hit effects and raises DamageEvent. Unless a grapple is active,
    /// it then picks the damage motion and starts the bite material change for the listed enemies.
    /// </summary>
    protected override void doDamage(DamageRecord record)
    {
        base.doDamage(record);

        DamageInfo info = record.DamageInfo;

        this.playDamageHitEffect(info);

        this.DamageEvent(info);

        // No damage motion starts while grappling or while grapple aim is enabled.
        if (this.PlayerStatus.IsGrapple == false && this.PlayerStatus.isGrappleAimEnable == false) {
            bool isEventEnd = false;
            if (this.EventActionController.isActive == true) {
                // A running event action ends when it accepts the damage or the status allows a
                // damage reaction. If its motion is set externally, the damage motion is
                // registered to play when movement returns.
                if (this.EventActionController.notifyDamage() == true || this.PlayerStatus.isEnableDamageReaction == true) {
                    if (this.PlayerStatus.isSetMotionExternalTask == true) {
                        this.PlayerMovement.setReturnStateDamage(() =>
                        {
                            this.playDamageMotion(info);
                        });
                    }
                    this.EventActionController.endForceActiveTask();
                    isEventEnd = true;
                }
            }
            // Skipped only when a grapple is reserved and an event was ended. For example,
            // reserved with no event ended still plays, and so does an ended event with nothing
            // reserved.
            if (this.isReservedToGrapple == false || isEventEnd == false) {
                this.playDamageMotion(info);
            }
        }

        // 特定の敵からのダメージで虫刺されのマテリアル変化を開始する。
        if (this.MaterialRateControllers != null) {
            // The attacking object's label must be in the enemy group and its name must contain
            // one of the three enemy IDs. Every MaterialRateController found in doAwake is then
            // started.
            var label = info.AttackGameObject.getComponent<ObjectLabel>();
            if (label != null) {
                var id = label.objectID;
                if (id.group == Group.Enemy) {
                    if (id.objectName.Contains(EnemyID.Em5520.ToString()) || id.objectName.Contains(EnemyID.Em5540.ToString()) || id.objectName.Contains(EnemyID.Em5570.ToString())) {
                        foreach (var it in this.MaterialRateControllers) {
                            it.requestStart(VariableNameInsectBite);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Variable name started on each MaterialRateController for the bite material change.
    /// </summary>
    private const string VariableNameInsectBite = "InsectBites_Rate";
    /// <summary>
    /// After the base step it records telemetry, plays hit effects and raises DieEvent. It then
    /// ends the event action and picks a death motion unless a grapple is active or reserved.
    /// </summary>
    protected override void doDie(DamageRecord record)
    {
        base.doDie(record);

        DamageInfo info = record.DamageInfo;

        if (SingletonBehavior<Telemetry>.Instance != null) {
            // Telemetry is recorded only when the attack owner resolves to an enemy ID.
            EnemyID? id = ObjectManager.getEnemyID(info.attackOwner);
            if (id != null) {
                SingletonBehavior<Telemetry>.Instance.addPlayerDead(this.GameObject.Transform.Position, (EnemyID)id);
            }
        }

        this.playDamageHitEffect(info);

        this.DieEvent(info);

        if (this.PlayerStatus.IsGrapple == false && this.isReservedToGrapple == false) {
            if (this.EventActionController.isActive == true && this.PlayerStatus.isEnableDamageReaction == true) {
                this.EventActionController.endForceActiveTask();
            }
            // Skipped while a death action is already running, so the death motion is not
            // requested twice.
            if (this.PlayerStatus.IsDeadAction == false) {
                this.playDeadMotion(info);
            }
        }
    }

    /// <summary>
    /// Clears every damage-effect disable layer and the leg-cut state and timer. It does not change
    /// the leg mesh, the leg prop, isLegCutOnce or health.
    /// </summary>
    public void restert()
    {
        this.IsDamageEffectDisabled = 0;
        this.isLegCut = false;
        this.LegCutTimer = 0f;
    }

    /// <summary>
    /// Each layer is a bit. Disabling layers 1 and 4 gives 5; enabling layer 1 again leaves 4, so
    /// effects stay off until every bit is cleared.
    /// </summary>
    public void disableDamageEffect(bool disable, PlayerDefine.DamageEffectDisableLayer layer)
    {
        if (disable == true) {
            this.IsDamageEffectDisabled |= (UInt32)layer;
        } else {
            this.IsDamageEffectDisabled &= ~(UInt32)layer;
        }
    }

    /// <summary>
    /// Looked up by setStimulantLevel to get the maximum health for the current level.
    /// </summary>
    [DataMemberAttribute]
    [DescriptionAttribute("興奮剤使用レベルに対するプレイヤー最大体力値")]
    private PlayerMaxHealthTable PlayerMaxHealthTable;

    private int StimulantLevel;
    /// <summary>
    /// Seconds of qualifying dying time, compared with AutoRecoveryWaitSec in doUpdate.
    /// </summary>
    private float AutoRecoveryWaitTimer;
    private TimeLineContainer TimeLineContainer;

    [DataMemberAttribute]
    [DescriptionAttribute("ダメージGUIプレハブ")]
    private Prefab DamageGUIPrefab;

    /// <summary>
    /// Master switch for hit timelines, echo effects and the damage GUI; checked before the disable
    /// layers.
    /// </summary>
    [DataMemberAttribute]
    [DescriptionAttribute("ダメージ効果を有効にするか")]
    private bool IsEnableDamageEffect;

    public int stimulantLevel
    {
        get { return this.StimulantLevel; }
    }

    /// <summary>
    /// Bit set of PlayerDefine.DamageEffectDisableLayer values; any non-zero value disables the
    /// damage GUI.
    /// </summary>
    private UInt32 IsDamageEffectDisabled;

    /// <summary>
    /// Written by calcDamage and read by Wwise through the property attribute; hidden from the
    /// inspector.
    /// </summary>
    [DataMemberAttribute]
    [WwisePropertyAttribute]
    [BrowsableAttribute(false)]
    private WwiseDamageType WwiseDamage;

    [DataMemberAttribute]
    [DescriptionAttribute("付着用Em5550プレハブ")]
    private Prefab Em5550ArmSetPrefab;

    /// <summary>
    /// Instance created from Em5550ArmSetPrefab in doAwake, or null when the prefab is invalid.
    /// </summary>
    private GameObject Em5550ArmSet;

    // プレイヤーの設定

    public void setStimulantLevel(int level)
    {
        // Stores the level, then passes the current health back to setHealth with the new maximum:
        // the table entry, or 1000 when there is no table.
        this.StimulantLevel = level;

        // 体力値のゲージ演出を変更する為に引き渡しておく
        if (this.PlayerMaxHealthTable != null) {
            this.setHealth(this.health, this.PlayerMaxHealthTable.getMaxHealth(this.StimulantLevel));
        }
        else {
            this.setHealth(this.health, 1000f);
        }
    }
    /// <summary>
    /// Moves to the next level through setStimulantLevel, so the maximum health updates the same
    /// way.
    /// </summary>
    public void increaseStimulantLevel()
    {
        this.setStimulantLevel(this.StimulantLevel + 1);
    }

    /// <summary>
    /// True for one second after the last unguarded Em5540 follow attack, measured by the effective
    /// timer.
    /// </summary>
    public bool isDamageSpEm5540Effective
    {
        get { return this.DamageSpEm5540EffectiveTimer.isOver == false; }
    }

    [DataMemberAttribute]
    [DescriptionAttribute("切断された足のプレハブ")]
    private via.Prefab LegCutPrefab;

    /// <summary>
    /// LegCut is the detachable leg prop, LegCutTimer the countdown seconds, and LegCutMotionFsm
    /// the prop's motion state machine that cut and cure requests drive.
    /// </summary>
    private via.GameObject LegCut;
    private float LegCutTimer;
    private via.motion.MotionFsm LegCutMotionFsm;

    /// <summary>
    /// Setting it switches updating and drawing together. Getting it reads only UpdateSelf and
    /// returns false when the arm set was not created.
    /// </summary>
    public bool isEm5550ArmSetActive
    {
        get
        {
            return (this.Em5550ArmSet != null) ? this.Em5550ArmSet.UpdateSelf : false;
        }
        set
        {
            if (this.Em5550ArmSet != null) {
                this.Em5550ArmSet.UpdateSelf = value;
                this.Em5550ArmSet.DrawSelf = value;
            }
        }
    }

    /// <summary>
    /// Written each doUpdate from the AI blackboard; read by the dying recovery wait.
    /// </summary>
    public bool isInBattle
    {
        get;
        private set;
    }

    /// <summary>
    /// For example, base 0.5 with a passive change of +0.7 sums to 1.2 and is clamped to 1, so a
    /// guarded hit does no damage.
    /// </summary>
    private float guardDamageCutRate
    {
        get
        {
            var value = this.GuardDamageCutRate + this.PlayerStatus.passiveGuardDamageCutRateChangeValue;
            return via.math.clamp(value, 0f, 1f);
        }
    }

    /// <summary>
    /// Counts consecutive hits taken without guarding. A guarded hit or clearNoGuardDamageChain
    /// resets it to 0.
    /// </summary>
    public int noGuardDamageChain
    {
        get; private set;
    }

    /// <summary>
    /// Marks the leg cut, swaps the mesh, releases and shows the leg prop, drops health to 1, and
    /// switches the leg-cut timelines. It returns the prop, which is null when leg cutting was not
    /// set up.
    /// </summary>
    public via.GameObject requestCutLeg()
    {
        this.isLegCut = true;
        if (this.PlayerMeshController != null) {
            this.PlayerMeshController.changeLegPartsState(PlayerMeshController.LegPartsState.LegCut);
        }
        if (this.LegCut != null) {
            // Clearing the parent leaves the prop in the world instead of moving with the player.
            this.LegCut.Transform.Parent = null;
            Util.setActive(this.LegCut, true);
            if (this.LegCutMotionFsm != null) this.LegCutMotionFsm.setCurrentStateFullName("Empty", 0, 0f, 0f, via.motion.InterpolationMode.FrozenFade, via.motion.InterpolationCurve.Smooth, false);
        }
        // Health 1 is below DyingHealth, so the next doUpdate marks the player dying, while the
        // leg-cut flag keeps the auto-recovery wait at zero.
        this.setHealth(1f, -1f);
        this.callSE(435919428);
        if (this.TimeLineContainer != null) {
            this.TimeLineContainer.requestPause(TimeLineName.DamageLegCutFinish);
            this.TimeLineContainer.requestKick(TimeLineName.DamageLegCutStart);
        }
        // 足切断回数。
        if (SingletonBehavior<Telemetry>.Instance != null) {
            SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfCutPlayerLegs);
        }
        return this.LegCut;
    }
    /// <summary>
    /// Reattaches the prop and plays the long or short cure state from startFrame. The leg-cut flag
    /// and health are unchanged until requestCureLeg.
    /// </summary>
    public void requestCureLegStart(bool isLong, float startFrame)
    {
        if (this.LegCut != null) {
            Util.connectParent(this.GameObject, this.LegCut, true);
            Util.setActive(this.LegCut, true);
            if (this.LegCutMotionFsm != null) this.LegCutMotionFsm.setCurrentStateFullName(isLong == true ? "CureLegLong" : "CureLegShort", 0, startFrame, 0f, via.motion.InterpolationMode.FrozenFade, via.motion.InterpolationCurve.Smooth, false);
        }
    }
    /// <summary>
    /// Ends the leg-cut state and sets health to an absolute value from the item. The countdown is
    /// reset by the next doUpdate because isLegCut is now false.
    /// </summary>
    public void requestCureLeg(ItemID itemID = ItemID.RemedyM)
    {
        this.isLegCut = false;
        this.isLegCutOnce = true;
        if (this.PlayerMeshController != null) {
            this.PlayerMeshController.changeLegPartsState(PlayerMeshController.LegPartsState.LegCure);
        }
        if (this.LegCut != null) {
            Util.connectParent(this.GameObject, this.LegCut, false);
            Util.setActive(this.LegCut, false);
        }

        // Health is set, not added. With the defaults, RemedyL gives 500 and any other item 300,
        // and 300 is not below DyingHealth 300, so the player is not dying.
        switch (itemID) {
            case ItemID.RemedyL:
                this.setHealth(this.LegCureHealthL, -1f);
                break;
            default:
                this.setHealth(this.LegCureHealth, -1f);
                break;
        }
        this.callSE(3126529057);
        if (this.TimeLineContainer != null) {
            this.TimeLineContainer.requestPause(TimeLineName.DamageLegCutStart);
            this.TimeLineContainer.requestKick(TimeLineName.DamageLegCutFinish);
        }
    }

    /// <summary>
    /// Forwarded to the GUI, which then fades its saturation toward grey or back.
    /// </summary>
    public void setDamageGUIMonochrome(bool isMonochrome)
    {
        this.DamageGUI.isMonochrome = isMonochrome;
    }

    /// <summary>
    /// Lets other code reset the count of hits taken without guarding.
    /// </summary>
    public void clearNoGuardDamageChain()
    {
        this.noGuardDamageChain = 0;
    }

    /// <summary>
    /// Registered on HitController in doStart. It returns the attack's raw damage with the guard
    /// cut applied; an 80 damage hit with a 0.5 cut gives 40.
    /// </summary>
    private float calcDamageValue(HitInfo info)
    {
        float damage = info.AttackUserData.Damage;

        if (this.checkGuardSuccess(info) == true) {
            damage *= (1f - this.guardDamageCutRate);
        }

        return damage;
    }
    /// <summary>
    /// Fallback when an event chain ends with no next task while the player is dead and the
    /// game-over flag is not set. With an empty DamageInfo the direction is Unknown, so the pose
    /// checks choose the motion and otherwise Dead_B plays.
    /// </summary>
    private void onEventTaskEnded(EventActionTask currentTask, EventActionTask nextTask)
    {
        if (nextTask == null && this.isDead == true && SingletonBehavior<GameManager>.Instance.isGameOver() == false) {
            via.debug.warningLine(this.GameObject.ToString() + ":" + currentTask.name + "=>組み技(orイベント)中に死亡したけどゲームオーバーが呼ばれなかったので死にます。");
            DamageInfo damageInfo = new DamageInfo();
            this.playDeadMotion(damageInfo);
        }
    }
    /// <summary>
    /// While the leg is cut, plays the same sound and timeline switch as a cure, but leaves the
    /// leg-cut state unchanged.
    /// </summary>
    private void onMonochromeStart()
    {
        if (this.isLegCut == true) {
            this.callSE(3126529057);
            if (this.TimeLineContainer != null) {
                this.TimeLineContainer.requestPause(TimeLineName.DamageLegCutStart);
                this.TimeLineContainer.requestKick(TimeLineName.DamageLegCutFinish);
            }
        }
    }

    /// <summary>
    /// Runs in doAwake after the child prefabs exist. Each lookup may return null, and later code
    /// checks for null on all of them except PlayerStatus.
    /// </summary>
    private void gatherComponents()
    {
        this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.GameObject);
        this.PlayerCamera = this.GameObject.getComponent<PlayerCamera>();
        this.PlayerSequenceManager = this.GameObject.getComponent<PlayerSequenceManager>();
        this.PlayerMotionController = this.GameObject.getComponent<PlayerMotionController>();
        this.PlayerMeshController = this.GameObject.getComponent<PlayerMeshController>();
        this.WwiseContainer = this.GameObject.getComponent<WwiseContainerApp>();
        this.EquipManager = this.GameObject.getComponent<EquipManager>();
        this.MovementController = this.GameObject.getComponent<MovementController>();
        this.HitController = this.GameObject.getComponent<HitController>();
        this.MaterialRateControllers = Util.getComponentsInChildren<MaterialRateController>(this.GameObject);
        this.PlayerMovement = this.GameObject.getComponent<PlayerMovement>();
    }
    /// <summary>
    /// Deferred to doStart. The color-correct controller comes from PlayerCamera, which
    /// gatherComponents resolved in doAwake.
    /// </summary>
    private void gatherComponentsOnStart()
    {
        this.EventActionController = this.GameObject.getComponent<EventActionController>();
        this.ColorCorrectController = (this.PlayerCamera != null) ? this.PlayerCamera.getColorCorrectController() : null;
    }

    /// <summary>
    /// Called last in doOnDestroy, after the handlers on HitController and EventActionController
    /// have been removed.
    /// </summary>
    private void releaseComponents()
    {
        this.PlayerStatus = null;
        this.PlayerCamera = null;
        this.PlayerSequenceManager = null;
        this.PlayerMotionController = null;
        this.PlayerMeshController = null;
        this.WwiseContainer = null;
        this.EquipManager = null;
        this.MovementController = null;
        this.HitController = null;
        this.PlayerMovement = null;
        this.EventActionController = null;
        this.ColorCorrectController = null;
    }

    /// <summary>
    /// Only for positive damage with effects enabled and a container present. A successful guard
    /// skips bleeding, and grappling skips the blur.
    /// </summary>
    private void playDamageHitEffect(DamageInfo info)
    {
        if (this.IsEnableDamageEffect == true && 0f < info.Damage && this.TimeLineContainer != null) {
            if (this.isGuardSuccess == false) {
                this.TimeLineContainer.requestKick(TimeLineName.DamageBleeding);
            }
            if (this.PlayerStatus.IsGrapple == false) {
                this.TimeLineContainer.requestKick(TimeLineName.DamageBleedingBlur);
            }
        }
    }

    /// <summary>
    /// Sector of the attacker relative to the camera, as chosen by getDamageDirection. FL and FR
    /// split the front range by hit direction, LF/LB and RF/RB split the sides into front and back
    /// halves, B is the rest, and Unknown means there was no attacker.
    /// </summary>
    private enum DamageDirection
    {
        Unknown = 0,
        FL = 1,
        FR = 2,
        LF = 3,
        LB = 4,
        RF = 5,
        RB = 6,
        B = 7,
    }
    /// <summary>
    /// Uses the camera position and yaw, or the player's own transform when there is no camera. It
    /// then tests the front range, the left range and the right range in that order, with B as the
    /// last choice. A null attack owner gives Unknown.
    /// </summary>
    private DamageDirection getDamageDirection(DamageInfo info)
    {
        DamageDirection direction = DamageDirection.Unknown;
        GameObject attackOwner = info.attackOwner;
        if (attackOwner != null) {
            vec3 cameraPosition = vec3.Zero;
            float cameraAngle = 0f;
            if (this.PlayerCamera != null) {
                cameraPosition = this.PlayerCamera.CameraPosition;
                cameraAngle = MathEx.xzAngleDeg(MathEx.multiplyNormal(this.PlayerCamera.CameraRotation, vec3.AxisZ));
            } else {
                cameraPosition = this.GameObject.Transform.Position;
                cameraAngle = MathEx.xzAngleDeg(this.GameObject.Transform.AxisZ);
            }
            // When the owner is the player itself, the attacking object's position is used
            // instead, so the sector is measured from that object.
            vec3 attackOwnerPosition = (attackOwner != this.GameObject) ? attackOwner.Transform.Position : info.AttackGameObject.Transform.Position;
            if (MathEx.isFrontDeg(cameraPosition, attackOwnerPosition, cameraAngle, 90f)) {
                // Negating the hit direction points back toward where the hit came from. The sign
                // of its angle difference from the camera yaw picks FL or FR.
                float directionAngle = MathEx.xzAngleDeg(-info.Direction);
                if (0f <= MathEx.diffAngleDeg(cameraAngle, directionAngle)) {
                    direction = DamageDirection.FL;
                } else {
                    direction = DamageDirection.FR;
                }
            } else if (MathEx.isLeftDeg(cameraPosition, attackOwnerPosition, cameraAngle, 90f)) {
                if (MathEx.isFrontDeg(cameraPosition, attackOwnerPosition, cameraAngle, 180f)) {
                    direction = DamageDirection.LF;
                } else {
                    direction = DamageDirection.LB;
                }
            } else if (MathEx.isRightDeg(cameraPosition, attackOwnerPosition, cameraAngle, 90f)) {
                if (MathEx.isFrontDeg(cameraPosition, attackOwnerPosition, cameraAngle, 180f)) {
                    direction = DamageDirection.RF;
                } else {
                    direction = DamageDirection.RB;
                }
            } else {
                direction = DamageDirection.B;
            }
        }
        return direction;
    }

    /// <summary>
    /// Reaction is blocked while the timer is still counting or while the player is not ready.
    /// </summary>
    private bool isNoReactionDamageSpEm5520()
    {
        return this.DamageSpEm5520NoReactionTimer.isOver == false || this.PlayerStatus.isReady == false;
    }

    /// <summary>
    /// A cut leg overrides all other rules. Otherwise the enemy special attribute is checked first,
    /// then the Blow, Fire and Acid attributes in that order, then the damage scale.
    /// </summary>
    private void playDamageMotion(DamageInfo info)
    {
        DamageDirection direction = this.getDamageDirection(info);

        if (this.isLegCut == true) {
            // With a cut leg, S hits only flinch. Any larger hit adds the penalty to the countdown
            // and plays the prone damage motion.
            if (info.DamageScale == DamageInfo.Scale.S) {
                this.playDamageSMotion(direction);
            }
            else {
                // 足切断中はダメージを受けると死期が近づく
                LegCutTimer = via.math.min(LegCutTimer + LegCutDamagePenaltySec, LegCutDeadSec);
                this.playProneDamageMotion();
            }
        }
        else {
            EnemySpecialAttribute specialAttribute = EmSpecialDefine.getUseSpecialAttribute(info);
            switch (specialAttribute)
            {
                case EnemySpecialAttribute.Em5520FollowAttack:
                    if (this.isGuardSuccess == true) {
                        this.playGuardDamageMotion();
                    } else {
                        this.playDamageSpEm5520Motion();
                        // The directional flinch is added only when the hit actually does damage.
                        if (0f < info.Damage) this.playDamageSMotion(direction);
                    }
                    break;
                case EnemySpecialAttribute.Em5540FollowAttack:
                    if (this.isGuardSuccess == true) {
                        this.playGuardDamageMotion();
                    } else {
                        this.playDamageSpEm5540Motion();
                        if (0f < info.Damage) this.playDamageSMotion(direction);
                    }
                    break;
                case EnemySpecialAttribute.Em8100StaggerAttack:
                    this.playStaggerDamageMotion();
                    break;
                case EnemySpecialAttribute.Em8500BlowAttack:
                    // Always plays the front blow, whatever sector the attacker is in.
                    this.playBlowDamageMotion(DamageDirection.FL);
                    break;
                case EnemySpecialAttribute.Em8510StaggerAttack:
                    this.playDamageSMotion(direction);
                    break;
                case EnemySpecialAttribute.Em8950DeadAttack:
                    this.playDamageLMotion(direction);
                    break;
                case EnemySpecialAttribute.MosquitoesAttack:
                    this.playMosquitoesDamageMotion();
                    break;

                default:
                    if (info.AttackUserData != null) {
                        if (info.AttackUserData.isAttribute(AttackUserData.Attribute.Blow) == true) {
                            if (this.isGuardSuccess == true) {
                                this.playGuardDamageMotion();
                            } else {
                                this.playBlowDamageMotion(direction);
                            }
                            break;
                        }
                        if (info.AttackUserData.isAttribute(AttackUserData.Attribute.AttrFire) == true) {
                            this.playFireDamageMotion();
                            break;
                        }
                        if (info.AttackUserData.isAttribute(AttackUserData.Attribute.AttrAcid) == true) {
                            this.playAcidDamageMotion();
                            break;
                        }
                    }
                    switch (info.DamageScale) {
                        // Scales other than S, M and L request no motion.
                        default: break;
                        case DamageInfo.Scale.S:
                            this.playDamageSMotion(direction);
                            break;
                        case DamageInfo.Scale.M:
                            // A low ceiling while crouched downgrades M and L hits to the S
                            // flinch. This is checked before guard, supine and prone.
                            if (this.MovementController != null && this.MovementController.IsCrouchCeiling == true) {
                                this.playDamageSMotion(direction);
                            } else if (this.isGuardSuccess == true) {
                                this.playGuardDamageMotion();
                            } else if (this.PlayerStatus.isSupine == true) {
                                this.playSupineDamageMotion(direction);
                            } else if (this.PlayerStatus.isProne == true) {
                                this.playProneDamageMotion();
                            } else {
                                this.playDamageMMotion(direction);
                            }
                            break;
                        case DamageInfo.Scale.L:
                            if (this.MovementController != null && this.MovementController.IsCrouchCeiling == true) {
                                this.playDamageSMotion(direction);
                            } else if (this.isGuardSuccess == true) {
                                this.playGuardDamageMotion();
                            } else if (this.PlayerStatus.isSupine == true) {
                                this.playSupineDamageMotion(direction);
                            } else if (this.PlayerStatus.isProne == true) {
                                this.playProneDamageMotion();
                            } else {
                                this.playDamageLMotion(direction);
                            }
                            break;
                    }
                    break;
            }
        }
    }
    private void playGuardDamageMotion()
    {
        this.requestMotionTemp("GuardDamage", 0, 0, 20f);
    }
    private void playDamageSpEm5520Motion()
    {
        // Returns without resetting the timer when suppressed, so the 3 s window counts from the
        // last reaction that actually played.
        if (this.isNoReactionDamageSpEm5520() == true) return;
        this.requestMotionTemp("DamageSpEm5520", 1, 0, 20f);
        this.DamageSpEm5520NoReactionTimer.reset();
    }
    /// <summary>
    /// Requests no motion; it only restarts the window read by isDamageSpEm5540Effective.
    /// </summary>
    private void playDamageSpEm5540Motion()
    {
        this.DamageSpEm5540EffectiveTimer.reset();
    }
    private void playStaggerDamageMotion()
    {
        this.requestMotionTemp("StaggerDamage", 0, 0, 20f);
    }
    private void playFireDamageMotion()
    {
        this.requestMotionTemp("FireDamage", 0, 0, 20f);
    }
    private void playAcidDamageMotion()
    {
        this.requestMotionTemp("AcidDamage", 0, 0, 20f);
    }
    private void playMosquitoesDamageMotion()
    {
        this.requestMotionTemp("MosquitoesDamage", 1, 0, 20f);
    }
    private void playProneDamageMotion()
    {
        this.requestMotionTemp("ProneDamage", 0, 0, 20f);
    }
    /// <summary>
    /// The front sectors and Unknown map to the F motion, each side pair to its side, and B to the
    /// back motion.
    /// </summary>
    private void playSupineDamageMotion(DamageDirection direction)
    {
        switch (direction) {
            case DamageDirection.FL:
            case DamageDirection.FR:
                this.requestMotionTemp("SupineDamage_F", 0, 0, 20f);
                break;
            case DamageDirection.LF:
            case DamageDirection.LB:
                this.requestMotionTemp("SupineDamage_L", 0, 0, 20f);
                break;
            case DamageDirection.RF:
            case DamageDirection.RB:
                this.requestMotionTemp("SupineDamage_R", 0, 0, 20f);
                break;
            case DamageDirection.B:
                this.requestMotionTemp("SupineDamage_B", 0, 0, 20f);
                break;
            default:
                this.requestMotionTemp("SupineDamage_F", 0, 0, 20f);
                break;
        }
    }
    private void playBlowDamageMotion(DamageDirection direction)
    {
        switch (direction) {
            case DamageDirection.FL:
            case DamageDirection.FR:
                this.requestMotionTemp("BlowDamage_F", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            case DamageDirection.LF:
            case DamageDirection.LB:
                this.requestMotionTemp("BlowDamage_L", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            case DamageDirection.RF:
            case DamageDirection.RB:
                this.requestMotionTemp("BlowDamage_R", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            case DamageDirection.B:
                this.requestMotionTemp("BlowDamage_B", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            default:
                this.requestMotionTemp("BlowDamage_F", 0, 0, this.BlowDamageInterpolationFrame);
                break;
        }
    }
    /// <summary>
    /// S flinches play on motion layer 6. The default case covers FL and Unknown, which both use
    /// the LF motion.
    /// </summary>
    private void playDamageSMotion(DamageDirection direction)
    {
        switch (direction) {
            default:
                this.requestMotionTemp("DamageS_LF", 6, 0, this.DamageSInterpolationFrame);
                break;
            case DamageDirection.FR:
                this.requestMotionTemp("DamageS_RF", 6, 0, this.DamageSInterpolationFrame);
                break;
            case DamageDirection.LF:
            case DamageDirection.LB:
                this.requestMotionTemp("DamageS_L", 6, 0, this.DamageSInterpolationFrame);
                break;
            case DamageDirection.RF:
            case DamageDirection.RB:
                this.requestMotionTemp("DamageS_R", 6, 0, this.DamageSInterpolationFrame);
                break;
            case DamageDirection.B:
                this.requestMotionTemp("DamageS_B", 6, 0, this.DamageSInterpolationFrame);
                break;
        }
    }
    /// <summary>
    /// Same sector mapping as the S flinch, on layer 0 with the M interpolation frames.
    /// </summary>
    private void playDamageMMotion(DamageDirection direction)
    {
        switch (direction) {
            default:
                this.requestMotionTemp("DamageM_LF", 0, 0, this.DamageMInterpolationFrame);
                break;
            case DamageDirection.FR:
                this.requestMotionTemp("DamageM_RF", 0, 0, this.DamageMInterpolationFrame);
                break;
            case DamageDirection.LF:
            case DamageDirection.LB:
                this.requestMotionTemp("DamageM_L", 0, 0, this.DamageMInterpolationFrame);
                break;
            case DamageDirection.RF:
            case DamageDirection.RB:
                this.requestMotionTemp("DamageM_R", 0, 0, this.DamageMInterpolationFrame);
                break;
            case DamageDirection.B:
                this.requestMotionTemp("DamageM_B", 0, 0, this.DamageMInterpolationFrame);
                break;
        }
    }
    /// <summary>
    /// Same sector mapping as the S flinch, on layer 0 with the L interpolation frames.
    /// </summary>
    private void playDamageLMotion(DamageDirection direction)
    {
        switch (direction) {
            default:
                this.requestMotionTemp("DamageL_LF", 0, 0, this.DamageLInterpolationFrame);
                break;
            case DamageDirection.FR:
                this.requestMotionTemp("DamageL_RF", 0, 0, this.DamageLInterpolationFrame);
                break;
            case DamageDirection.LF:
            case DamageDirection.LB:
                this.requestMotionTemp("DamageL_L", 0, 0, this.DamageLInterpolationFrame);
                break;
            case DamageDirection.RF:
            case DamageDirection.RB:
                this.requestMotionTemp("DamageL_R", 0, 0, this.DamageLInterpolationFrame);
                break;
            case DamageDirection.B:
                this.requestMotionTemp("DamageL_B", 0, 0, this.DamageLInterpolationFrame);
                break;
        }
    }

    /// <summary>
    /// An unguarded Blow attack takes priority, then the supine, prone and crouch poses, then a
    /// front or back death chosen from the sector.
    /// </summary>
    private void playDeadMotion(DamageInfo info)
    {
        DamageDirection direction = this.getDamageDirection(info);
        if (info.AttackUserData != null && info.AttackUserData.isAttribute(AttackUserData.Attribute.Blow) == true && this.isGuardSuccess == false) {
            this.playBlowDeadMotion(direction);
        } else if (this.PlayerStatus.isSupine == true) {
            this.requestMotionTemp("SupineDead", 0, 0, 20f);
        } else if (this.PlayerStatus.isProne == true) {
            this.requestMotionTemp("ProneDead", 0, 0, 20f);
        } else if (this.PlayerStatus.isCrouch == true) {
            this.requestMotionTemp("CrouchDead", 0, 0, 20f);
        } else {
            // FL, FR, LF and RF fall forward. LB, RB, B and Unknown fall to Dead_B.
            switch (direction) {
                case DamageDirection.FL:
                case DamageDirection.FR:
                case DamageDirection.LF:
                case DamageDirection.RF:
                    this.requestMotionTemp("Dead_F", 0, 0, 20f);
                    break;
                case DamageDirection.B:
                default:
                    this.requestMotionTemp("Dead_B", 0, 0, 20f);
                    break;
            }
        }
    }
    /// <summary>
    /// Same sector mapping as playBlowDamageMotion, with Unknown using the front start motion.
    /// </summary>
    private void playBlowDeadMotion(DamageDirection direction)
    {
        switch (direction) {
            case DamageDirection.FL:
            case DamageDirection.FR:
                this.requestMotionTemp("BlowDeadStart_F", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            case DamageDirection.LF:
            case DamageDirection.LB:
                this.requestMotionTemp("BlowDeadStart_L", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            case DamageDirection.RF:
            case DamageDirection.RB:
                this.requestMotionTemp("BlowDeadStart_R", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            case DamageDirection.B:
                this.requestMotionTemp("BlowDeadStart_B", 0, 0, this.BlowDamageInterpolationFrame);
                break;
            default:
                this.requestMotionTemp("BlowDeadStart_F", 0, 0, this.BlowDamageInterpolationFrame);
                break;
        }
    }

    /// <summary>
    /// A HitInfo has no owner field, so the owner is resolved from the attacking object through
    /// HitController.
    /// </summary>
    private bool checkGuardSuccess(HitInfo info)
    {
        GameObject attackOwner = HitController.getAttackOwner(info.AttackGameObject);
        return this.checkGuardSuccess(attackOwner, info.AttackUserData);
    }
    private bool checkGuardSuccess(DamageInfo info)
    {
        return this.checkGuardSuccess(info.attackOwner, info.AttackUserData);
    }
    /// <summary>
    /// Fails if the player is not guarding, there is no owner, there is no camera, or the attack
    /// defeats guards. Otherwise it passes only when the owner lies in the camera's front range of
    /// GuardSuccessAngle.
    /// </summary>
    private bool checkGuardSuccess(GameObject attackOwner, AttackUserData attackUserData)
    {
        if (this.PlayerStatus.isGuard == false) {
            return false;
        }

        if (attackOwner == null) {
            return false;
        }

        if (this.PlayerCamera == null) {
            return false;
        }

        if (attackUserData.isAttribute(AttackUserData.Attribute.DefeatGuard) == true) {
            return false;
        }

        var cameraPosition = this.PlayerCamera.CameraPosition;
        var cameraAngle = MathEx.xzAngleDeg(MathEx.multiplyNormal(this.PlayerCamera.CameraRotation, vec3.AxisZ));
        if (MathEx.isFrontDeg(cameraPosition, attackOwner.Transform.Position, cameraAngle, this.GuardSuccessAngle) == false) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checked in order: the master switch, any disable layer, a cut leg, then the arm-cut
    /// timeline. Any one of them turns the damage GUI off.
    /// </summary>
    private bool isDamageEffectEnabled()
    {
        if (this.IsEnableDamageEffect == false) {
            return false;
        }
        if (this.IsDamageEffectDisabled != 0) {
            return false;
        }
        if (this.isLegCut == true) {
            return false;
        }
        if (this.PlayerStatus.isLArmCutTimelinePlaying == true) {
            return false;
        }
        return true;
    }

    // ユーティリティ

    private void requestMotionTemp(string name, UInt32 layerNo, float startFrame, float interpolationFrame)
    {
        // Every motion request uses a smooth cross-fade. Without a motion controller the request
        // is silently dropped.
        if (this.PlayerMotionController != null) {
            this.PlayerMotionController.requestMotion(
                name,
                layerNo,
                startFrame,
                interpolationFrame,
                via.motion.InterpolationMode.CrossFade,
                via.motion.InterpolationCurve.Smooth
            );
        }
    }

    /// <summary>
    /// Sound triggers are dropped when the Wwise container was not found.
    /// </summary>
    protected void callSE(UInt32 triggerID)
    {
        if (this.WwiseContainer != null) this.WwiseContainer.trigger(triggerID);
    }
}

} // namespace app
