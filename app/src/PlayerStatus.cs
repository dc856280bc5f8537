/*
 * Gathers the player's sibling components from its own game object and answers questions about the
 * player's state by combining their flags. It covers posture, movement, the upper-body layer
 * actions, guard, aim, attack, damage, death, operability and passive-skill rates. doAwake fills
 * the component fields and doOnDestroy nulls them, so nearly every getter null-checks its source
 * and falls back to a neutral default. doStart registers the private permitter methods with the
 * CommandUpdater, which then asks them whether each command may run. Saving reuses two cached
 * nested data objects. Restoring pushes most values through PlayerOrder and then calls its
 * restart, and the damage, hand-light and visibility state is loaded after that.
 */
using System;
using via;
using via.attribute;
using via.render;
using via.physics;
using app.Command;

namespace app
{
    /// <summary>
    /// Extends the common character status with player-only queries and implements both status
    /// interfaces; callers that hold only the interface use charType to tell that they are dealing
    /// with the player.
    /// </summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerStatus : CharacterCommonStatus, IPlayerStatus, ICharacterStatus
    {
        /// <summary>
        /// Every component field below is set together in gatherComponents and cleared together in
        /// releaseComponents. While a field is null, the getters that check it answer false, zero,
        /// Unknown, Identity, Normal, an empty string or a neutral rate instead of reading it, for
        /// example before awake or after destroy.
        /// </summary>
        private CommandUpdater Commander;
        private PlayerCamera PlayerCamera;
        /// <summary>
        /// Source of baseActionID and of the walk, jog, crouch, water, ladder and return-state
        /// flags. isBothHandsAnim, moveSpeedRate, moveAccelSec, getOriginalMoveSpeed and the crouch
        /// permitter read it directly, so they rely on it being present.
        /// </summary>
        private PlayerMovement PlayerMovement;
        /// <summary>
        /// PlayerHands through PlayerItem are the four upper-body layers consulted for the guard,
        /// ready, damage and guard-transition checks; with PlayerLArmDamage and PlayerWeaponChange
        /// they also feed upperActionID in a fixed order.
        /// </summary>
        private PlayerHands PlayerHands;
        private PlayerMelee PlayerMelee;
        private PlayerGun PlayerGun;
        private PlayerItem PlayerItem;
        private PlayerLArmDamage PlayerLArmDamage;
        private PlayerWeaponChange PlayerWeaponChange;
        private PlayerHandLight PlayerHandLight;
        /// <summary>
        /// Supplies health, normalized health for vitality, and the dying, leg-cut, battle and
        /// guard-success flags, plus its own nested save data during save and load.
        /// </summary>
        private PlayerDamageController PlayerDamageController;
        private PlayerMotionController PlayerMotionController;
        private PlayerGenomeCodexController PlayerGenomeCodexController;
        /// <summary>
        /// Every passive-skill property reads its change rates or flags from here. Without a
        /// manager, the multipliers fall back to 1, the amount and change values to 0, and the
        /// infinity flags to false.
        /// </summary>
        private PlayerPassiveSkillManager PlayerPassiveSkillManager;
        /// <summary>
        /// Source of the forbidden, no-control and request flags read by the permitters and
        /// getters. It is also the route through which setPlayerSaveData and setPlayerStampSaveData
        /// apply the saved pose, levels, health and stamps before calling its restart.
        /// </summary>
        private PlayerOrder PlayerOrder;
        /// <summary>
        /// Only the right-hand weapon is read from it: as an ID for isMenuOpenable, isBothHandsAnim
        /// and the guard permitter, and as an item data ID string.
        /// </summary>
        private EquipManager EquipManager;
        /// <summary>
        /// Used only by hasRemedy, to look up the three remedy item IDs.
        /// </summary>
        private Inventory Inventory;

        // ==============================================================================
        // public variables

        // プレイヤーのみが使用する　セーブデータ
        [HideAttribute]
        public PlayerSaveDataClass PlayerSaveData;

        // プレイヤーのみが使用する　スタンプのセーブデータ
        [HideAttribute]
        public PlayerStampSaveDataClass PlayerStampSaveData;

        // ==============================================================================
        // public methods

        [Serializable]
        public class PlayerSaveDataClass : ICloneable
        {
            public string   Name   = "";
            /// <summary>
            /// getPlayerSaveData copies these two flags from GameManager's update flag and from the
            /// GameObject's draw flag, and setPlayerSaveData writes them back through the same
            /// pair.
            /// </summary>
            public bool     IsUpdate = true;
            public bool     IsDraw = true;
            /// <summary>
            /// A new object starts at the origin with identity rotation, so applying a save that
            /// was never filled moves the player to the origin when a PlayerOrder exists.
            /// </summary>
            public vec3     Position = vec3.Zero;
            public Quaternion Rotation = Quaternion.Identity;

            /// <summary>
            /// StimulantLevel and Health come from PlayerDamageController and DepressantLevel from
            /// PlayerMotionController. On restore, all three go through PlayerOrder setters rather
            /// than back to those components.
            /// </summary>
            public int StimulantLevel;
            public int DepressantLevel;
            public float Health;
            /// <summary>
            /// Both nested objects are passed by ref to the components' save methods, which may
            /// fill or replace them. They keep their previous contents when the matching component
            /// is missing.
            /// </summary>
            public PlayerHandLightSaveData PlayerHandLightSaveData;
            public PlayerDamageControllerSaveData PlayerDamageControllerSaveData;
            /// <summary>
            /// MemberwiseClone is shallow, so the clone shares the two nested save-data references
            /// with the source object.
            /// </summary>
            public PlayerSaveDataClass Clone() { return (PlayerSaveDataClass)MemberwiseClone(); }
            /// <summary>
            /// The explicit interface method forwards to the typed Clone, so code that clones
            /// through ICloneable gets the same shallow copy.
            /// </summary>
            object ICloneable.Clone() { return Clone(); }
        }

        /// <summary>
        /// Holds the player's stamp render-target data apart from PlayerSaveDataClass, with its own
        /// get and set path through PlayerOrder.
        /// </summary>
        [Serializable]
        public class PlayerStampSaveDataClass : ICloneable
        {

            /// <summary>
            /// Filled by ref through PlayerOrder.saveStamps in getPlayerStampSaveData, and handed
            /// to PlayerOrder.setStamps on restore.
            /// </summary>
            public RenderTargetTextureSaveData StampData;

            // ゲームオーバーで更新するデータを一時的なキャッシュ（クリア時に更新）
            public void clearTempData()
            {
                // The null check lets clearTempData run on an object whose stamps were never
                // saved.
                if(StampData!=null) { StampData.clear(); }

            }
            /// <summary>
            /// The copy is shallow, so StampData is shared with the source object, and
            /// clearTempData on either object clears both.
            /// </summary>
            public PlayerStampSaveDataClass Clone() { return (PlayerStampSaveDataClass)MemberwiseClone(); }
            /// <summary>
            /// Same forwarding as in PlayerSaveDataClass, returning the shallow copy typed as
            /// object.
            /// </summary>
            object ICloneable.Clone() { return Clone(); }
        }

        public CharacterDefine.Type charType { get { return CharacterDefine.Type.Player; } }
        /// <summary>
        /// True only for the three idle base actions. A missing PlayerMovement yields Unknown, and
        /// so false.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                switch(baseActionID)
                {
                    case PlayerDefine.BaseActionID.Idle:
                    case PlayerDefine.BaseActionID.ProneIdle:
                    case PlayerDefine.BaseActionID.SupineIdle: return true;
                }
                return false;
            }
        }
        public bool IsMove { get { return (IsMoveWalk || IsMoveRun); } }
        /// <summary>
        /// Crawling prone and supine counts as walking here, so IsMove stays true while the player
        /// crawls on the ground.
        /// </summary>
        public bool IsMoveWalk { get { return (PlayerMovement!=null && (PlayerMovement.isWalk || PlayerMovement.isProneMove || PlayerMovement.isSupineMove)); } }
        /// <summary>
        /// Only jogging counts as running.
        /// </summary>
        public bool IsMoveRun { get { return (PlayerMovement!=null && PlayerMovement.isJog); } }
        public bool isCrouch { get { return (PlayerMovement != null && PlayerMovement.isCrouch); } }
        /// <summary>
        /// Covers the whole prone range, including the transitions into and out of prone, prone
        /// damage and CureLeg. For example, during ProneToStand the player still reports prone
        /// until the base action changes.
        /// </summary>
        public bool isProne
        {
            get
            {
                switch(baseActionID)
                {
                    case PlayerDefine.BaseActionID.ProneIdle:
                    case PlayerDefine.BaseActionID.ProneMove:
                    case PlayerDefine.BaseActionID.ProneTurn:
                    case PlayerDefine.BaseActionID.ProneTurnEnd:
                    case PlayerDefine.BaseActionID.ProneToStand:
                    case PlayerDefine.BaseActionID.ToProne:
                    case PlayerDefine.BaseActionID.ProneDamage:
                    case PlayerDefine.BaseActionID.CureLeg:
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Supine idle, move and turn, the stand-up transition and supine damage all count; every
        /// other base action, including Unknown, gives false.
        /// </summary>
        public bool isSupine
        {
            get
            {
                switch (baseActionID)
                {
                    case PlayerDefine.BaseActionID.SupineIdle:
                    case PlayerDefine.BaseActionID.SupineMove:
                    case PlayerDefine.BaseActionID.SupineTurn:
                    case PlayerDefine.BaseActionID.SupineToStand:
                    case PlayerDefine.BaseActionID.SupineDamage:
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// A turn in any of the three postures counts. ProneTurnEnd is not in the list, so IsTurn
        /// turns false as soon as a prone turn reaches its end action.
        /// </summary>
        public bool IsTurn
        {
            get
            {
                switch(baseActionID)
                {
                    case PlayerDefine.BaseActionID.Turn:
                    case PlayerDefine.BaseActionID.ProneTurn:
                    case PlayerDefine.BaseActionID.SupineTurn:
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Only melee and gun attacks count; no item-layer action makes IsAttack true.
        /// </summary>
        public bool IsAttack { get { return (isMeleeAttack || isGunAttack); } }
        public override bool IsDamage
        {
            get
            {
                // The base-layer part covers prone and supine damage and the whole blow sequence,
                // from the blow damage actions through the blow falls to BlowLand.
                switch(baseActionID)
                {
                    case PlayerDefine.BaseActionID.ProneDamage:
                    case PlayerDefine.BaseActionID.SupineDamage:
                    case PlayerDefine.BaseActionID.BlowDamageF:
                    case PlayerDefine.BaseActionID.BlowDamageL:
                    case PlayerDefine.BaseActionID.BlowDamageR:
                    case PlayerDefine.BaseActionID.BlowDamageB:
                    case PlayerDefine.BaseActionID.BlowDamageLadder:
                    case PlayerDefine.BaseActionID.BlowFallF:
                    case PlayerDefine.BaseActionID.BlowFallL:
                    case PlayerDefine.BaseActionID.BlowFallR:
                    case PlayerDefine.BaseActionID.BlowFallB:
                    case PlayerDefine.BaseActionID.BlowLand:
                        return true;

                    default:
                        break;
                }

                // Beyond the base-layer damage actions, damage is also reported while any
                // upper-body layer (hands, melee, gun or item) is in a guard-damage, damage or
                // Em5540 damage state.
                if ((PlayerHands != null) && (PlayerHands.isGuardDamage || PlayerHands.isDamage || PlayerHands.isDamageSpEm5540Start || PlayerHands.isDamageSpEm5540 || PlayerHands.isDamageSpEm5540End)) { return true; }
                if ((PlayerMelee != null) && (PlayerMelee.isGuardDamage || PlayerMelee.isDamage || PlayerMelee.isDamageSpEm5540Start || PlayerMelee.isDamageSpEm5540 || PlayerMelee.isDamageSpEm5540End)) { return true; }
                if ((PlayerGun != null) && (PlayerGun.isGuardDamage || PlayerGun.isDamage || PlayerGun.isDamageSpEm5540Start || PlayerGun.isDamageSpEm5540 || PlayerGun.isDamageSpEm5540End)) { return true; }
                if ((PlayerItem != null) && (PlayerItem.isGuardDamage || PlayerItem.isDamage || PlayerItem.isDamageSpEm5540Start || PlayerItem.isDamageSpEm5540 || PlayerItem.isDamageSpEm5540End)) { return true; }

                return false;
            }
        }
        public override bool IsDead
        {
            get
            {
                // A game-over state counts as dead even when the character's own death flag is not
                // set. The null check on GameManager is done here but not in
                // IsCameraNoneOperatable or IsPlayerNoneOperatable.
                if (SingletonBehavior<GameManager>.Instance != null && SingletonBehavior<GameManager>.Instance.isGameOver()) { return true; }
                return base.IsDead;
            }
        }
        /// <summary>
        /// Only the Dead base action is checked here; any other dead state is left to the base
        /// class.
        /// </summary>
        public override bool IsDeadAction
        {
            get
            {
                var anim = baseActionID;
                if (anim == PlayerDefine.BaseActionID.Dead) { return true; }
                return base.IsDeadAction;
            }
        }
        /// <summary>
        /// Thresholds are checked from lowest upward on normalizedHealth. For example, 0.2 gives
        /// Dying, 0.5 gives Weak, 0.9 gives Normal, and 1.0 or above gives Full. Without a
        /// PlayerDamageController the result is always Full.
        /// </summary>
        public CharacterDefine.Vitality vitality { get {
                if(PlayerDamageController!=null) {
                    // The comparisons are strict, so a value on a boundary goes to the higher
                    // band. Exactly 0.25 gives Weak, and exactly 0.6 gives Normal.
                    if ((PlayerDamageController.normalizedHealth) < vitalityDying) { return CharacterDefine.Vitality.Dying; }
                    if((PlayerDamageController.normalizedHealth) < vitalityWeak) { return CharacterDefine.Vitality.Weak; }
                    // Anything from 0.6 up to just under 1 is Normal. Only 1.0 or more reaches
                    // Full, and the normalized value is not clamped here.
                    if((PlayerDamageController.normalizedHealth) < 1f) { return CharacterDefine.Vitality.Normal; }
                }
                return CharacterDefine.Vitality.Full;
        } }
        public float vitalityWeak { get { return 0.6f; } }           // 60%
        public float vitalityDying { get { return 25f / 100.0f; } }  // 25%
        public bool isGuard
        {
            get
            {
                // A grapple target that is both grappling and guarding counts as a guard, even
                // when no upper-body layer is guarding.
                if(EventActionController!=null)
                {
                    // The active target is cast to the grapple status interface, and a target that
                    // does not implement it is skipped.
                    var grappleTarget = EventActionController.activeTargetBhv as IPlayerGrappleStatus;
                    if(grappleTarget!=null && grappleTarget.isGrapple && grappleTarget.isGuard) { return true; }
                }

                // Only the hands, melee, gun and item layers count. Left-arm damage and
                // weapon-change actions are never treated as guarding.
                return (isHandsGuard || isMeleeGuard || isGunGuard || isItemGuard);
            }
        }
        /// <summary>
        /// Read from the damage controller rather than from the upper-body layers that decide
        /// isGuard.
        /// </summary>
        public bool isGuardSuccess { get { return (PlayerDamageController!=null && PlayerDamageController.isGuardSuccess); } }

        public override bool isInWaterArea {
            get
            {
                // The movement component's water state wins whenever that component exists; the
                // base class answer is used only without one.
                if(PlayerMovement!=null) { return PlayerMovement.isInWaterArea; }
                return base.isInWaterArea;
            }
        }
        public override float maxEnterWaterAreaHeight {
            get
            {
                // Same fallback rule as isInWaterArea, applied to the height.
                if(PlayerMovement!=null) { return PlayerMovement.maxEnterWaterAreaHeight; }
                return base.maxEnterWaterAreaHeight;
            }
        }
        // プレイヤーの移動状態
        [ReadOnlyAttribute(true)]
        [DisplayNameAttribute("アクションID（ベースレイヤー）")]
        [IgnoreDataMember]
        public PlayerDefine.BaseActionID baseActionID { get
            {
                // Invalid is mapped to Unknown, and so is a missing PlayerMovement, so callers
                // only ever see Unknown for a missing action.
                if(PlayerMovement != null && PlayerMovement.actionID != PlayerDefine.BaseActionID.Unknown) { return PlayerMovement.actionID; }
                return PlayerDefine.BaseActionID.Unknown;
            }
        }
        // プレイヤーの上半身状態
        [ReadOnlyAttribute(true)]
        [DisplayNameAttribute("アクションID（上半身レイヤー）")]
        [IgnoreDataMember]
        public PlayerDefine.UpperActionID upperActionID
        {
            get
            {
                // Layers are checked in a fixed priority: hands, melee, gun, item, left-arm
                // damage, weapon change. The first layer with a valid action wins, so reordering
                // these lines changes which action is reported.
                if (PlayerHands != null && PlayerHands.actionID != PlayerDefine.UpperActionID.Unknown) { return PlayerHands.actionID; }
                if (PlayerMelee != null && PlayerMelee.actionID != PlayerDefine.UpperActionID.Unknown) { return PlayerMelee.actionID; }
                if (PlayerGun != null && PlayerGun.actionID != PlayerDefine.UpperActionID.Unknown) { return PlayerGun.actionID; }
                if (PlayerItem != null && PlayerItem.actionID != PlayerDefine.UpperActionID.Unknown) { return PlayerItem.actionID; }
                if (PlayerLArmDamage != null && PlayerLArmDamage.actionID != PlayerDefine.UpperActionID.Unknown) { return PlayerLArmDamage.actionID; }
                if (PlayerWeaponChange != null && PlayerWeaponChange.actionID != PlayerDefine.UpperActionID.Unknown) { return PlayerWeaponChange.actionID; }

                // Unknown here means that no layer is present or that every present layer reports
                // Unknown.
                return PlayerDefine.UpperActionID.Unknown;
            }
        }
        /// <summary>
        /// Also feeds the dying terms in the passive attack-rate and move-speed-rate sums below.
        /// </summary>
        public bool isDying { get { return (PlayerDamageController!=null && PlayerDamageController.isDying); } }
        /// <summary>
        /// Any one of the four layer checks is enough, and each layer uses its own set of ready
        /// states.
        /// </summary>
        public bool isReady { get { return (isHandsReady || isMeleeReady || isGunReady || isItemReady); } }
        /// <summary>
        /// Hands count only while starting the ready action, not during a ready idle or a ready
        /// move.
        /// </summary>
        public bool isHandsReady { get { return (PlayerHands!=null && PlayerHands.isReadyStart); } }
        public bool isMeleeReady
        {
            get
            {
                if(PlayerMelee!=null)
                {
                    // Melee readiness is read from the action ID, while gun and item readiness use
                    // flags on their components.
                    switch(PlayerMelee.actionID)
                    {
                        case PlayerDefine.UpperActionID.MeleeReadyStart:
                        case PlayerDefine.UpperActionID.MeleeReadyIdle:
                        case PlayerDefine.UpperActionID.MeleeReadyIdleSp:
                        case PlayerDefine.UpperActionID.MeleeReadyMove:
                        case PlayerDefine.UpperActionID.MeleeReadyJogStart:
                        case PlayerDefine.UpperActionID.MeleeReadyJogEnd:
                            return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Gun readiness includes the Sp idle variant; the item check below has no such state.
        /// </summary>
        public bool isGunReady { get { return (
            (PlayerGun!=null) && (
                PlayerGun.isReadyStart ||
                PlayerGun.isReadyIdle ||
                PlayerGun.isReadyIdleSp ||
                PlayerGun.isReadyMove ||
                PlayerGun.isReadyJogStart ||
                PlayerGun.isReadyJogEnd
            )
        ); } }
        public bool isItemReady { get { return (
            (PlayerItem!=null) && (
                PlayerItem.isReadyStart ||
                PlayerItem.isReadyIdle ||
                PlayerItem.isReadyMove ||
                PlayerItem.isReadyJogStart ||
                PlayerItem.isReadyJogEnd
            )
        ); } }
        /// <summary>
        /// Semi-aim is kept out of isGunAim and IsAim. It includes the gun's aim-end flag, so the
        /// end of an aim counts as semi-aim.
        /// </summary>
        public bool isGunSemiAim { get { return (
            (PlayerGun!=null) && (
                PlayerGun.isReadyToSemiAim ||
                PlayerGun.isSemiAimIdle ||
                PlayerGun.isSemiAimMove ||
                PlayerGun.isAimEnd
            )
        ); } }
        /// <summary>
        /// There is no item aim check, so only melee and gun can make IsAim true.
        /// </summary>
        public bool IsAim { get { return (isMeleeAim || isGunAim); } }
        public bool isMeleeAim
        {
            get
            {
                if(PlayerMelee!=null)
                {
                    switch(PlayerMelee.actionID)
                    {
                        case PlayerDefine.UpperActionID.MeleeAimStart:
                        case PlayerDefine.UpperActionID.MeleeAimIdle:
                        case PlayerDefine.UpperActionID.MeleeAimIdleSp:
                        case PlayerDefine.UpperActionID.MeleeAimMove:
                            return true;
                    }
                    // An aim attack counts as aiming even when its action ID is not one of the
                    // four aim states. Because isMeleeAttack also counts it, IsAim and IsAttack
                    // can both be true at once.
                    if(PlayerMelee.isAimAttack) { return true; }
                }
                return false;
            }
        }
        public bool isGunAim { get { return (
            (PlayerGun!=null) && (
                PlayerGun.isAimStart ||
                PlayerGun.isAimIdle ||
                PlayerGun.isAimIdleSp ||
                PlayerGun.isAimMove ||
                PlayerGun.isAimAttack
            )
        ); } }
        public bool isGrappleAimEnable
        {
            get
            {
                // Only PlayerOrder decides this, and without it the result is false.
                if(PlayerOrder!=null && PlayerOrder.isGrappleAimEnable) { return true; }
                return false;
            }
        }
        /// <summary>
        /// These four private guard checks feed isGuard. Hands, gun and item use start-or-hold
        /// flags, while melee matches two action IDs.
        /// </summary>
        private bool isHandsGuard { get {
                return (PlayerHands!=null && (
                    PlayerHands.isGuardStart ||
                    PlayerHands.isGuard
                ));
            } }
        private bool isMeleeGuard
        {
            get
            {
                if (PlayerMelee != null)
                {
                    switch (PlayerMelee.actionID)
                    {
                        case PlayerDefine.UpperActionID.MeleeGuardStart:
                        case PlayerDefine.UpperActionID.MeleeGuard:
                            return true;
                    }
                }
                return false;
            }
        }
        private bool isGunGuard { get {
                return (PlayerGun != null && (
                    PlayerGun.isGuardStart ||
                    PlayerGun.isGuard
                ));
            } }
        private bool isItemGuard { get {
                return (PlayerItem != null && (
                    PlayerItem.isGuardStart ||
                    PlayerItem.isGuard
                ));
            } }
        /// <summary>
        /// Aim attacks count as attacks too, for both melee and gun.
        /// </summary>
        public bool isMeleeAttack { get { return (
            (PlayerMelee!=null) && (
                PlayerMelee.isAttack ||
                PlayerMelee.isAimAttack
            )
        ); } }
        public bool isGunAttack { get { return (
            (PlayerGun!=null) && (
                PlayerGun.isAttack ||
                PlayerGun.isAimAttack
            )
        ); } }
        /// <summary>
        /// True only while IsAttack holds, which counts gun attacks too. The left or right side
        /// still comes from PlayerMelee.
        /// </summary>
        public bool IsAttackLeft { get { return (PlayerMelee != null && (IsAttack && PlayerMelee.IsAttackLeft)); } }   // 左手持ち武器を攻撃中か（近接時のみ）
        public bool IsAttackRight { get { return (PlayerMelee != null && (IsAttack && PlayerMelee.IsAttackRight)); } }   // 右手持ち武器を攻撃中か（近接時のみ）
        public bool isReload
        {
            get
            {
                // This switches on upperActionID, so a reload is reported only when no
                // higher-priority layer has a valid action. For example, if PlayerHands reports
                // any valid action while the gun reloads, the hands action wins and this returns
                // false.
                switch (upperActionID)
                {
                    case PlayerDefine.UpperActionID.GunReload:
                    case PlayerDefine.UpperActionID.GunReloadRepeatStart:
                    case PlayerDefine.UpperActionID.GunReloadRepeat:
                    case PlayerDefine.UpperActionID.GunReloadDBStart:
                    case PlayerDefine.UpperActionID.GunReloadDBOver:
                    case PlayerDefine.UpperActionID.GunReloadDBOverToUnder:
                    case PlayerDefine.UpperActionID.GunReloadDBUnder:
                        return true;
                }

                return false;
            }
        }
        public bool isRemoveWeapon { get {
                return (PlayerWeaponChange!=null && PlayerWeaponChange.isRemoveWeapon);
            } }
        /// <summary>
        /// True if either the weapon-change layer is using an item or the item layer reports use.
        /// </summary>
        public bool isUseItem { get {
                return (
                    (PlayerWeaponChange!=null && PlayerWeaponChange.isUseItem) ||
                    (PlayerItem!=null && PlayerItem.isUse)
                );
            } }
        public bool isInventory { get {
                return (PlayerHands!=null && (
                    PlayerHands.isInventoryStart ||
                    PlayerHands.isInventory
                ));
            } }
        public bool isLookAtTattoo { get {
                // Like isReload, this goes through the upperActionID priority, so a tattoo action
                // is hidden while a higher layer has a valid action. isCough below follows the
                // same rule.
                switch(upperActionID)
                {
                    case PlayerDefine.UpperActionID.CommonLookAtTattooStart:
                    case PlayerDefine.UpperActionID.CommonLookAtTattoo:
                        return true;
                }
                return false;
            } }
        public bool isCough { get {
                switch(upperActionID)
                {
                    case PlayerDefine.UpperActionID.CommonCoughStart:
                    case PlayerDefine.UpperActionID.CommonCough:
                        return true;
                }
                return false;
            } }
        public bool IsPseudoGrapple
        {
            get
            {
                if(EventActionController!=null)
                {
                    // Only a pseudo-grapple target that is currently grappling counts; any other
                    // active target, or none, gives false.
                    var pseudo = EventActionController.getActiveTargetBhv<PlayerPseudoGrapple>();
                    if(pseudo!=null && pseudo.isGrapple) { return true; }
                }

                return false;
            }
        }
        public bool IsFullyOperatable
        {
            get
            {
                // Full control also requires that no external motion task is set. Both no-control
                // properties treat game over as not operable.
                if (IsPlayerNoneOperatable || IsCameraNoneOperatable) { return false; }
                if (MotionManager.isSetExternalTask) { return false; }
                return true;
            }
        }
        public bool isCameraFullyOperatable
        {
            get
            {
                // The external-task and pseudo-grapple checks come before the posture switch.
                // IsCameraNoneOperatable is not consulted, so game over and camera locks from
                // PlayerOrder do not affect this result.
                if (MotionManager.isSetExternalTask || IsPseudoGrapple) { return false; }

                // The camera is locked during posture transitions, climbing, falling, damage,
                // death and leg treatment. Every other base action allows camera control.
                switch (baseActionID)
                {
                    case PlayerDefine.BaseActionID.SupineIdle:
                    case PlayerDefine.BaseActionID.ProneToStand:
                    case PlayerDefine.BaseActionID.SupineToStand:
                    case PlayerDefine.BaseActionID.ToCrouch:
                    case PlayerDefine.BaseActionID.ToProne:
                    case PlayerDefine.BaseActionID.ClimbOn:
                    case PlayerDefine.BaseActionID.ClimbOver:
                    case PlayerDefine.BaseActionID.ClimbCancel:
                    case PlayerDefine.BaseActionID.Descend:
                    case PlayerDefine.BaseActionID.Fall:
                    case PlayerDefine.BaseActionID.Land:
                    case PlayerDefine.BaseActionID.Damage:
                    case PlayerDefine.BaseActionID.ProneDamage:
                    case PlayerDefine.BaseActionID.SupineDamage:
                    case PlayerDefine.BaseActionID.BlowDamageF:
                    case PlayerDefine.BaseActionID.BlowDamageL:
                    case PlayerDefine.BaseActionID.BlowDamageR:
                    case PlayerDefine.BaseActionID.BlowDamageB:
                    case PlayerDefine.BaseActionID.BlowDamageLadder:
                    case PlayerDefine.BaseActionID.BlowFallF:
                    case PlayerDefine.BaseActionID.BlowFallL:
                    case PlayerDefine.BaseActionID.BlowFallR:
                    case PlayerDefine.BaseActionID.BlowFallB:
                    case PlayerDefine.BaseActionID.BlowLand:
                    case PlayerDefine.BaseActionID.Dead:
                    case PlayerDefine.BaseActionID.BlowDeadStartF:
                    case PlayerDefine.BaseActionID.BlowDeadStartL:
                    case PlayerDefine.BaseActionID.BlowDeadStartR:
                    case PlayerDefine.BaseActionID.BlowDeadStartB:
                    case PlayerDefine.BaseActionID.BlowDeadF:
                    case PlayerDefine.BaseActionID.BlowDeadL:
                    case PlayerDefine.BaseActionID.BlowDeadR:
                    case PlayerDefine.BaseActionID.BlowDeadB:
                    case PlayerDefine.BaseActionID.CureLeg:
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// プレイヤーのカメラ操作が不可能で、常に視線がプレイヤーの方向を向く状態かどうか
        /// </summary>
        /// <returns>プレイヤーのカメラ操作が不可能で、視線がプレイヤーの方向を向く状態か</returns>
        public bool IsCameraNoneOperatable
        {
            get
            {
                // The PlayerOrder flag is checked first, then game over, then the debug follow
                // flag.
                if ((PlayerOrder != null) && (PlayerOrder.isCameraNoneOperatable)) { return true; }
                // Unlike IsDead, this does not null-check the GameManager instance.
                if(SingletonBehavior<GameManager>.Instance.isGameOver()) { return true; }

                // IsDebugCameraFollowMove is a constant false, so reaching this line always gives
                // false.
                return (IsDebugCameraFollowMove);
            }
        }
        /// <summary>
        /// プレイヤーがプログラムの操作不可能状態かどうか
        /// </summary>
        /// <returns>プレイヤーがプログラムの操作不可能状態かどうか</returns>
        public bool IsPlayerNoneOperatable
        {
            get
            {
                // Either the PlayerOrder no-control flag or game over blocks control. Every
                // permitter and every accepted-input getter checks this.
                return (PlayerOrder != null && PlayerOrder.isPlayerNoneOperatable) || SingletonBehavior<GameManager>.Instance.isGameOver();
            }
        }
        /// <summary>
        /// デバッグカメラがプレイヤーを移動させたフラグ
        /// </summary>
        public bool IsDebugCameraFollowMove { get { return false; } }
        public bool isStick { get {
                if(PlayerMelee!=null)
                {
                    // Only the single stick action counts; pull and repel have their own checks
                    // below.
                    if(PlayerMelee.actionID == PlayerDefine.UpperActionID.MeleeStick) { return true; }
                }
                return false;
            } }
        public bool isPull { get
            {
                if(PlayerMelee!=null)
                {
                    switch(PlayerMelee.actionID)
                    {
                        // Both the left and right variants count, and isRepel below matches its
                        // pair the same way.
                        case PlayerDefine.UpperActionID.MeleePullL:
                        case PlayerDefine.UpperActionID.MeleePullR:
                            return true;
                    }
                }
                return false;
            } }
        public bool isRepel { get
            {
                if(PlayerMelee!=null)
                {
                    switch(PlayerMelee.actionID)
                    {
                        case PlayerDefine.UpperActionID.MeleeRepelL:
                        case PlayerDefine.UpperActionID.MeleeRepelR:
                            return true;
                    }
                }
                return false;
            } }
        public bool isRepelSuccess { get { return (PlayerMelee!=null && PlayerMelee.IsRepelSuccess); } }
        /// <summary>
        /// These two getters read PlayerMovement without a null check, unlike most getters in this
        /// class.
        /// </summary>
        public float moveSpeedRate { get { return PlayerMovement.speedRate; } }
        public float moveAccelSec { get { return PlayerMovement.accelSec; } }
        public PlayerDefine.LArmCondition lArmCondition { get {
                // Without the left-arm component the arm is treated as Normal, so isLArmCut and
                // isLArmHemostasis both report false.
                if(PlayerLArmDamage==null) { return PlayerDefine.LArmCondition.Normal; }
                return PlayerLArmDamage.lArmCondition;
            } }
        public bool isLArmCut { get {
                var condition = lArmCondition;
                // Any condition other than Normal counts as cut, including the hemostasis states.
                if(condition == PlayerDefine.LArmCondition.Normal) { return false; }
                return true;
            } }
        public bool isLArmHemostasis { get {
                // Hemostasis is a subset of cut: any condition listed here also makes isLArmCut
                // true.
                switch(lArmCondition)
                {
                    case PlayerDefine.LArmCondition.HemostasisStart:
                    case PlayerDefine.LArmCondition.Hemostasis:
                        return true;
                }
                return false;
            } }
        public bool isLArmCutTimelinePlaying { get { return (PlayerLArmDamage != null && PlayerLArmDamage.isLArmCutTimelinePlaying); } }
        public bool isLegCut { get { return (PlayerDamageController != null && PlayerDamageController.isLegCut); } }
        public bool isInLowCeilingArea { get { return (PlayerMovement != null && PlayerMovement.isInLowCeilingArea); } }
        public bool isOnLadder { get { return (PlayerMovement != null && PlayerMovement.isOnLadder); } }
        /// <summary>
        /// プレイヤーがシャワーエリアにいるか
        /// </summary>
        /// <returns>プレイヤーがシャワーエリアにいる場合はtrue、該当しない場合はfalseを返す</returns>
        public bool isInShowerArea { get { return (PlayerMovement != null && PlayerMovement.isInShowerArea); } }
        public string equipWeaponItemDataID { get
            {
                // An empty string stands for a missing equip manager; otherwise the value is the
                // right-hand item ID.
                if(EquipManager==null) { return string.Empty; }
                return EquipManager.equipWeaponItemIDRight;
            }
        }
        /// <summary>
        /// しゃがみの体勢移行割合を取得する
        /// </summary>
        public float crouchRate { get {
                if(PlayerMovement!=null)
                {
                    return PlayerMovement.crouchRate;
                }
                else
                {
                    return 0f;
                }
            } }
        /// <summary>
        /// "OM#Em5540"の効果中フラグ取得　結合部限定
        /// </summary>
        public bool isDamageSpEm5540Effective {
            get {
                return (PlayerDamageController != null && PlayerDamageController.isDamageSpEm5540Effective);
            }
        }
        /// <summary>
        /// 戦闘中フラグ取得
        /// </summary>
        public bool isInBattle { get { return (PlayerDamageController != null && PlayerDamageController.isInBattle); } }
        public bool isEnemyDetected { get { return (PlayerCamera != null && PlayerCamera.isEnemyDetected); } }
        public int loadNum { get
            {
                // Zero rounds are reported when no gun component exists.
                if(PlayerGun==null) { return 0; }
                return PlayerGun.loadNum;
            } }
        public bool isReloadable { get { return (PlayerGun != null && PlayerGun.isReloadable); } }
        public bool isModeChangeable { get { return (PlayerGun != null && PlayerGun.isModeChangeable); } }
        /// <summary>
        /// プレイヤーの操作でカメラが動いているフラグ
        /// このフラグは、敵が自動でカメラを動かしているときには立たない
        /// </summary>
        public bool isCameraOperated { get { return (PlayerCamera != null && (
            (!MathEx.approximate(PlayerCamera.inputHorizontalRotationSpeed, 0f, 0.0001f)) ||     // カメラ水平方向操作
            (!MathEx.approximate(PlayerCamera.inputVerticalRotationSpeed, 0f, 0.0001f))       // カメラ垂直方向操作
        )); } }
        /// <summary>
        /// プレイヤーの操作でカメラが動く待機状態フラグ
        /// </summary>
        public bool isCameraWaitingForOperation { get { return (PlayerCamera != null && PlayerCamera.isWaitingForOperation); } }

        /// <summary>
        /// 立てる状態かどうかのフラグ
        /// </summary>
        public bool isReturnToStand { get { return (PlayerMovement != null && (
            PlayerMovement.returnState == PlayerDefine.ReturnState.StandIdle ||
            PlayerMovement.returnState == PlayerDefine.ReturnState.Unknown
        )); } }
        /// <summary>
        /// しゃがむ状態になるか
        /// </summary>
        public bool isReturnToCrouch { get { return (PlayerMovement != null && PlayerMovement.returnState == PlayerDefine.ReturnState.CrouchIdle); } }
        /// <summary>
        /// 伏せる状態になるか
        /// </summary>
        public bool isReturnToProne { get { return (PlayerMovement != null && PlayerMovement.returnState == PlayerDefine.ReturnState.ProneIdle); } }
        /// <summary>
        /// 仰向け待機状態になるか
        /// </summary>        
        public bool isReturnToSupine { get { return (PlayerMovement != null && PlayerMovement.returnState == PlayerDefine.ReturnState.SupineIdle); } }
        /// <summary>
        /// This is the pending request from PlayerOrder. isPutWeaponAway on the next line is true
        /// only once the upper-body action is actually CommonPutWeaponAway.
        /// </summary>
        public bool isRequestPutWeaponAway { get { return (PlayerOrder != null && PlayerOrder.isRequestPutWeaponAway); } }
        public bool isPutWeaponAway { get { return (upperActionID == PlayerDefine.UpperActionID.CommonPutWeaponAway); } }
        public bool isGunGuardEnd { get { return (PlayerGun != null && PlayerGun.isGuardEnd); } }
        /// <summary>
        /// Adds the gun's repeat-reload end flag, which is not among the action IDs listed in
        /// isReload.
        /// </summary>
        public bool isReloadMotion { get { return (isReload || (PlayerGun != null && PlayerGun.isReloadRepeatEnd)); } }
        public bool isNoDamage
        {
            get
            {
                // The no-damage set is the blow damage and blow fall actions plus CureLeg. Prone
                // damage, supine damage and BlowLand are not included, although IsDamage counts
                // them.
                switch (baseActionID)
                {
                    case PlayerDefine.BaseActionID.BlowDamageF:
                    case PlayerDefine.BaseActionID.BlowDamageL:
                    case PlayerDefine.BaseActionID.BlowDamageR:
                    case PlayerDefine.BaseActionID.BlowDamageB:
                    case PlayerDefine.BaseActionID.BlowDamageLadder:
                    case PlayerDefine.BaseActionID.BlowFallF:
                    case PlayerDefine.BaseActionID.BlowFallL:
                    case PlayerDefine.BaseActionID.BlowFallR:
                    case PlayerDefine.BaseActionID.BlowFallB:
                    case PlayerDefine.BaseActionID.CureLeg:
                        return true;
                }
                return false;
            }
        }
        public bool isGlassesScopeEnabled { get { return (PlayerWeaponChange != null && PlayerWeaponChange.isGlassesScopeEnabled); } }
        public bool isQuickSlotOpenable
        {
            get
            {
                // CommonProne blocks only the quick slot. The menu and interact checks share the
                // same glasses and codex list, but not this case.
                switch (upperActionID)
                {
                    case PlayerDefine.UpperActionID.CommonProne:

                    case PlayerDefine.UpperActionID.CommonUseGlasses:
                    case PlayerDefine.UpperActionID.CommonUseGlassesEnd:

                    case PlayerDefine.UpperActionID.CommonForceCodexStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexIdle:
                    case PlayerDefine.UpperActionID.CommonForceCodexMove:
                    case PlayerDefine.UpperActionID.CommonForceCodexEnd:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstallStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstall:
                    case PlayerDefine.UpperActionID.CommonForceCodexOperation:
                        return false;
                    default:
                        break;
                }
                return true;
            }
        }
        public bool isMenuOpenable
        {
            get
            {
                // A Timebomb in the right hand blocks the menu before any action check.
                // EquipManager is read without a null check.
                if(EquipManager.equipWeaponIdRight == WeaponID.Timebomb) { return false; }

                switch (upperActionID)
                {
                    case PlayerDefine.UpperActionID.CommonUseGlasses:
                    case PlayerDefine.UpperActionID.CommonUseGlassesEnd:

                    case PlayerDefine.UpperActionID.CommonForceCodexStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexIdle:
                    case PlayerDefine.UpperActionID.CommonForceCodexMove:
                    case PlayerDefine.UpperActionID.CommonForceCodexEnd:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstallStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstall:
                    case PlayerDefine.UpperActionID.CommonForceCodexOperation:
                        return false;
                    default:
                        break;
                }

                // After the action check, the menu also needs no external task, no pseudo grapple,
                // no damage, no death and no active event action.
                return (
                    !isSetMotionExternalTask &&
                    !IsPseudoGrapple &&
                    !IsDamage &&
                    !IsDead &&
                    !isEventActionActive
                );
            }
        }
        public bool isInteractVisible
        {
            get
            {
                // Uses the same glasses and codex list as the menu, with no weapon or damage
                // check; any other upper action leaves interaction visible.
                switch (upperActionID)
                {
                    case PlayerDefine.UpperActionID.CommonUseGlasses:
                    case PlayerDefine.UpperActionID.CommonUseGlassesEnd:

                    case PlayerDefine.UpperActionID.CommonForceCodexStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexIdle:
                    case PlayerDefine.UpperActionID.CommonForceCodexMove:
                    case PlayerDefine.UpperActionID.CommonForceCodexEnd:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstallStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstall:
                    case PlayerDefine.UpperActionID.CommonForceCodexOperation:
                        return false;
                    default:
                        break;
                }
                return true;
            }
        }
        public bool isBothHandsAnim
        {
            get
            {
                // The checks run in order: external task and pseudo grapple, the both-hands motion
                // flag, combat and damage states, terrain and blow movement, then posture
                // transitions. Only after all of these does the equipped weapon decide.
                if(isSetMotionExternalTask || IsPseudoGrapple) { return true; }
                if(PlayerMotionController!=null && PlayerMotionController.isBothHands) { return true; }
                if(isGuard || IsAim || isGunSemiAim || IsAttack || isStick || isPull || isReload || IsDead || IsDamage) { return true; }
                if(PlayerMovement.isTerrainMove || PlayerMovement.isBlowDamage || PlayerMovement.isBlowFall || PlayerMovement.isBlowLand) { return true; }
                if(PlayerMovement.isToStand || PlayerMovement.isToCrouch || PlayerMovement.isToProne) { return true; }

                // The listed weapons are one-handed and fall through to false. Any weapon not
                // listed, including new WeaponIDs, counts as two-handed. Hand is two-handed only
                // while the left arm is in hemostasis.
                switch(EquipManager.equipWeaponIdRight)
                {
                    case WeaponID.Hand:
                        if(isLArmHemostasis) { return true; }
                        break;

                    case WeaponID.HandAxe:
                    case WeaponID.Knife:
                    case WeaponID.Bar:
                    case WeaponID.Handgun:
                    case WeaponID.Handgun_M19:
                    case WeaponID.Handgun_G17:
                    case WeaponID.Handgun_MPM:
                    case WeaponID.Handgun_Albert:
                    case WeaponID.Magnum:
                    case WeaponID.Candle:
                    case WeaponID.Glasses:
                    case WeaponID.LiquidBomb:
                    case WeaponID.Remedy:
                    case WeaponID.Handgun_Albert_Reward:
                        break;

                    default:
                        return true;
                }

                return false;
            }
        }
        /// <summary>
        /// 地形に沿った移動アクションが発生中かどうか
        /// </summary>
        /// <returns>地形に沿った移動アクションが発生中の場合はtrue、発生中でない場合はfalseを返す</returns>
        public bool isTerrainMove { get { return (
            (PlayerMovement != null) && 
            PlayerMovement.isTerrainMove
        ); } }
        /// <summary>
        /// 地形に沿った移動アクションの開始時のプレイヤー位置の姿勢を取得する
        /// </summary>
        /// <returns>開始時のプレイヤー位置の姿勢</returns>
        public Quaternion terrainMoveStartRotation { get {
                // Identity is returned when no movement component exists.
                if (PlayerMovement == null) { return Quaternion.Identity; }
                return PlayerMovement.terrainMoveStartRotation;
            } }
        /// <summary>
        /// ゲノムコーデックスを所持しているか確認する（検出したか）
        /// </summary>
        /// <returns>ゲノムコーデックスを所持している場合はtrueを、所持していない場合はfalseを返す</returns>
        public bool hasGenomeCodex { get {
                return (PlayerGenomeCodexController != null && PlayerGenomeCodexController.hasGenomeCodex);
            } }
        /// <summary>
        /// ゲノムコーデックスを検出したか
        /// </summary>
        /// <returns>ゲノムコーデックスを検出した場合はtrueを、未検出の場合はfalseを返す</returns>
        public bool isDetected { get {
                return (PlayerGenomeCodexController != null && PlayerGenomeCodexController.isDetected);
            } }
        public bool isReceived { get {
                return (PlayerGenomeCodexController != null && PlayerGenomeCodexController.isReceived);
            } }
        /// <summary>
        /// ゲノムコーデックスを注入するリクエストがあったか
        /// </summary>
        /// <returns>ゲノムコーデックスを注入するリクエストがあった場合はtrue、無い場合はfalseを返す</returns>
        public bool isCodexActionRequested {
            get {
                return (PlayerHands != null && PlayerHands.isCodexActionRequested);
            }
        }
        /// <summary>
        /// ゲノムコーデックスを置くリクエストがあったか
        /// </summary>
        /// <returns>ゲノムコーデックスを置くリクエストがあった場合はtrue、無い場合はfalseを返す</returns>
        public bool isCodexInstallActionRequested { get {
                return (PlayerHands != null && PlayerHands.isCodexInstallActionRequested);
            } }
        /// <summary>
        /// 手の表示物をゲノムコーデックスに切り替えるリクエストがあったか
        /// </summary>
        /// <returns>手の表示物をゲノムコーデックスに切り替えるリクエストがあった場合はtrue、無い場合はfalseを返す</returns>
        public bool isCodexOperationActionRequested { get {
                // Either the hands layer or the codex controller can raise the operation request.
                return (
                    (PlayerHands != null && PlayerHands.isCodexOperationActionRequested) ||
                    (PlayerGenomeCodexController != null && PlayerGenomeCodexController.isOperationActionRequested)
                );
            } }
        /// <summary>
        /// プレイヤーの移動の見た目の制御を、プログラムから無効にしているかどうかを確認する
        /// </summary>
        public bool isForceDisableProgramMovement { get {
                return (PlayerOrder != null && PlayerOrder.isForceDisableProgramMovement);
            } }
        /// <summary>
        /// プレイヤーの移動判定用のカメラの向きを取得する
        /// </summary>
        public Quaternion cameraRotationForMovement { get
            {
                // Falls back to Identity without a movement component.
                if (PlayerMovement == null) { return Quaternion.Identity; }
                return PlayerMovement.CameraRotation;
            }
        }
        /// <summary>
        /// ガードせずにダメージを連続で受けた回数を取得する
        /// </summary>
        [IgnoreDataMember]
        [ReadOnlyAttribute(true)]
        [DisplayNameAttribute("ガードせずにダメージを連続で受けた回数")]
        public int noGuardDamageChain { get { return (PlayerDamageController != null) ? PlayerDamageController.noGuardDamageChain : 0; } }
        /// <summary>
        /// レーザーサイトが有効化中か
        /// </summary>
        public bool isLaserSightActive { get { return (PlayerGun != null && PlayerGun.isLaserSightActive); } }
        /// <summary>
        /// パッシブスキルのステータスで、近接武器の攻撃力の倍率を取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：近接武器の攻撃力の倍率")]
        public float passiveMeleeAttackRate
        {
            get
            {
                // The multiplier starts at 1 and the change rates are added to it, not multiplied.
                // For example, a common rate of 0.2, a melee rate of 0.1 and a dying rate of -0.5
                // give 1 + 0.2 + 0.1 - 0.5 = 0.8. The result is clamped at 0, and it is 1 when no
                // skill manager exists.
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    // 共通スキルを加算する
                    result += PlayerPassiveSkillManager.attackChangeRate;

                    // 近接武器のスキルを加算する
                    result += PlayerPassiveSkillManager.meleeAttackChangeRate;

                    // かすり傷状態か
                    if (isDying)
                    {
                        // 増減量を加算する
                        result += PlayerPassiveSkillManager.dyingAttackChangeRate;
                    }
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }
        /// <summary>
        /// パッシブスキルのステータスで、銃火器攻撃力の倍率を取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：銃火器攻撃力の倍率")]
        public float passiveGunAttackRate
        {
            get
            {
                // This is the same sum as the melee rate but without the melee-specific term. For
                // example, 1 + 0.2 - 0.5 = 0.7.
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    // 共通スキルを加算する
                    result += PlayerPassiveSkillManager.attackChangeRate;

                    // かすり傷状態か
                    if (isDying)
                    {
                        // 増減量を加算する
                        result += PlayerPassiveSkillManager.dyingAttackChangeRate;
                    }
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }
        /// <summary>
        /// パッシブスキルのステータスで、その他武器攻撃力の倍率を取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：その他武器攻撃力の倍率")]
        public float passiveOtherAttackRate
        {
            // Uses the same additive sum as passiveGunAttackRate. For example, a common rate of
            // -0.3 while dying, with a dying rate of -0.8, gives 1 - 0.3 - 0.8 = -0.1, which
            // clamps to 0.
            get
            {
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    // 共通スキルを加算する
                    result += PlayerPassiveSkillManager.attackChangeRate;

                    // かすり傷状態か
                    if (isDying)
                    {
                        // 増減量を加算する
                        result += PlayerPassiveSkillManager.dyingAttackChangeRate;
                    }
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }
        /// <summary>
        /// パッシブスキルのステータスで、スタン値の倍率を取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：スタン値の倍率")]
        public float passiveStunRate
        {
            // Only the common stun change rate is added, with no dying term. A rate of 0.5 gives
            // 1.5, and a rate of -1.5 gives 0 after the clamp.
            get
            {
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    // 共通スキルを加算する
                    result += PlayerPassiveSkillManager.stunChangeRate;
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、ダメージ量の倍率を取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：ダメージ量の倍率")]
        public float passiveDamageRate
        {
            // Same shape as the stun rate; a damage change rate of -0.25 gives 0.75.
            get
            {
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    // 共通スキルを加算する
                    result += PlayerPassiveSkillManager.damageChangeRate;
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、待機自動回復速度の倍率を取得
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：待機時の自動回復速度")]
        public float passiveIdleAutoRecoverySpeed
        {
            get
            {
                // A raw change value, not a rate, so the default without a skill manager is 0 and
                // it is not clamped.
                return (PlayerPassiveSkillManager == null) ? 0.0f : PlayerPassiveSkillManager.idleAutoRecoverySpeedChangeValue;
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、ガードによるダメージカット率の増減量を取得する
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：ガードによるダメージカット率の増減量")]
        public float passiveGuardDamageCutRateChangeValue
        {
            get
            {
                // Like the idle recovery speed, this is a raw change value. It defaults to 0 and
                // is not clamped, so a negative value from the manager passes straight through.
                return (PlayerPassiveSkillManager == null) ? 0.0f : PlayerPassiveSkillManager.guardDamageCutRateChangeValue;
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、移動速度の倍率を取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：移動速度の倍率")]
        public float passiveMoveSpeedRate
        {
            // Includes a dying term like the attack rates. A move rate of 0.1 and a dying move
            // rate of -0.3 give 1 + 0.1 - 0.3 = 0.8 while dying, and 1.1 otherwise.
            get
            {
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    // 共通スキルを加算する
                    result += PlayerPassiveSkillManager.moveSpeedChangeRate;

                    // かすり傷状態か
                    if (isDying)
                    {
                        // 増減量を加算する
                        result += PlayerPassiveSkillManager.dyingMoveSpeedChangeRate;
                    }
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、リロード速度の倍率を取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：リロード速度の倍率")]
        public float passiveReloadSpeedRate
        {
            // Reload speed has no dying term; a change rate of 0.2 gives 1.2.
            get
            {
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    // 増減量を加算する
                    result += PlayerPassiveSkillManager.reloadSpeedChangeRate;
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、攻撃ヒット時のタイムボーナスを取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：攻撃ヒット時のタイムボーナスの倍率")]
        public float passiveHitTimeBonusRate
        {
            // The hit and kill time-bonus rates follow the same 1-plus-rate shape with a clamp at
            // 0; for example, a rate of -0.4 gives 0.6.
            get
            {
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    result += PlayerPassiveSkillManager.hitTimeBonusChangeRate;
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、敵撃破時のタイムボーナスを取得(常時この値を倍率処理に掛け合わせる)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：敵撃破時のタイムボーナスの倍率")]
        public float passiveKillTimeBonusRate
        {
            // Reads its own change rate, separate from the hit bonus, so the two rates can differ.
            get
            {
                var result = 1.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    result += PlayerPassiveSkillManager.killTimeBonusChangeRate;
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、プレイヤー被ダメ時のタイムボーナスを取得(常時この値を引き算する)
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：ダメージ時のタイムボーナスの倍率")]
        public float passiveDamageTimeBonusRate
        {
            get
            {
                // This one starts from 0, not 1, because it is an amount rather than a multiplier.
                // With no skill manager it is 0, and negative sums are clamped to 0.
                var result = 0.0f;
                if (PlayerPassiveSkillManager != null)
                {
                    result += PlayerPassiveSkillManager.damageTimeBonusChangeRate;
                }

                // 0未満の場合は0に戻す
                return math.max(result, 0.0f);
            }
        }

        /// <summary>
        /// パッシブスキルのステータスで、銃弾の所持数を無限にするか
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：銃弾の所持数を無限にするか")]
        public bool isPassiveBulletStackNumInfinity { get
            {
                // Both infinity flags default to false when no skill manager exists.
                if (PlayerPassiveSkillManager != null) { return PlayerPassiveSkillManager.isBulletStackNumInfinity; }
                else { return false; }
            }
        }
        /// <summary>
        /// パッシブスキルのステータスで、精神刺激薬の効果時間を無限にするか
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("パッシブスキル：精神刺激薬の効果時間を無限にするか")]
        public bool isPassivePsychostimulantEffectInfinity { get
            {
                if (PlayerPassiveSkillManager != null) { return PlayerPassiveSkillManager.isPsychostimulantEffectInfinity; }
                else { return false; }
            }
        }

        /// <summary>
        /// ジョグが禁止されているか
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("ジョグが禁止されているか")]
        public bool isJogForbidden
        {
            get
            {
                // The four early checks run before the action switch: aiming, guarding, looking at
                // the tattoo and coughing each forbid jogging on their own.
                if (IsAim) { return true; }
                if (isGuard) { return true; }
                if (isLookAtTattoo) { return true; }
                if (isCough) { return true; }

                // CommonForceCodexEnd is not in this list, so jogging is allowed again once the
                // codex action reaches its end, while the menu and quick-slot checks still block
                // it.
                switch (upperActionID)
                {
                    case PlayerDefine.UpperActionID.CommonForceCodexStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexIdle:
                    case PlayerDefine.UpperActionID.CommonForceCodexMove:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstallStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexInstall:
                    case PlayerDefine.UpperActionID.CommonForceCodexOperation:
                        return true;
                    default:
                        break;
                }

                return false;
            }
        }
        /// <summary>
        /// 刺青を見るアクションがリクエストされているかを取得
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("刺青を見るアクションがリクエストされているか")]
        public bool isLookAtTattooActionRequested { get
            {
                if (PlayerOrder == null) { return false; }  // プレイヤーオーダー未設定
                return PlayerOrder.isLookAtTattooActionRequested;
            }
        }

        /// <summary>
        /// 咳をするアクションがリクエストされているか
        /// </summary>
        [ReadOnlyAttribute(true)]
        [IgnoreDataMember]
        [DisplayNameAttribute("咳をするアクションがリクエストされているか")]
        public bool isCoughActionRequested { get
            {
                if (PlayerOrder == null) { return false; }  // プレイヤーオーダー未設定
                return PlayerOrder.isCoughActionRequested;
            }
        }
        /// <summary>
        /// True when any upper-body layer reports that a transition to guard is possible.
        /// </summary>
        private bool hasTransitionToGuard { get { return (
            (PlayerHands != null && PlayerHands.hasTransitionToGuard) ||
            (PlayerMelee != null && PlayerMelee.hasTransitionToGuard) ||
            (PlayerGun != null && PlayerGun.hasTransitionToGuard) ||
            (PlayerItem != null && PlayerItem.hasTransitionToGuard)
        ); } }
        /// <summary>
        /// The second hasItem argument is passed as false for each of the three remedy sizes.
        /// </summary>
        private bool hasRemedy { get { return (
            Inventory != null && 
            (
                Inventory.hasItem(ItemID.RemedyS.ToString(), false) ||
                Inventory.hasItem(ItemID.RemedyM.ToString(), false) ||
                Inventory.hasItem(ItemID.RemedyL.ToString(), false)
            )
        ); } }


        /// <summary>
        /// 起き上がる動作を入力しているか
        /// </summary>
        public bool isStandUpAccepted
        {
            get
            {
                // The no-control check comes first, so a stand-up input is ignored during game
                // over even when movement reports it.
                if(IsPlayerNoneOperatable) { return false; }

                if (PlayerMovement == null || !PlayerMovement.isStandUpTried) { return false; } // 起き上がり入力をしていない
                return true;
            }
        }
        /// <summary>
        /// 防御動作を入力しているか
        /// </summary>
        public bool isGuardAccepted
        {
            get
            {
                if (IsPlayerNoneOperatable) { return false; }

                // Any of the four layers reporting a guard transition is enough. Unlike the guard
                // command permitter, this does not check death, the weapon or the guard-forbidden
                // flag.
                if (!hasTransitionToGuard) { return false; }    // 防御アクションへの移行条件が成立していない
                return true;
            }
        }
        /// <summary>
        /// [医薬品][ヨウ化カリウム][リジェネ薬]を使用するかを取得
        /// </summary>
        public bool isUseRemedyAccepted
        {
            get
            {
                if (IsPlayerNoneOperatable) { return false; }

                // Health at or above max rejects the remedy before the item-use and inventory
                // checks run.
                if (maxHealth <= health) { return false; }  // 体力満杯
                if (PlayerWeaponChange == null || !PlayerWeaponChange.isUseItemTried) { return false; }    // 使用アイテム変更を行っていない
                if (!hasRemedy) { return false; }           // [医薬品][ヨウ化カリウム][リジェネ薬]を1個も持っていない
                return true;
            }
        }

        /// <summary>
        /// Component references are gathered in awake so that getters work from the first frame.
        /// Any getter that runs before this sees null references and falls back to its null
        /// default.
        /// </summary>
        protected override void doAwake()
        {
            // base.doAwake runs first, so the base class is set up before the fields are gathered.
            base.doAwake();

            // コンポーネントを参照しておく
            gatherComponents();
        }
        /// <summary>
        /// Each permitter registered here is called by the CommandUpdater to accept or reject a
        /// command. The permitters read the component fields, so gatherComponents must already have
        /// run.
        /// </summary>
        protected override void doStart()
        {
            // base.doStart runs first, then the permitters are registered; registering needs the
            // Commander gathered in awake.
            base.doStart();

            if (Commander != null)
            {
                // Walk is registered under the common command IDs, and the other eight commands
                // use player command IDs. Each ID maps to one permitter method below.
                Commander.setInternalCommandPermitter((app.Command.CommonID.Walk), isMoveCommandAcceptable);
                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.Crouch), isCrouchCommandAcceptable);

                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.AttackRight), isAttackRightCommandAcceptable);
                // AttackRight and AttackRightOn share one permitter, so both obey the same
                // attack-forbidden rule.
                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.AttackRightOn), isAttackRightCommandAcceptable);
                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.Reload), isReloadCommandAcceptable);
                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.Guard), isGuardCommandAcceptable);
                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.Aim), isAimCommandAcceptable);

                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.SwitchHandLight), isSwitchHandLightCommandAcceptable);

                Commander.setInternalCommandPermitter((app.Command.PlayerCommandID.Detonate), isDetonateCommandAcceptable);
            }

            // リスタートをFSMで受けられるように設定
            MotionManager.isExecuteFsmOnOwnerRestart = true;
        }

        /// <summary>
        /// Only Walk, AttackRight and Detonate are cleared here, even though start registers nine
        /// permitters.
        /// </summary>
        protected override void doOnDestroy()
        {
            // The base teardown runs first, then the permitters are cleared while Commander is
            // still set, and the fields are released last. Releasing earlier would leave Commander
            // null and skip the clear.
            base.doOnDestroy();

            if (Commander != null)
            {
                Commander.clearInternalCommandPermitter((app.Command.CommonID.Walk));
                Commander.clearInternalCommandPermitter((app.Command.PlayerCommandID.AttackRight));
                Commander.clearInternalCommandPermitter((app.Command.PlayerCommandID.Detonate));
            }

            // コンポーネントを参照をクリアしておく
            releaseComponents();
        }
        /// <summary>
        /// プレイヤーの移動速度を元の計算方法で取得する（移動制限が掛かっていても元の移動速度を返す）
        /// </summary>
        /// <param name="moveDirection">移動する向きの単位ベクトル</param>
        /// <param name="sensitivity">移動感度</param>
        public float getOriginalMoveSpeed(float moveDirection, float sensitivity = 1.0f)
        {
            // Reads PlayerMovement without a null check, so calling this before awake or after
            // destroy fails.
            return PlayerMovement.getMoveSpeed(moveDirection, sensitivity);
        }

        /// <summary>
        /// Every permitter checks isSetExternalTask first. While an external animation task is set,
        /// the command is accepted before the no-control and dead checks are reached.
        /// </summary>
        private bool isMoveCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return true; }   // アニメーション再生

            // Each permitter follows the same order: external task, then no-control, then its
            // specific checks. Walk is refused only for no control or death, so damage does not
            // block it, unlike crouch.
            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            if (IsDead) { return false; }   // 死亡しているか
            return true;
        }

        private bool isCrouchCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return true; }   // アニメーション再生

            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            if (IsDamage || IsDead) { return false; }   // ダメージを受けているか、もしくは死亡しているか

            // The movement component has the final say on crouching, and this line reads
            // PlayerMovement directly.
            if (!PlayerMovement.IsCrouchCommandAcceptable) { return false; }    // 座る動作をしている
            return true;
        }

        private bool isAttackRightCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return true; }   // アニメーション再生

            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            // The attack-forbidden flag applies only when PlayerOrder exists, and death is not
            // checked for attacks.
            if (PlayerOrder != null && PlayerOrder.isAttackForbidden) { return false; }         // 攻撃が禁止
            return true;
        }
        private bool isReloadCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return true; }   // アニメーション再生

            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            // Reload is blocked only by the no-control state.
            return true;
        }
        private bool isGuardCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return true; }   // アニメーション再生

            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            if (IsDead) { return false; }                   // 死んでいる状態
            if (PlayerOrder != null && PlayerOrder.isGuardForbidden) { return false; }  // ガードが禁止
            // The equipped right-hand weapon is checked last, after the general no-control, dead
            // and forbidden rules. Weapons other than Hand and Timebomb fall through to accept.
            switch (EquipManager.equipWeaponIdRight)
            {
                // With bare hands, guarding is refused while the left arm is in hemostasis;
                // otherwise the check falls through and the guard is accepted.
                case WeaponID.Hand:
                    if (isLArmHemostasis) { return false; } // 左腕応急処置中
                    break;

                // 着火中のタイムボムはガードできない
                case WeaponID.Timebomb:
                    return false;
            }

            return true;
        }
        private bool isAimCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return true; }   // アニメーション再生

            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            if (IsDead) { return false; }   // 死亡しているか

            if (PlayerOrder != null && PlayerOrder.isAimForbidden) { return false; }    // 構えが禁止
            return true;
        }
        private bool isSwitchHandLightCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return true; }   // アニメーション再生

            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            if (IsDead) { return false; }   // 死亡しているか
            return true;
        }
        /// <summary>
        /// Detonate is the one permitter that rejects during an external animation task rather than
        /// accepting.
        /// </summary>
        private bool isDetonateCommandAcceptable()
        {
            if (MotionManager.isSetExternalTask) { return false; }   // アニメーション再生

            if (IsPlayerNoneOperatable) { return false; }   //プレイヤーの操作が不可能
            if (IsDead) { return false; }   // 死亡しているか
            return true;
        }

        private void gatherComponents()
        {
            // Every lookup targets this object's own GameObject, so the status sees only the
            // components attached alongside it.
            Commander = GameObject.getComponent<CommandUpdater>();
            PlayerCamera = GameObject.getComponent<PlayerCamera>();
            PlayerMovement = GameObject.getComponent<PlayerMovement>();
            PlayerHands = GameObject.getComponent<PlayerHands>();
            PlayerMelee = GameObject.getComponent<PlayerMelee>();
            PlayerGun = GameObject.getComponent<PlayerGun>();
            PlayerItem = GameObject.getComponent<PlayerItem>();
            PlayerLArmDamage = GameObject.getComponent<PlayerLArmDamage>();
            PlayerWeaponChange = GameObject.getComponent<PlayerWeaponChange>();
            PlayerHandLight = GameObject.getComponent<PlayerHandLight>();
            PlayerDamageController = GameObject.getComponent<PlayerDamageController>();
            PlayerMotionController = GameObject.getComponent<PlayerMotionController>();
            PlayerGenomeCodexController = GameObject.getComponent<PlayerGenomeCodexController>();
            PlayerPassiveSkillManager = GameObject.getComponent<PlayerPassiveSkillManager>();
            PlayerOrder = GameObject.getComponent<PlayerOrder>();
            EquipManager = GameObject.getComponent<EquipManager>();
            Inventory = GameObject.getComponent<Inventory>();
        }
        private void releaseComponents()
        {
            // Nulling the references sends later getter calls to their null fallbacks instead of
            // reading the released components.
            Commander = null;
            PlayerCamera = null;
            PlayerMovement = null;
            PlayerHands = null;
            PlayerMelee = null;
            PlayerGun = null;
            PlayerItem = null;
            PlayerLArmDamage = null;
            PlayerWeaponChange = null;
            PlayerHandLight = null;
            PlayerDamageController = null;
            PlayerMotionController = null;
            PlayerGenomeCodexController = null;
            PlayerPassiveSkillManager = null;
            PlayerOrder = null;
            EquipManager = null;
            Inventory = null;
        }

        /// <summary>
        /// Reuses one cached PlayerSaveDataClass and fills it in place, so every caller gets the
        /// same instance. Callers that need a snapshot should call Clone on it.
        /// </summary>
        public PlayerSaveDataClass getPlayerSaveData()
        {
            // Created lazily on the first save. Because PlayerSaveData is public, a value assigned
            // from outside is reused and overwritten in place.
            if(PlayerSaveData == null) { PlayerSaveData = new PlayerSaveDataClass(); }

            // プレイヤーの位置と回転を更新
            PlayerSaveData.Position = GameObject.Transform.Position;
            // Position and rotation are refreshed on every call, whatever other components exist.
            PlayerSaveData.Rotation = GameObject.Transform.Rotation;

            if (PlayerDamageController != null)
            {
                // 注射器の効果レベル
                PlayerSaveData.StimulantLevel = PlayerDamageController.stimulantLevel;
                // Health and stimulant level are stored only when a PlayerDamageController exists.
                // Otherwise the previous values in the cached object are kept.
                PlayerSaveData.Health = PlayerDamageController.health;

                // PlayerDamageController
                PlayerDamageController.save(ref PlayerSaveData.PlayerDamageControllerSaveData);
            }

            if(PlayerMotionController!=null)
            {
                // The depressant level comes from the motion controller, separately from the
                // stimulant level.
                PlayerSaveData.DepressantLevel = PlayerMotionController.depressantLevel;
            }

            // GameObject
            PlayerSaveData.IsUpdate = GameManager.getUpdateSelf(GameObject);
            // The update flag comes from GameManager, while the draw flag is read from the
            // GameObject itself; setPlayerSaveData restores them the same way.
            PlayerSaveData.IsDraw = GameObject.DrawSelf;

            if (PlayerHandLight != null)
            {
                PlayerHandLight.save(ref PlayerSaveData.PlayerHandLightSaveData);
            }

            // The returned object is the cached field itself.
            return PlayerSaveData;
        }

        /// <summary>
        /// The ordering here matters. Position, rotation, stimulant, health and depressant are
        /// pushed through PlayerOrder before its restart. Damage and hand-light state are loaded
        /// after the restart, so the restart does not overwrite them. If PlayerOrder is missing,
        /// the transform, camera, stimulant, health and depressant values in savedata are not
        /// applied at all.
        /// </summary>
        public void setPlayerSaveData(PlayerSaveDataClass savedata)
        {
            if (PlayerOrder != null)
            {
                // 物理コンポーネントを参照しておく
                var characterController = GameObject.getComponent<via.physics.CharacterController>();
                if(characterController != null)
                {
                    GameObject.Transform.Position = savedata.Position;
                    GameObject.Transform.Rotation = savedata.Rotation;
                    // The transform is written directly, then warp is called so the character
                    // controller takes the new pose rather than treating it as movement. This only
                    // happens when a CharacterController exists.
                    characterController.warp();
                }

                // カメラの位置と回転を更新
                PlayerOrder.setPositionWithCamera(savedata.Position);
                // These camera-aware setters run whether or not a CharacterController was found.
                PlayerOrder.setRotationWithCamera(savedata.Rotation);

                // 注射器のレベル
                PlayerOrder.setStimulantLevel(savedata.StimulantLevel);

                // Health is applied through PlayerOrder, not written to PlayerDamageController;
                // the damage controller's own save data is loaded afterwards.
                PlayerOrder.setHealth(savedata.Health);

                PlayerOrder.setDepressantLevel(savedata.DepressantLevel);

                // 一度リスタートする
                PlayerOrder.restart();
            }

            // Runs whether or not PlayerOrder exists.
            if (PlayerDamageController != null)
            {
                // PlayerDamageController
                PlayerDamageController.load(savedata.PlayerDamageControllerSaveData);
            }

            // プレイヤーのハンドライトを復元する
            if (PlayerHandLight != null)
            {
                PlayerHandLight.load(savedata.PlayerHandLightSaveData);
            }

            // GameObject
            GameManager.setUpdateSelf(GameObject, savedata.IsUpdate);
            // The update and draw flags are restored last, after every component load, and they
            // apply even without PlayerOrder.
            GameObject.DrawSelf = savedata.IsDraw;

        }

        /// <summary>
        /// プレイヤーのスタンプの保存データを取得
        /// </summary>
        /// <returns>プレイヤーのスタンプの保存データクラス</returns>
        public PlayerStampSaveDataClass getPlayerStampSaveData()
        {
            // Uses the same lazy creation and in-place reuse as getPlayerSaveData.
            if (PlayerStampSaveData == null) { PlayerStampSaveData = new PlayerStampSaveDataClass(); }

            if (PlayerOrder != null)
            {
                // Passed by ref so that PlayerOrder can fill or replace StampData. Without
                // PlayerOrder, the previous StampData is returned unchanged.
                PlayerOrder.saveStamps(ref PlayerStampSaveData.StampData);
            }

            return PlayerStampSaveData;
        }

        /// <summary>
        /// プレイヤーのスタンプの保存データをプレイヤーに反映する
        /// </summary>
        /// <param name="savedata">プレイヤーのスタンプの保存データクラス</param>
        public void setPlayerStampSaveData(PlayerStampSaveDataClass savedata)
        {
            // Nothing is applied without PlayerOrder. When it exists, the stamps are set and then
            // a restart is done.
            if (PlayerOrder != null)
            {
                // StampData is passed as it is, and it can be null if it was never saved.
                PlayerOrder.setStamps(savedata.StampData);

                // 位置などを変えた後は一度リスタートする
                PlayerOrder.restart();
            }
        }
    }
}
