/*
 * Collects the identifiers that the player animation code shares: numeric layer indices, a joint
 * mask ID and a joint group, hashed motion variables, motion tags and animator keys, full
 * state-name strings, and enums that number base-body and upper-body actions. No method runs here;
 * the only work is computing hashes in static readonly field initializers, which the runtime
 * completes for each nested class before any of its static fields is first read. Four key spaces
 * sit side by side: plain numbers, str.makeHash values, MotionDelegate.makeHash values and raw
 * strings. A value is only meaningful against values from the same space. The tag, state and
 * action-ID tables use parallel names but do not map one to one, so any lookup that crosses tables
 * has to handle names that the other table lacks.
 */
using app;
using via;

namespace app
{
    /// <summary>
    /// Holds only nested types, constants and static fields, with no instance members or methods,
    /// so every use is a qualified read such as PlayerDefine.Layer.Body. The const members are
    /// compiled into each caller, so code in another assembly keeps an old value until it is
    /// rebuilt. The static readonly hashes, by contrast, are read at run time.
    /// </summary>
    public static class PlayerDefine
    {
        /// <summary>
        /// The mask is selected by a numeric ID, so this constant must equal the ID the engine
        /// assigns to that mask.
        /// </summary>
        public static class JointMaskID
        {
            /// <summary>
            /// Declared as uint, like the Layer indices, but it lives in a separate key space.
            /// Passing it where a layer index is expected would compile but would address the wrong
            /// thing.
            /// </summary>
            public const uint ShakeCamera = 145u;
        }

        /// <summary>
        /// This nested class has the same simple name as via.motion.JointGroup. Inside PlayerDefine
        /// the plain name JointGroup resolves to this nested class, which is why the field below
        /// spells out the engine type with its full namespace. Shortening it to JointGroup would
        /// point at this class and no longer compile.
        /// </summary>
        public static class JointGroup
        {
            /// <summary>
            /// Group3 of the engine's JointGroup type.
            /// </summary>
            public static via.motion.JointGroup NoInterpolation = via.motion.JointGroup.Group3;
        }

        /// <summary>
        /// These are layer indices, numbered 0 through 10. Each index must stay unique, because two
        /// names with the same value would drive the same layer.
        /// </summary>
        public static class Layer
        {
            /// <summary>
            /// Each index is a const, so it can serve as a switch case label, as an array index, or
            /// in another constant expression without any run-time lookup.
            /// </summary>
            public const uint Body = 0u;

            /// <summary>
            /// RArm, LArm and RHand hold the distinct values 1, 2 and 3, so a right-side layer and
            /// a left-side layer can be driven independently.
            /// </summary>
            public const uint RArm = 1u;

            public const uint LArm = 2u;

            public const uint RHand = 3u;

            /// <summary>
            /// TouchWall is layer index 4, while TouchType.Wall further down is the enum value 1.
            /// The two share a word but not a key space, so neither one can stand in for the other.
            /// </summary>
            public const uint TouchWall = 4u;

            /// <summary>
            /// PosturalCamera (5) and DamageCamera (6) are separate layer indices, so each can be
            /// set on its own without disturbing the other.
            /// </summary>
            public const uint PosturalCamera = 5u;

            public const uint DamageCamera = 6u;

            /// <summary>
            /// AddBlend sits at index 7, between the camera layers and WeaponUpper. The indices are
            /// plain numbers, so their order carries no meaning beyond the values themselves.
            /// </summary>
            public const uint AddBlend = 7u;

            public const uint WeaponUpper = 8u;

            public const uint ArmReference = 9u;

            /// <summary>
            /// ExternalShakeCamera is the highest index, 10. ExternalShakeBankID (1) and
            /// ExternalShakeType sit outside this class and use their own numbering.
            /// </summary>
            public const uint ExternalShakeCamera = 10u;
        }

        /// <summary>
        /// A compile-time uint declared directly in PlayerDefine, not inside Layer. It is a
        /// different member from OperationLayer.LayerNum, which has the value 3. Within the
        /// OperationLayer enum body the plain name LayerNum means the enum member, so code there
        /// has to write PlayerDefine.LayerNum to reach this one.
        /// </summary>
        public const uint LayerNum = 10u;

        /// <summary>
        /// This is a bank identifier paired with the external shake camera. It is a plain uint, not
        /// a layer index.
        /// </summary>
        public const uint ExternalShakeBankID = 1u;

        /// <summary>
        /// Uses str.makeHash, the same function that AnimHash uses, so these values share a key
        /// space with AnimHash.Fsm and AnimHash.Param and can be compared with them. They must not
        /// be compared with MotionTag values, which come from MotionDelegate.makeHash.
        /// </summary>
        public static class MotionVariable
        {
            /// <summary>
            /// These fields are static readonly rather than const because the hash is computed when
            /// the class is initialized. That also means they cannot be used as case labels in a
            /// switch; compare them with if/else or use them as dictionary keys.
            /// </summary>
            public static readonly uint fDescendDirection = str.makeHash("fDescendDirection");

            /// <summary>
            /// The hash is taken from the exact text, including letter case, so "fproneMoveSpeed"
            /// would give a different key.
            /// </summary>
            public static readonly uint fProneMoveSpeed = str.makeHash("fProneMoveSpeed");

            /// <summary>
            /// fAttackSpeedRate and AnimHash.Param.fAttackDirection are different strings and so
            /// give unrelated keys, even though both concern attacks.
            /// </summary>
            public static readonly uint fAttackSpeedRate = str.makeHash("fAttackSpeedRate");
        }

        /// <summary>
        /// The value is a count of frames, not seconds. It is a float so it can be compared
        /// directly with float frame positions.
        /// </summary>
        public static readonly float ReleaseCameraFrameBeforeEnd = 30f;

        /// <summary>
        /// The length in frames of the put-away motion. It is a float for the same reason as the
        /// constant above.
        /// </summary>
        public static readonly float PutWeaponAwayTotalFrame = 20f;

        /// <summary>
        /// Every tag here is hashed with MotionDelegate.makeHash, while MotionVariable and AnimHash
        /// use str.makeHash. The two are separate hash functions, so a value from one table must
        /// never be compared with a value from the other.
        /// </summary>
        public static class MotionTag
        {
            /// <summary>
            /// The hash is taken from the literal text, so a misspelt string still compiles but
            /// never matches the tag it was meant for. The string has to stay identical to the tag
            /// name set on the motion.
            /// </summary>
            public static readonly uint Idle = MotionDelegate.makeHash("Idle");

            /// <summary>
            /// A static class's field initializers run in textual order during type initialization.
            /// Reading any single tag therefore computes every hash in this class at that point,
            /// not one hash per field on demand.
            /// </summary>
            public static readonly uint Move = MotionDelegate.makeHash("Move");

            /// <summary>
            /// JogEndL and JogEndR are separate tags, but BaseActionID has only JogEnd = 3. Once a
            /// motion is reduced to its action ID, the side is known only from the tag.
            /// </summary>
            public static readonly uint JogEndL = MotionDelegate.makeHash("JogEndL");

            public static readonly uint JogEndR = MotionDelegate.makeHash("JogEndR");

            /// <summary>
            /// TurnL and TurnR likewise share the single BaseActionID.Turn = 4.
            /// </summary>
            public static readonly uint TurnL = MotionDelegate.makeHash("TurnL");

            public static readonly uint TurnR = MotionDelegate.makeHash("TurnR");

            /// <summary>
            /// The prone tags use the same literals as the StateName constants of the same name.
            /// For these base-layer motions the tag value equals MotionDelegate.makeHash applied to
            /// the StateName string.
            /// </summary>
            public static readonly uint ProneIdle = MotionDelegate.makeHash("ProneIdle");

            public static readonly uint ProneMove = MotionDelegate.makeHash("ProneMove");

            public static readonly uint ProneTurnL = MotionDelegate.makeHash("ProneTurnL");

            public static readonly uint ProneTurnR = MotionDelegate.makeHash("ProneTurnR");

            /// <summary>
            /// Only the prone stance has a TurnEnd tag. The supine group ends with SupineTurnL and
            /// SupineTurnR.
            /// </summary>
            public static readonly uint ProneTurnEnd = MotionDelegate.makeHash("ProneTurnEnd");

            public static readonly uint SupineIdle = MotionDelegate.makeHash("SupineIdle");

            public static readonly uint SupineMove = MotionDelegate.makeHash("SupineMove");

            public static readonly uint SupineTurnL = MotionDelegate.makeHash("SupineTurnL");

            public static readonly uint SupineTurnR = MotionDelegate.makeHash("SupineTurnR");

            /// <summary>
            /// There are two entry tags into prone, from standing and from crouching, but
            /// BaseActionID has only ToProne = 15 for both.
            /// </summary>
            public static readonly uint StandToProne = MotionDelegate.makeHash("StandToProne");

            public static readonly uint CrouchToProne = MotionDelegate.makeHash("CrouchToProne");

            /// <summary>
            /// The exits from prone keep their target stance in the tag. BaseActionID has
            /// ProneToStand = 12 and no ProneToCrouch member.
            /// </summary>
            public static readonly uint ProneToStand = MotionDelegate.makeHash("ProneToStand");

            public static readonly uint ProneToCrouch = MotionDelegate.makeHash("ProneToCrouch");

            /// <summary>
            /// The supine exits mirror the prone ones. BaseActionID has SupineToStand = 13 and no
            /// supine-to-crouch member.
            /// </summary>
            public static readonly uint SupineToStand = MotionDelegate.makeHash("SupineToStand");

            public static readonly uint SupineToCrouch = MotionDelegate.makeHash("SupineToCrouch");

            /// <summary>
            /// ClimbOn, ClimbOver and ClimbCancel line up with BaseActionID 16, 17 and 18.
            /// </summary>
            public static readonly uint ClimbOn = MotionDelegate.makeHash("ClimbOn");

            public static readonly uint ClimbOver = MotionDelegate.makeHash("ClimbOver");

            public static readonly uint ClimbCancel = MotionDelegate.makeHash("ClimbCancel");

            /// <summary>
            /// ClimbOverDescend is a tag of its own. BaseActionID has a single Descend = 19 for the
            /// descending motions.
            /// </summary>
            public static readonly uint ClimbOverDescend = MotionDelegate.makeHash("ClimbOverDescend");

            public static readonly uint Descend = MotionDelegate.makeHash("Descend");

            public static readonly uint CrouchDescend = MotionDelegate.makeHash("CrouchDescend");

            /// <summary>
            /// FallStart and Fall are two tags, but BaseActionID has only Fall = 20.
            /// </summary>
            public static readonly uint FallStart = MotionDelegate.makeHash("FallStart");

            public static readonly uint Fall = MotionDelegate.makeHash("Fall");

            /// <summary>
            /// The landing tags are LandLow, LandWater and CrouchLand. StateName also lists
            /// LandHigh, which has no tag in this table. BaseActionID groups landing under Land =
            /// 21.
            /// </summary>
            public static readonly uint LandLow = MotionDelegate.makeHash("LandLow");

            public static readonly uint LandWater = MotionDelegate.makeHash("LandWater");

            public static readonly uint CrouchLand = MotionDelegate.makeHash("CrouchLand");

            /// <summary>
            /// GuardDamage has no prefix, which keeps it apart from the group-prefixed
            /// HandsGuardDamage, MeleeGuardDamage, GunGuardDamage and ItemGuardDamage tags further
            /// down.
            /// </summary>
            public static readonly uint GuardDamage = MotionDelegate.makeHash("GuardDamage");

            /// <summary>
            /// The M series uses five directions: LF, RF, L, R and B. StateName also lists an S
            /// series, DamageS_*, which has no tags here.
            /// </summary>
            public static readonly uint DamageM_LF = MotionDelegate.makeHash("DamageM_LF");

            public static readonly uint DamageM_RF = MotionDelegate.makeHash("DamageM_RF");

            public static readonly uint DamageM_L = MotionDelegate.makeHash("DamageM_L");

            public static readonly uint DamageM_R = MotionDelegate.makeHash("DamageM_R");

            public static readonly uint DamageM_B = MotionDelegate.makeHash("DamageM_B");

            /// <summary>
            /// The L series repeats the same five direction suffixes. All ten M and L damage tags
            /// come under BaseActionID.Damage = 22.
            /// </summary>
            public static readonly uint DamageL_LF = MotionDelegate.makeHash("DamageL_LF");

            public static readonly uint DamageL_RF = MotionDelegate.makeHash("DamageL_RF");

            public static readonly uint DamageL_L = MotionDelegate.makeHash("DamageL_L");

            public static readonly uint DamageL_R = MotionDelegate.makeHash("DamageL_R");

            public static readonly uint DamageL_B = MotionDelegate.makeHash("DamageL_B");

            /// <summary>
            /// Prone damage has one tag. Supine damage has four, using F, L, R and B rather than
            /// the LF/RF pair of the standing series.
            /// </summary>
            public static readonly uint ProneDamage = MotionDelegate.makeHash("ProneDamage");

            public static readonly uint SupineDamage_F = MotionDelegate.makeHash("SupineDamage_F");

            public static readonly uint SupineDamage_L = MotionDelegate.makeHash("SupineDamage_L");

            public static readonly uint SupineDamage_R = MotionDelegate.makeHash("SupineDamage_R");

            public static readonly uint SupineDamage_B = MotionDelegate.makeHash("SupineDamage_B");

            /// <summary>
            /// The blow tags use F, L, R and B, the same order as BaseActionID BlowDamageF 25
            /// through BlowDamageB 28.
            /// </summary>
            public static readonly uint BlowDamage_F = MotionDelegate.makeHash("BlowDamage_F");

            public static readonly uint BlowDamage_L = MotionDelegate.makeHash("BlowDamage_L");

            public static readonly uint BlowDamage_R = MotionDelegate.makeHash("BlowDamage_R");

            public static readonly uint BlowDamage_B = MotionDelegate.makeHash("BlowDamage_B");

            /// <summary>
            /// There is one ladder tag, while StateName and ReturnState each list four ladder
            /// variants, L, R, SlantingL and SlantingR. A check on this tag alone does not tell
            /// them apart.
            /// </summary>
            public static readonly uint BlowDamage_Ladder = MotionDelegate.makeHash("BlowDamage_Ladder");

            /// <summary>
            /// BlowFall_F to BlowFall_B correspond to BaseActionID 30 to 33, in the same F, L, R, B
            /// order.
            /// </summary>
            public static readonly uint BlowFall_F = MotionDelegate.makeHash("BlowFall_F");

            public static readonly uint BlowFall_L = MotionDelegate.makeHash("BlowFall_L");

            public static readonly uint BlowFall_R = MotionDelegate.makeHash("BlowFall_R");

            public static readonly uint BlowFall_B = MotionDelegate.makeHash("BlowFall_B");

            /// <summary>
            /// There are four BlowLand tags, but BaseActionID keeps a single BlowLand = 34, so the
            /// direction is lost at that level.
            /// </summary>
            public static readonly uint BlowLand_F = MotionDelegate.makeHash("BlowLand_F");

            public static readonly uint BlowLand_L = MotionDelegate.makeHash("BlowLand_L");

            public static readonly uint BlowLand_R = MotionDelegate.makeHash("BlowLand_R");

            public static readonly uint BlowLand_B = MotionDelegate.makeHash("BlowLand_B");

            /// <summary>
            /// StaggerDamage is the base-layer tag. StateName also has prefixed versions such as
            /// Hands.StaggerDamage and Melee.StaggerDamage, and this table has no tag for them.
            /// </summary>
            public static readonly uint StaggerDamage = MotionDelegate.makeHash("StaggerDamage");

            /// <summary>
            /// FireDamage and AcidDamage are single tags with no direction.
            /// </summary>
            public static readonly uint FireDamage = MotionDelegate.makeHash("FireDamage");

            public static readonly uint AcidDamage = MotionDelegate.makeHash("AcidDamage");

            /// <summary>
            /// Standing death has only F and B tags. CrouchDead, ProneDead and SupineDead are per
            /// stance, and BaseActionID has just Dead = 35 for all of them.
            /// </summary>
            public static readonly uint Dead_F = MotionDelegate.makeHash("Dead_F");

            public static readonly uint Dead_B = MotionDelegate.makeHash("Dead_B");

            public static readonly uint CrouchDead = MotionDelegate.makeHash("CrouchDead");

            public static readonly uint ProneDead = MotionDelegate.makeHash("ProneDead");

            public static readonly uint SupineDead = MotionDelegate.makeHash("SupineDead");

            /// <summary>
            /// Blow deaths run Start, loop and End, each in F, L, R and B. BaseActionID numbers the
            /// Start (36–39) and loop (40–43) phases but has no End members.
            /// </summary>
            public static readonly uint BlowDeadStart_F = MotionDelegate.makeHash("BlowDeadStart_F");

            public static readonly uint BlowDeadStart_L = MotionDelegate.makeHash("BlowDeadStart_L");

            public static readonly uint BlowDeadStart_R = MotionDelegate.makeHash("BlowDeadStart_R");

            public static readonly uint BlowDeadStart_B = MotionDelegate.makeHash("BlowDeadStart_B");

            public static readonly uint BlowDead_F = MotionDelegate.makeHash("BlowDead_F");

            public static readonly uint BlowDead_L = MotionDelegate.makeHash("BlowDead_L");

            public static readonly uint BlowDead_R = MotionDelegate.makeHash("BlowDead_R");

            public static readonly uint BlowDead_B = MotionDelegate.makeHash("BlowDead_B");

            /// <summary>
            /// The BlowDeadEnd tags have no BaseActionID counterpart, so they can only be
            /// identified by their tag.
            /// </summary>
            public static readonly uint BlowDeadEnd_F = MotionDelegate.makeHash("BlowDeadEnd_F");

            public static readonly uint BlowDeadEnd_L = MotionDelegate.makeHash("BlowDeadEnd_L");

            public static readonly uint BlowDeadEnd_R = MotionDelegate.makeHash("BlowDeadEnd_R");

            public static readonly uint BlowDeadEnd_B = MotionDelegate.makeHash("BlowDeadEnd_B");

            /// <summary>
            /// CureLeg is the last base-body tag and matches BaseActionID.CureLeg = 44. StateName
            /// splits it into CureLegLong and CureLegShort.
            /// </summary>
            public static readonly uint CureLeg = MotionDelegate.makeHash("CureLeg");

            /// <summary>
            /// From here on the tags cover upper-body motions. Their names line up with the Common
            /// entries of UpperActionID.
            /// </summary>
            public static readonly uint UseBaseLayer = MotionDelegate.makeHash("UseBaseLayer");

            /// <summary>
            /// RemoveWeapon has a StateName entry but no Common member in UpperActionID.
            /// </summary>
            public static readonly uint RemoveWeapon = MotionDelegate.makeHash("RemoveWeapon");

            /// <summary>
            /// Prone here is the upper-body tag that matches UpperActionID.CommonProne = 2. It is a
            /// different tag from ProneIdle and the other base-body prone tags.
            /// </summary>
            public static readonly uint Prone = MotionDelegate.makeHash("Prone");

            /// <summary>
            /// UseItem matches CommonUseItem = 3. StateName has no UseItem constant, and ItemUse
            /// further down is a separate tag.
            /// </summary>
            public static readonly uint UseItem = MotionDelegate.makeHash("UseItem");

            /// <summary>
            /// UseRemedy matches CommonUseRemedy = 4. StateName also has UseRemedySp, UseStimulant
            /// and UseDepressant, which have no tags here.
            /// </summary>
            public static readonly uint UseRemedy = MotionDelegate.makeHash("UseRemedy");

            public static readonly uint UseGlasses = MotionDelegate.makeHash("UseGlasses");

            public static readonly uint UseGlassesEnd = MotionDelegate.makeHash("UseGlassesEnd");

            /// <summary>
            /// The Long and Short tags both come under the single
            /// UpperActionID.CommonUseRemedyCureLeg = 7.
            /// </summary>
            public static readonly uint UseRemedyCureLegLong = MotionDelegate.makeHash("UseRemedyCureLegLong");

            public static readonly uint UseRemedyCureLegShort = MotionDelegate.makeHash("UseRemedyCureLegShort");

            /// <summary>
            /// HandLightOn has a StateName entry but no UpperActionID member.
            /// </summary>
            public static readonly uint HandLightOn = MotionDelegate.makeHash("HandLightOn");

            /// <summary>
            /// DownWeaponStart and DownWeapon match Common 8 and 9. DownCodexStart sits between
            /// them in the source but has no ID of its own.
            /// </summary>
            public static readonly uint DownWeaponStart = MotionDelegate.makeHash("DownWeaponStart");

            public static readonly uint DownCodexStart = MotionDelegate.makeHash("DownCodexStart");

            public static readonly uint DownWeapon = MotionDelegate.makeHash("DownWeapon");

            /// <summary>
            /// The four Inventory tags match Common 10 to 13 in the same order.
            /// </summary>
            public static readonly uint Inventory = MotionDelegate.makeHash("Inventory");

            public static readonly uint InventoryCodexStart = MotionDelegate.makeHash("InventoryCodexStart");

            public static readonly uint InventoryCodex = MotionDelegate.makeHash("InventoryCodex");

            public static readonly uint InventoryDetailSearch = MotionDelegate.makeHash("InventoryDetailSearch");

            /// <summary>
            /// The seven ForceCodex tags match Common 14 to 20. StateName adds ForceCodex and
            /// ForceCodexReset, which have neither a tag nor an ID.
            /// </summary>
            public static readonly uint ForceCodexStart = MotionDelegate.makeHash("ForceCodexStart");

            public static readonly uint ForceCodexIdle = MotionDelegate.makeHash("ForceCodexIdle");

            public static readonly uint ForceCodexMove = MotionDelegate.makeHash("ForceCodexMove");

            public static readonly uint ForceCodexEnd = MotionDelegate.makeHash("ForceCodexEnd");

            public static readonly uint ForceCodexInstallStart = MotionDelegate.makeHash("ForceCodexInstallStart");

            public static readonly uint ForceCodexInstall = MotionDelegate.makeHash("ForceCodexInstall");

            public static readonly uint ForceCodexOperation = MotionDelegate.makeHash("ForceCodexOperation");

            /// <summary>
            /// The LookAtTattoo tags follow a Start, loop, End pattern, Common 21 to 23.
            /// </summary>
            public static readonly uint LookAtTattooStart = MotionDelegate.makeHash("LookAtTattooStart");

            public static readonly uint LookAtTattoo = MotionDelegate.makeHash("LookAtTattoo");

            public static readonly uint LookAtTattooEnd = MotionDelegate.makeHash("LookAtTattooEnd");

            /// <summary>
            /// The Cough tags follow the same Start, loop, End pattern, Common 24 to 26.
            /// </summary>
            public static readonly uint CoughStart = MotionDelegate.makeHash("CoughStart");

            public static readonly uint Cough = MotionDelegate.makeHash("Cough");

            public static readonly uint CoughEnd = MotionDelegate.makeHash("CoughEnd");

            /// <summary>
            /// PutWeaponAway is the last Common entry, UpperActionID 27. The prefixed Hands group
            /// starts at 28.
            /// </summary>
            public static readonly uint PutWeaponAway = MotionDelegate.makeHash("PutWeaponAway");

            /// <summary>
            /// From here the tag names are the StateName paths with the dot removed. For example,
            /// "Hands.ReadyStart" becomes "HandsReadyStart".
            /// </summary>
            public static readonly uint HandsReadyStart = MotionDelegate.makeHash("HandsReadyStart");

            /// <summary>
            /// Guard in the Hands group is a Start, hold, End triple. It matches UpperActionID 29,
            /// 30 and 31.
            /// </summary>
            public static readonly uint HandsGuardStart = MotionDelegate.makeHash("HandsGuardStart");

            public static readonly uint HandsGuard = MotionDelegate.makeHash("HandsGuard");

            public static readonly uint HandsGuardEnd = MotionDelegate.makeHash("HandsGuardEnd");

            /// <summary>
            /// HandsGuardDamage matches UpperActionID 32 and is separate from the directional hand
            /// damage below.
            /// </summary>
            public static readonly uint HandsGuardDamage = MotionDelegate.makeHash("HandsGuardDamage");

            /// <summary>
            /// Hands damage has four direction tags, F, L, R and B. StateName uses ten
            /// Hands.DamageM_* and Hands.DamageL_* states, and UpperActionID has one HandsDamage =
            /// 33. Removing the dot from "Hands.DamageM_LF" gives "HandsDamageM_LF", which is not
            /// any tag here.
            /// </summary>
            public static readonly uint HandsDamageF = MotionDelegate.makeHash("HandsDamageF");

            public static readonly uint HandsDamageL = MotionDelegate.makeHash("HandsDamageL");

            public static readonly uint HandsDamageR = MotionDelegate.makeHash("HandsDamageR");

            public static readonly uint HandsDamageB = MotionDelegate.makeHash("HandsDamageB");

            /// <summary>
            /// The SpEm5540 tags form a Start, loop, End triple. The same triple repeats for the
            /// Melee, Gun and Item groups.
            /// </summary>
            public static readonly uint HandsDamageSpEm5540Start = MotionDelegate.makeHash("HandsDamageSpEm5540Start");

            public static readonly uint HandsDamageSpEm5540 = MotionDelegate.makeHash("HandsDamageSpEm5540");

            public static readonly uint HandsDamageSpEm5540End = MotionDelegate.makeHash("HandsDamageSpEm5540End");

            /// <summary>
            /// The Hands codex tags run Start, Idle, Move and End, UpperActionID 37 to 40.
            /// StateName also has a parent Hands.Codex with no tag.
            /// </summary>
            public static readonly uint HandsCodexStart = MotionDelegate.makeHash("HandsCodexStart");

            public static readonly uint HandsCodexIdle = MotionDelegate.makeHash("HandsCodexIdle");

            public static readonly uint HandsCodexMove = MotionDelegate.makeHash("HandsCodexMove");

            public static readonly uint HandsCodexEnd = MotionDelegate.makeHash("HandsCodexEnd");

            /// <summary>
            /// HandsLArmDamageToHands closes the Hands block at UpperActionID 41.
            /// </summary>
            public static readonly uint HandsLArmDamageToHands = MotionDelegate.makeHash("HandsLArmDamageToHands");

            /// <summary>
            /// MeleeReadyStart opens the Melee block at UpperActionID 42.
            /// </summary>
            public static readonly uint MeleeReadyStart = MotionDelegate.makeHash("MeleeReadyStart");

            /// <summary>
            /// MeleeGetWeapon has no UpperActionID member.
            /// </summary>
            public static readonly uint MeleeGetWeapon = MotionDelegate.makeHash("MeleeGetWeapon");

            /// <summary>
            /// The attack-to-ready returns are tags with no UpperActionID members of their own.
            /// </summary>
            public static readonly uint MeleeAttackLToReady = MotionDelegate.makeHash("MeleeAttackLToReady");

            public static readonly uint MeleeAttackRToReady = MotionDelegate.makeHash("MeleeAttackRToReady");

            /// <summary>
            /// Idle and its Sp variant map to 43 and 44. Melee, Gun and LArmDamage have a
            /// ReadyIdleSp tag, but Item does not.
            /// </summary>
            public static readonly uint MeleeReadyIdle = MotionDelegate.makeHash("MeleeReadyIdle");

            public static readonly uint MeleeReadyIdleSp = MotionDelegate.makeHash("MeleeReadyIdleSp");

            /// <summary>
            /// Move, JogStart and JogEnd map to 45, 46 and 47.
            /// </summary>
            public static readonly uint MeleeReadyMove = MotionDelegate.makeHash("MeleeReadyMove");

            public static readonly uint MeleeReadyJogStart = MotionDelegate.makeHash("MeleeReadyJogStart");

            public static readonly uint MeleeReadyJogEnd = MotionDelegate.makeHash("MeleeReadyJogEnd");

            /// <summary>
            /// Three tags lead into aim: from ready, from a left attack and from a right attack.
            /// UpperActionID folds them into MeleeAimStart = 48.
            /// </summary>
            public static readonly uint MeleeReadyToAim = MotionDelegate.makeHash("MeleeReadyToAim");

            public static readonly uint MeleeAttackLToAim = MotionDelegate.makeHash("MeleeAttackLToAim");

            public static readonly uint MeleeAttackRToAim = MotionDelegate.makeHash("MeleeAttackRToAim");

            /// <summary>
            /// MeleeAimIdle, MeleeAimIdleSp and MeleeAimMove are 49, 50 and 51.
            /// </summary>
            public static readonly uint MeleeAimIdle = MotionDelegate.makeHash("MeleeAimIdle");

            public static readonly uint MeleeAimIdleSp = MotionDelegate.makeHash("MeleeAimIdleSp");

            public static readonly uint MeleeAimMove = MotionDelegate.makeHash("MeleeAimMove");

            /// <summary>
            /// MeleeAimToReady corresponds to UpperActionID.MeleeAimEnd = 52. The names differ, so
            /// a name-based match fails here.
            /// </summary>
            public static readonly uint MeleeAimToReady = MotionDelegate.makeHash("MeleeAimToReady");

            /// <summary>
            /// The Melee guard triple is 53 to 55.
            /// </summary>
            public static readonly uint MeleeGuardStart = MotionDelegate.makeHash("MeleeGuardStart");

            public static readonly uint MeleeGuard = MotionDelegate.makeHash("MeleeGuard");

            public static readonly uint MeleeGuardEnd = MotionDelegate.makeHash("MeleeGuardEnd");

            /// <summary>
            /// AttackL, AttackR and AttackLoop are 56, 57 and 58.
            /// </summary>
            public static readonly uint MeleeAttackL = MotionDelegate.makeHash("MeleeAttackL");

            public static readonly uint MeleeAttackR = MotionDelegate.makeHash("MeleeAttackR");

            public static readonly uint MeleeAttackLoop = MotionDelegate.makeHash("MeleeAttackLoop");

            /// <summary>
            /// Aimed attacks add a C variant beside L and R, 59 to 61.
            /// </summary>
            public static readonly uint MeleeAimAttackL = MotionDelegate.makeHash("MeleeAimAttackL");

            public static readonly uint MeleeAimAttackR = MotionDelegate.makeHash("MeleeAimAttackR");

            public static readonly uint MeleeAimAttackC = MotionDelegate.makeHash("MeleeAimAttackC");

            /// <summary>
            /// The aimed attack loop is a Start, loop, End triple, 62 to 64.
            /// </summary>
            public static readonly uint MeleeAimAttackLoopStart = MotionDelegate.makeHash("MeleeAimAttackLoopStart");

            public static readonly uint MeleeAimAttackLoop = MotionDelegate.makeHash("MeleeAimAttackLoop");

            public static readonly uint MeleeAimAttackLoopEnd = MotionDelegate.makeHash("MeleeAimAttackLoopEnd");

            /// <summary>
            /// There are four Stick tags, plain and aimed, each in L and R. UpperActionID has a
            /// single MeleeStick = 65.
            /// </summary>
            public static readonly uint MeleeStickL = MotionDelegate.makeHash("MeleeStickL");

            public static readonly uint MeleeStickR = MotionDelegate.makeHash("MeleeStickR");

            public static readonly uint MeleeAimStickL = MotionDelegate.makeHash("MeleeAimStickL");

            public static readonly uint MeleeAimStickR = MotionDelegate.makeHash("MeleeAimStickR");

            /// <summary>
            /// PullL and PullR are 66 and 67. The aimed pull tags have no IDs of their own.
            /// </summary>
            public static readonly uint MeleePullL = MotionDelegate.makeHash("MeleePullL");

            public static readonly uint MeleePullR = MotionDelegate.makeHash("MeleePullR");

            public static readonly uint MeleeAimPullL = MotionDelegate.makeHash("MeleeAimPullL");

            public static readonly uint MeleeAimPullR = MotionDelegate.makeHash("MeleeAimPullR");

            /// <summary>
            /// MeleeReload is 68.
            /// </summary>
            public static readonly uint MeleeReload = MotionDelegate.makeHash("MeleeReload");

            /// <summary>
            /// The aimed damage reactions keep L and R as 69 and 70.
            /// </summary>
            public static readonly uint MeleeAimDamageL = MotionDelegate.makeHash("MeleeAimDamageL");

            public static readonly uint MeleeAimDamageR = MotionDelegate.makeHash("MeleeAimDamageR");

            /// <summary>
            /// Repel keeps L and R as 71 and 72.
            /// </summary>
            public static readonly uint MeleeRepelL = MotionDelegate.makeHash("MeleeRepelL");

            public static readonly uint MeleeRepelR = MotionDelegate.makeHash("MeleeRepelR");

            /// <summary>
            /// MeleeGuardDamage is 73.
            /// </summary>
            public static readonly uint MeleeGuardDamage = MotionDelegate.makeHash("MeleeGuardDamage");

            /// <summary>
            /// Melee is the only weapon group whose UpperActionID keeps the four damage directions,
            /// 74 to 77. Hands, Gun and Item each collapse them into one Damage ID.
            /// </summary>
            public static readonly uint MeleeDamageF = MotionDelegate.makeHash("MeleeDamageF");

            public static readonly uint MeleeDamageL = MotionDelegate.makeHash("MeleeDamageL");

            public static readonly uint MeleeDamageR = MotionDelegate.makeHash("MeleeDamageR");

            public static readonly uint MeleeDamageB = MotionDelegate.makeHash("MeleeDamageB");

            /// <summary>
            /// The Melee SpEm5540 triple is 78 to 80.
            /// </summary>
            public static readonly uint MeleeDamageSpEm5540Start = MotionDelegate.makeHash("MeleeDamageSpEm5540Start");

            public static readonly uint MeleeDamageSpEm5540 = MotionDelegate.makeHash("MeleeDamageSpEm5540");

            public static readonly uint MeleeDamageSpEm5540End = MotionDelegate.makeHash("MeleeDamageSpEm5540End");

            /// <summary>
            /// The Melee codex tags are 81 to 84, the end of the Melee block.
            /// </summary>
            public static readonly uint MeleeCodexStart = MotionDelegate.makeHash("MeleeCodexStart");

            public static readonly uint MeleeCodexIdle = MotionDelegate.makeHash("MeleeCodexIdle");

            public static readonly uint MeleeCodexMove = MotionDelegate.makeHash("MeleeCodexMove");

            public static readonly uint MeleeCodexEnd = MotionDelegate.makeHash("MeleeCodexEnd");

            /// <summary>
            /// GunReadyStart opens the Gun block at UpperActionID 85.
            /// </summary>
            public static readonly uint GunReadyStart = MotionDelegate.makeHash("GunReadyStart");

            /// <summary>
            /// The two GetWeapon tags have no UpperActionID members.
            /// </summary>
            public static readonly uint GunGetWeapon = MotionDelegate.makeHash("GunGetWeapon");

            public static readonly uint GunGetWeaponSp = MotionDelegate.makeHash("GunGetWeaponSp");

            /// <summary>
            /// GunReadyIdle and GunReadyIdleSp are 86 and 87.
            /// </summary>
            public static readonly uint GunReadyIdle = MotionDelegate.makeHash("GunReadyIdle");

            public static readonly uint GunReadyIdleSp = MotionDelegate.makeHash("GunReadyIdleSp");

            /// <summary>
            /// Move, JogStart and JogEnd are 88 to 90, the same layout as Melee.
            /// </summary>
            public static readonly uint GunReadyMove = MotionDelegate.makeHash("GunReadyMove");

            public static readonly uint GunReadyJogStart = MotionDelegate.makeHash("GunReadyJogStart");

            public static readonly uint GunReadyJogEnd = MotionDelegate.makeHash("GunReadyJogEnd");

            /// <summary>
            /// Gun has three stances, Ready, SemiAim and Aim, with a transition tag for each
            /// direction between them. ReadyToSemiAim is 91, SemiAimToReady 94, ReadyToAim 95,
            /// SemiAimToAim 96, AimToSemiAim 100 and AimToReady 101.
            /// </summary>
            public static readonly uint GunReadyToSemiAim = MotionDelegate.makeHash("GunReadyToSemiAim");

            /// <summary>
            /// SemiAim has Idle and Move tags but no Sp idle, unlike Ready and Aim.
            /// </summary>
            public static readonly uint GunSemiAimIdle = MotionDelegate.makeHash("GunSemiAimIdle");

            public static readonly uint GunSemiAimMove = MotionDelegate.makeHash("GunSemiAimMove");

            public static readonly uint GunSemiAimToReady = MotionDelegate.makeHash("GunSemiAimToReady");

            public static readonly uint GunReadyToAim = MotionDelegate.makeHash("GunReadyToAim");

            public static readonly uint GunSemiAimToAim = MotionDelegate.makeHash("GunSemiAimToAim");

            /// <summary>
            /// GunAimIdle, GunAimIdleSp and GunAimMove are 97 to 99.
            /// </summary>
            public static readonly uint GunAimIdle = MotionDelegate.makeHash("GunAimIdle");

            public static readonly uint GunAimIdleSp = MotionDelegate.makeHash("GunAimIdleSp");

            public static readonly uint GunAimMove = MotionDelegate.makeHash("GunAimMove");

            public static readonly uint GunAimToSemiAim = MotionDelegate.makeHash("GunAimToSemiAim");

            public static readonly uint GunAimToReady = MotionDelegate.makeHash("GunAimToReady");

            /// <summary>
            /// The Gun guard triple is 102 to 104.
            /// </summary>
            public static readonly uint GunGuardStart = MotionDelegate.makeHash("GunGuardStart");

            public static readonly uint GunGuard = MotionDelegate.makeHash("GunGuard");

            public static readonly uint GunGuardEnd = MotionDelegate.makeHash("GunGuardEnd");

            /// <summary>
            /// Attack and AttackLoop are 105 and 106. Their aimed forms are 107 and 108.
            /// </summary>
            public static readonly uint GunAttack = MotionDelegate.makeHash("GunAttack");

            public static readonly uint GunAttackLoop = MotionDelegate.makeHash("GunAttackLoop");

            public static readonly uint GunAimAttack = MotionDelegate.makeHash("GunAimAttack");

            public static readonly uint GunAimAttackLoop = MotionDelegate.makeHash("GunAimAttackLoop");

            /// <summary>
            /// GunReload is 109. GunReloadSp has no ID of its own.
            /// </summary>
            public static readonly uint GunReload = MotionDelegate.makeHash("GunReload");

            public static readonly uint GunReloadSp = MotionDelegate.makeHash("GunReloadSp");

            /// <summary>
            /// Repeat reload is a Start, loop, End triple, 110 to 112.
            /// </summary>
            public static readonly uint GunReloadRepeatStart = MotionDelegate.makeHash("GunReloadRepeatStart");

            public static readonly uint GunReloadRepeat = MotionDelegate.makeHash("GunReloadRepeat");

            public static readonly uint GunReloadRepeatEnd = MotionDelegate.makeHash("GunReloadRepeatEnd");

            /// <summary>
            /// The DB reload runs through five tags, Start, Over, OverToUnder, Under and End,
            /// numbered 113 to 117 in that order.
            /// </summary>
            public static readonly uint GunReloadDBStart = MotionDelegate.makeHash("GunReloadDBStart");

            public static readonly uint GunReloadDBOver = MotionDelegate.makeHash("GunReloadDBOver");

            public static readonly uint GunReloadDBOverToUnder = MotionDelegate.makeHash("GunReloadDBOverToUnder");

            public static readonly uint GunReloadDBUnder = MotionDelegate.makeHash("GunReloadDBUnder");

            public static readonly uint GunReloadDBEnd = MotionDelegate.makeHash("GunReloadDBEnd");

            /// <summary>
            /// GunChangeMode is 118.
            /// </summary>
            public static readonly uint GunChangeMode = MotionDelegate.makeHash("GunChangeMode");

            /// <summary>
            /// GunGuardDamage is 119.
            /// </summary>
            public static readonly uint GunGuardDamage = MotionDelegate.makeHash("GunGuardDamage");

            /// <summary>
            /// The four Gun damage directions all come under UpperActionID.GunDamage = 120.
            /// </summary>
            public static readonly uint GunDamageF = MotionDelegate.makeHash("GunDamageF");

            public static readonly uint GunDamageL = MotionDelegate.makeHash("GunDamageL");

            public static readonly uint GunDamageR = MotionDelegate.makeHash("GunDamageR");

            public static readonly uint GunDamageB = MotionDelegate.makeHash("GunDamageB");

            /// <summary>
            /// The Gun SpEm5540 triple is 121 to 123.
            /// </summary>
            public static readonly uint GunDamageSpEm5540Start = MotionDelegate.makeHash("GunDamageSpEm5540Start");

            public static readonly uint GunDamageSpEm5540 = MotionDelegate.makeHash("GunDamageSpEm5540");

            public static readonly uint GunDamageSpEm5540End = MotionDelegate.makeHash("GunDamageSpEm5540End");

            /// <summary>
            /// The Gun codex tags are 124 to 127, the end of the Gun block.
            /// </summary>
            public static readonly uint GunCodexStart = MotionDelegate.makeHash("GunCodexStart");

            public static readonly uint GunCodexIdle = MotionDelegate.makeHash("GunCodexIdle");

            public static readonly uint GunCodexMove = MotionDelegate.makeHash("GunCodexMove");

            public static readonly uint GunCodexEnd = MotionDelegate.makeHash("GunCodexEnd");

            /// <summary>
            /// ItemReadyStart opens the Item block at 128. ItemGetWeapon has no ID.
            /// </summary>
            public static readonly uint ItemReadyStart = MotionDelegate.makeHash("ItemReadyStart");

            public static readonly uint ItemGetWeapon = MotionDelegate.makeHash("ItemGetWeapon");

            /// <summary>
            /// Item has ReadyIdle and ReadyMove but no Sp idle, numbered 129 and 130.
            /// </summary>
            public static readonly uint ItemReadyIdle = MotionDelegate.makeHash("ItemReadyIdle");

            public static readonly uint ItemReadyMove = MotionDelegate.makeHash("ItemReadyMove");

            public static readonly uint ItemReadyJogStart = MotionDelegate.makeHash("ItemReadyJogStart");

            public static readonly uint ItemReadyJogEnd = MotionDelegate.makeHash("ItemReadyJogEnd");

            /// <summary>
            /// The Item guard triple is 133 to 135.
            /// </summary>
            public static readonly uint ItemGuardStart = MotionDelegate.makeHash("ItemGuardStart");

            public static readonly uint ItemGuard = MotionDelegate.makeHash("ItemGuard");

            public static readonly uint ItemGuardEnd = MotionDelegate.makeHash("ItemGuardEnd");

            /// <summary>
            /// ItemUse is 136 and sits in the Item group. It is distinct from the Common UseItem
            /// tag, because the two literals differ.
            /// </summary>
            public static readonly uint ItemUse = MotionDelegate.makeHash("ItemUse");

            /// <summary>
            /// ItemGuardDamage is 137, and all four Item damage directions come under ItemDamage =
            /// 138.
            /// </summary>
            public static readonly uint ItemGuardDamage = MotionDelegate.makeHash("ItemGuardDamage");

            public static readonly uint ItemDamageF = MotionDelegate.makeHash("ItemDamageF");

            public static readonly uint ItemDamageL = MotionDelegate.makeHash("ItemDamageL");

            public static readonly uint ItemDamageR = MotionDelegate.makeHash("ItemDamageR");

            public static readonly uint ItemDamageB = MotionDelegate.makeHash("ItemDamageB");

            /// <summary>
            /// The Item SpEm5540 triple is 139 to 141.
            /// </summary>
            public static readonly uint ItemDamageSpEm5540Start = MotionDelegate.makeHash("ItemDamageSpEm5540Start");

            public static readonly uint ItemDamageSpEm5540 = MotionDelegate.makeHash("ItemDamageSpEm5540");

            public static readonly uint ItemDamageSpEm5540End = MotionDelegate.makeHash("ItemDamageSpEm5540End");

            /// <summary>
            /// The Item codex tags are 142 to 145.
            /// </summary>
            public static readonly uint ItemCodexStart = MotionDelegate.makeHash("ItemCodexStart");

            public static readonly uint ItemCodexIdle = MotionDelegate.makeHash("ItemCodexIdle");

            public static readonly uint ItemCodexMove = MotionDelegate.makeHash("ItemCodexMove");

            public static readonly uint ItemCodexEnd = MotionDelegate.makeHash("ItemCodexEnd");

            /// <summary>
            /// LArmDamage opens at 146. HemostasisStart (147) shares its wording with
            /// LArmCondition.HemostasisStart, but that enum uses its own numbering.
            /// </summary>
            public static readonly uint LArmDamageReadyStart = MotionDelegate.makeHash("LArmDamageReadyStart");

            public static readonly uint LArmDamageHemostasisStart = MotionDelegate.makeHash("LArmDamageHemostasisStart");

            /// <summary>
            /// The LArmDamage idle, Sp idle, move and jog tags are 148 to 152. This group has no
            /// guard, damage or codex tags.
            /// </summary>
            public static readonly uint LArmDamageReadyIdle = MotionDelegate.makeHash("LArmDamageReadyIdle");

            public static readonly uint LArmDamageReadyIdleSp = MotionDelegate.makeHash("LArmDamageReadyIdleSp");

            public static readonly uint LArmDamageReadyMove = MotionDelegate.makeHash("LArmDamageReadyMove");

            public static readonly uint LArmDamageReadyJogStart = MotionDelegate.makeHash("LArmDamageReadyJogStart");

            public static readonly uint LArmDamageReadyJogEnd = MotionDelegate.makeHash("LArmDamageReadyJogEnd");
        }

        /// <summary>
        /// These motion IDs are plain numeric constants rather than hashes. They are a separate key
        /// space from the MotionTag values.
        /// </summary>
        public static class MotionID
        {
            /// <summary>
            /// A const, so it works as a case label, unlike the hashed tags. It is not a hash and
            /// does not share a key space with any value in this file.
            /// </summary>
            public const uint ShipShake = 1000u;
        }

        /// <summary>
        /// AnimHash separates state machine variables (Fsm) from blend parameters (Param). All of
        /// them are str.makeHash values.
        /// </summary>
        public class AnimHash
        {
            /// <summary>
            /// The prefix shows the value type: b for a bool, i for an int. The string must match
            /// the variable name exactly, or the hash will not resolve.
            /// </summary>
            public static class Fsm
            {
                /// <summary>
                /// The b-prefixed keys name bool variables.
                /// </summary>
                public static readonly uint bWalk = str.makeHash("bWalk");

                public static readonly uint bTurn = str.makeHash("bTurn");

                /// <summary>
                /// The i-prefixed keys name int variables.
                /// </summary>
                public static readonly uint iTurnNo = str.makeHash("iTurnNo");

                public static readonly uint iHandTest = str.makeHash("iHandTest");
            }

            /// <summary>
            /// Every parameter here is a float, as its f prefix shows. The hash is taken from the
            /// name, so spelling and case must match.
            /// </summary>
            public static class Param
            {
                /// <summary>
                /// The f keys are str.makeHash values, as are the MotionVariable keys, so both sets
                /// share one key space.
                /// </summary>
                public static readonly uint fMoveDir = str.makeHash("fMoveDir");

                public static readonly uint fJogRate = str.makeHash("fJogRate");

                public static readonly uint fCrouchRate = str.makeHash("fCrouchRate");

                public static readonly uint fAttackDirection = str.makeHash("fAttackDirection");

                public static readonly uint fTerrainHeight = str.makeHash("fTerrainHeight");

                /// <summary>
                /// fDyingRate sits beside the dying-variant speed rates below. Each is a separate
                /// key, so setting one leaves the others unchanged.
                /// </summary>
                public static readonly uint fDyingRate = str.makeHash("fDyingRate");

                /// <summary>
                /// The walk and jog speed rates come in normal and dying pairs, which makes four
                /// independent keys.
                /// </summary>
                public static readonly uint fWalkSpeedRate = str.makeHash("fWalkSpeedRate");

                public static readonly uint fJogSpeedRate = str.makeHash("fJogSpeedRate");

                public static readonly uint fDyingWalkSpeedRate = str.makeHash("fDyingWalkSpeedRate");

                public static readonly uint fDyingJogSpeedRate = str.makeHash("fDyingJogSpeedRate");

                /// <summary>
                /// fSupineToStandDir is named for the SupineToStand transition and is the only
                /// parameter here tied to one specific state.
                /// </summary>
                public static readonly uint fSupineToStandDir = str.makeHash("fSupineToStandDir");

                public static readonly uint fTurnSpeed = str.makeHash("fTurnSpeed");
            }
        }

        /// <summary>
        /// These constants are compile-time strings, so they can be used as case labels, unlike the
        /// hashed tags. Each one is the state's full path as written.
        /// </summary>
        public static class StateName
        {
            /// <summary>
            /// For base-layer states the constant text is the same literal that MotionTag hashes,
            /// so "Idle" here and MotionTag.Idle describe the same name in two key spaces.
            /// </summary>
            public const string Idle = "Idle";

            public const string Move = "Move";

            public const string JogEndL = "JogEndL";

            public const string JogEndR = "JogEndR";

            public const string TurnL = "TurnL";

            public const string TurnR = "TurnR";

            public const string ProneIdle = "ProneIdle";

            public const string ProneMove = "ProneMove";

            public const string ProneTurnL = "ProneTurnL";

            public const string ProneTurnR = "ProneTurnR";

            public const string ProneTurnEnd = "ProneTurnEnd";

            public const string SupineIdle = "SupineIdle";

            public const string SupineMove = "SupineMove";

            public const string SupineTurnL = "SupineTurnL";

            public const string SupineTurnR = "SupineTurnR";

            /// <summary>
            /// StandToCrouch and CrouchToStand have no MotionTag counterparts. BaseActionID has
            /// only ToCrouch = 14.
            /// </summary>
            public const string StandToCrouch = "StandToCrouch";

            public const string CrouchToStand = "CrouchToStand";

            public const string StandToProne = "StandToProne";

            public const string CrouchToProne = "CrouchToProne";

            public const string ProneToStand = "ProneToStand";

            public const string ProneToCrouch = "ProneToCrouch";

            public const string SupineToStand = "SupineToStand";

            public const string SupineToCrouch = "SupineToCrouch";

            public const string ClimbOn = "ClimbOn";

            public const string ClimbOver = "ClimbOver";

            public const string ClimbCancel = "ClimbCancel";

            public const string ClimbOverDescend = "ClimbOverDescend";

            public const string Descend = "Descend";

            public const string CrouchDescend = "CrouchDescend";

            public const string FallStart = "FallStart";

            public const string Fall = "Fall";

            public const string LandLow = "LandLow";

            /// <summary>
            /// LandHigh has no MotionTag entry, unlike LandLow and LandWater.
            /// </summary>
            public const string LandHigh = "LandHigh";

            public const string LandWater = "LandWater";

            public const string CrouchLand = "CrouchLand";

            public const string GuardDamage = "GuardDamage";

            /// <summary>
            /// The S, M and L series each come in five directions, LF, RF, L, R and B, and the same
            /// suffixes are reused in the prefixed groups below.
            /// </summary>
            public const string DamageS_LF = "DamageS_LF";

            /// <summary>
            /// The S series exists only here. MotionTag starts at the M series.
            /// </summary>
            public const string DamageS_RF = "DamageS_RF";

            public const string DamageS_L = "DamageS_L";

            public const string DamageS_R = "DamageS_R";

            public const string DamageS_B = "DamageS_B";

            public const string DamageM_LF = "DamageM_LF";

            public const string DamageM_RF = "DamageM_RF";

            public const string DamageM_L = "DamageM_L";

            public const string DamageM_R = "DamageM_R";

            public const string DamageM_B = "DamageM_B";

            public const string DamageL_LF = "DamageL_LF";

            public const string DamageL_RF = "DamageL_RF";

            public const string DamageL_L = "DamageL_L";

            public const string DamageL_R = "DamageL_R";

            public const string DamageL_B = "DamageL_B";

            public const string ProneDamage = "ProneDamage";

            public const string SupineDamage_F = "SupineDamage_F";

            public const string SupineDamage_L = "SupineDamage_L";

            public const string SupineDamage_R = "SupineDamage_R";

            public const string SupineDamage_B = "SupineDamage_B";

            public const string BlowDamage_F = "BlowDamage_F";

            public const string BlowDamage_L = "BlowDamage_L";

            public const string BlowDamage_R = "BlowDamage_R";

            public const string BlowDamage_B = "BlowDamage_B";

            /// <summary>
            /// These four ladder names match ReturnState members 5 to 8 letter for letter.
            /// MotionTag has the single BlowDamage_Ladder.
            /// </summary>
            public const string BlowDamage_LadderL = "BlowDamage_LadderL";

            public const string BlowDamage_LadderR = "BlowDamage_LadderR";

            public const string BlowDamage_SlantingLadderL = "BlowDamage_SlantingLadderL";

            public const string BlowDamage_SlantingLadderR = "BlowDamage_SlantingLadderR";

            public const string BlowFall_F = "BlowFall_F";

            public const string BlowFall_L = "BlowFall_L";

            public const string BlowFall_R = "BlowFall_R";

            public const string BlowFall_B = "BlowFall_B";

            public const string BlowLand_F = "BlowLand_F";

            public const string BlowLand_L = "BlowLand_L";

            public const string BlowLand_R = "BlowLand_R";

            public const string BlowLand_B = "BlowLand_B";

            public const string StaggerDamage = "StaggerDamage";

            public const string FireDamage = "FireDamage";

            public const string AcidDamage = "AcidDamage";

            /// <summary>
            /// DamageSpEm5520 and MosquitoesDamage have neither a MotionTag nor a BaseActionID of
            /// their own. The prefixed groups repeat SpEm5520 as Hands.DamageSpEm5520 and so on.
            /// </summary>
            public const string DamageSpEm5520 = "DamageSpEm5520";

            public const string MosquitoesDamage = "MosquitoesDamage";

            public const string Dead_F = "Dead_F";

            public const string Dead_B = "Dead_B";

            public const string CrouchDead = "CrouchDead";

            public const string ProneDead = "ProneDead";

            public const string SupineDead = "SupineDead";

            public const string BlowDeadStart_F = "BlowDeadStart_F";

            public const string BlowDeadStart_L = "BlowDeadStart_L";

            public const string BlowDeadStart_R = "BlowDeadStart_R";

            public const string BlowDeadStart_B = "BlowDeadStart_B";

            public const string BlowDead_F = "BlowDead_F";

            public const string BlowDead_L = "BlowDead_L";

            public const string BlowDead_R = "BlowDead_R";

            public const string BlowDead_B = "BlowDead_B";

            public const string BlowDeadEnd_F = "BlowDeadEnd_F";

            public const string BlowDeadEnd_L = "BlowDeadEnd_L";

            public const string BlowDeadEnd_R = "BlowDeadEnd_R";

            public const string BlowDeadEnd_B = "BlowDeadEnd_B";

            /// <summary>
            /// StateName splits leg cure into Long and Short. MotionTag instead has CureLeg plus
            /// UseRemedyCureLegLong and UseRemedyCureLegShort.
            /// </summary>
            public const string CureLegLong = "CureLegLong";

            public const string CureLegShort = "CureLegShort";

            /// <summary>
            /// From UseBaseLayer onward the names are upper-body states without a group prefix.
            /// </summary>
            public const string UseBaseLayer = "UseBaseLayer";

            public const string RemoveWeapon = "RemoveWeapon";

            public const string Prone = "Prone";

            public const string UseRemedy = "UseRemedy";

            /// <summary>
            /// UseRemedySp, UseStimulant and UseDepressant exist only as state names.
            /// </summary>
            public const string UseRemedySp = "UseRemedySp";

            public const string UseStimulant = "UseStimulant";

            public const string UseDepressant = "UseDepressant";

            public const string UseGlasses = "UseGlasses";

            public const string UseGlassesEnd = "UseGlassesEnd";

            public const string HandLightOn = "HandLightOn";

            public const string DownWeaponStart = "DownWeaponStart";

            public const string DownCodexStart = "DownCodexStart";

            public const string DownWeapon = "DownWeapon";

            public const string Inventory = "Inventory";

            public const string InventoryCodexStart = "InventoryCodexStart";

            public const string InventoryCodex = "InventoryCodex";

            public const string InventoryDetailSearch = "InventoryDetailSearch";

            public const string ForceCodexStart = "ForceCodexStart";

            /// <summary>
            /// ForceCodex (the parent) and ForceCodexReset have no tag or UpperActionID entry.
            /// </summary>
            public const string ForceCodex = "ForceCodex";

            public const string ForceCodexIdle = "ForceCodexIdle";

            public const string ForceCodexMove = "ForceCodexMove";

            public const string ForceCodexEnd = "ForceCodexEnd";

            public const string ForceCodexInstallStart = "ForceCodexInstallStart";

            public const string ForceCodexInstall = "ForceCodexInstall";

            public const string ForceCodexOperation = "ForceCodexOperation";

            public const string ForceCodexReset = "ForceCodexReset";

            public const string LookAtTattooStart = "LookAtTattooStart";

            public const string LookAtTattoo = "LookAtTattoo";

            public const string LookAtTattooEnd = "LookAtTattooEnd";

            public const string CoughStart = "CoughStart";

            public const string Cough = "Cough";

            public const string CoughEnd = "CoughEnd";

            /// <summary>
            /// These names have no prefix, so they are distinct from the prefixed ones such as
            /// Melee.ReadyStart and are never interchangeable with them.
            /// </summary>
            public const string ReadyStart = "ReadyStart";

            /// <summary>
            /// GuardStart, CodexStart, Codex and CodexEnd are distinct strings from their prefixed
            /// forms such as "Melee.GuardStart".
            /// </summary>
            public const string GuardStart = "GuardStart";

            public const string CodexStart = "CodexStart";

            public const string Codex = "Codex";

            public const string CodexEnd = "CodexEnd";

            /// <summary>
            /// PutWeaponAwayCodex is a second state beside PutWeaponAway. Only PutWeaponAway has a
            /// tag and an ID (27).
            /// </summary>
            public const string PutWeaponAway = "PutWeaponAway";

            public const string PutWeaponAwayCodex = "PutWeaponAwayCodex";

            /// <summary>
            /// These names carry a group prefix and a dot, unlike the base-layer names above. The
            /// prefixes "Hands", "Melee", "Gun", "Item" and "LArmDamage" are spelled exactly like
            /// the WeaponActionType members, so renaming either side breaks any match made by name.
            /// </summary>
            public const string HandsReadyStart = "Hands.ReadyStart";

            public const string HandsGuardStart = "Hands.GuardStart";

            public const string HandsGuard = "Hands.Guard";

            public const string HandsGuardEnd = "Hands.GuardEnd";

            public const string HandsGuardDamage = "Hands.GuardDamage";

            /// <summary>
            /// The prefixed damage states keep the M/L size and the five directions. The matching
            /// tags, such as HandsDamageF, do not follow the dot-removal rule.
            /// </summary>
            public const string HandsDamageM_LF = "Hands.DamageM_LF";

            public const string HandsDamageM_RF = "Hands.DamageM_RF";

            public const string HandsDamageM_L = "Hands.DamageM_L";

            public const string HandsDamageM_R = "Hands.DamageM_R";

            public const string HandsDamageM_B = "Hands.DamageM_B";

            public const string HandsDamageL_LF = "Hands.DamageL_LF";

            public const string HandsDamageL_RF = "Hands.DamageL_RF";

            public const string HandsDamageL_L = "Hands.DamageL_L";

            public const string HandsDamageL_R = "Hands.DamageL_R";

            public const string HandsDamageL_B = "Hands.DamageL_B";

            /// <summary>
            /// Hands.DamageSpEm5520 has no tag. Only the SpEm5540 triple is tagged.
            /// </summary>
            public const string HandsDamageSpEm5520 = "Hands.DamageSpEm5520";

            public const string HandsDamageSpEm5540Start = "Hands.DamageSpEm5540Start";

            public const string HandsDamageSpEm5540 = "Hands.DamageSpEm5540";

            public const string HandsDamageSpEm5540End = "Hands.DamageSpEm5540End";

            /// <summary>
            /// Hands.StaggerDamage has no tag or UpperActionID entry.
            /// </summary>
            public const string HandsStaggerDamage = "Hands.StaggerDamage";

            public const string HandsCodexStart = "Hands.CodexStart";

            /// <summary>
            /// Hands.Codex is a parent state with no tag. Its Idle and Move children are tagged.
            /// </summary>
            public const string HandsCodex = "Hands.Codex";

            public const string HandsCodexIdle = "Hands.CodexIdle";

            public const string HandsCodexMove = "Hands.CodexMove";

            public const string HandsCodexEnd = "Hands.CodexEnd";

            public const string HandsLArmDamageToHands = "Hands.LArmDamageToHands";

            public const string MeleeReadyStart = "Melee.ReadyStart";

            public const string MeleeGetWeapon = "Melee.GetWeapon";

            public const string MeleeAttackLToReady = "Melee.AttackLToReady";

            public const string MeleeAttackRToReady = "Melee.AttackRToReady";

            /// <summary>
            /// Melee.Ready and Melee.Aim further down are parent names. MotionTag tags their Idle
            /// and Move children instead.
            /// </summary>
            public const string MeleeReady = "Melee.Ready";

            public const string MeleeReadyIdle = "Melee.ReadyIdle";

            public const string MeleeReadyIdleSp = "Melee.ReadyIdleSp";

            public const string MeleeReadyMove = "Melee.ReadyMove";

            public const string MeleeReadyJogStart = "Melee.ReadyJogStart";

            public const string MeleeReadyJogEnd = "Melee.ReadyJogEnd";

            public const string MeleeReadyToAim = "Melee.ReadyToAim";

            public const string MeleeAttackLToAim = "Melee.AttackLToAim";

            public const string MeleeAttackRToAim = "Melee.AttackRToAim";

            public const string MeleeAim = "Melee.Aim";

            public const string MeleeAimIdle = "Melee.AimIdle";

            public const string MeleeAimIdleSp = "Melee.AimIdleSp";

            public const string MeleeAimMove = "Melee.AimMove";

            public const string MeleeAimToReady = "Melee.AimToReady";

            public const string MeleeGuardStart = "Melee.GuardStart";

            public const string MeleeGuard = "Melee.Guard";

            public const string MeleeGuardEnd = "Melee.GuardEnd";

            public const string MeleeAttackL = "Melee.AttackL";

            public const string MeleeAttackR = "Melee.AttackR";

            public const string MeleeAttackLoop = "Melee.AttackLoop";

            public const string MeleeAimAttackL = "Melee.AimAttackL";

            public const string MeleeAimAttackR = "Melee.AimAttackR";

            public const string MeleeAimAttackC = "Melee.AimAttackC";

            public const string MeleeAimAttackLoopStart = "Melee.AimAttackLoopStart";

            public const string MeleeAimAttackLoop = "Melee.AimAttackLoop";

            public const string MeleeAimAttackLoopEnd = "Melee.AimAttackLoopEnd";

            public const string MeleeStickL = "Melee.StickL";

            public const string MeleeStickR = "Melee.StickR";

            public const string MeleeAimStickL = "Melee.AimStickL";

            public const string MeleeAimStickR = "Melee.AimStickR";

            public const string MeleePullL = "Melee.PullL";

            public const string MeleePullR = "Melee.PullR";

            public const string MeleeAimPullL = "Melee.AimPullL";

            public const string MeleeAimPullR = "Melee.AimPullR";

            public const string MeleeReload = "Melee.Reload";

            public const string MeleeAimDamageL = "Melee.AimDamageL";

            public const string MeleeAimDamageR = "Melee.AimDamageR";

            public const string MeleeRepelL = "Melee.RepelL";

            public const string MeleeRepelR = "Melee.RepelR";

            public const string MeleeGuardDamage = "Melee.GuardDamage";

            public const string MeleeDamageM_LF = "Melee.DamageM_LF";

            public const string MeleeDamageM_RF = "Melee.DamageM_RF";

            public const string MeleeDamageM_L = "Melee.DamageM_L";

            public const string MeleeDamageM_R = "Melee.DamageM_R";

            public const string MeleeDamageM_B = "Melee.DamageM_B";

            public const string MeleeDamageL_LF = "Melee.DamageL_LF";

            public const string MeleeDamageL_RF = "Melee.DamageL_RF";

            public const string MeleeDamageL_L = "Melee.DamageL_L";

            public const string MeleeDamageL_R = "Melee.DamageL_R";

            public const string MeleeDamageL_B = "Melee.DamageL_B";

            public const string MeleeDamageSpEm5520 = "Melee.DamageSpEm5520";

            public const string MeleeDamageSpEm5540Start = "Melee.DamageSpEm5540Start";

            public const string MeleeDamageSpEm5540 = "Melee.DamageSpEm5540";

            public const string MeleeDamageSpEm5540End = "Melee.DamageSpEm5540End";

            /// <summary>
            /// Melee.StaggerDamage, like the other prefixed stagger states, has no tag.
            /// </summary>
            public const string MeleeStaggerDamage = "Melee.StaggerDamage";

            public const string MeleeCodexStart = "Melee.CodexStart";

            public const string MeleeCodex = "Melee.Codex";

            public const string MeleeCodexIdle = "Melee.CodexIdle";

            public const string MeleeCodexMove = "Melee.CodexMove";

            public const string MeleeCodexEnd = "Melee.CodexEnd";

            public const string GunReadyStart = "Gun.ReadyStart";

            public const string GunGetWeapon = "Gun.GetWeapon";

            public const string GunGetWeaponSp = "Gun.GetWeaponSp";

            /// <summary>
            /// Gun.Ready, Gun.SemiAim and Gun.Aim are the parent names of the three Gun stances.
            /// </summary>
            public const string GunReady = "Gun.Ready";

            public const string GunReadyIdle = "Gun.ReadyIdle";

            public const string GunReadyIdleSp = "Gun.ReadyIdleSp";

            public const string GunReadyMove = "Gun.ReadyMove";

            public const string GunReadyJogStart = "Gun.ReadyJogStart";

            public const string GunReadyJogEnd = "Gun.ReadyJogEnd";

            public const string GunReadyToSemiAim = "Gun.ReadyToSemiAim";

            public const string GunSemiAim = "Gun.SemiAim";

            public const string GunSemiAimIdle = "Gun.SemiAimIdle";

            public const string GunSemiAimMove = "Gun.SemiAimMove";

            public const string GunSemiAimToReady = "Gun.SemiAimToReady";

            public const string GunReadyToAim = "Gun.ReadyToAim";

            public const string GunSemiAimToAim = "Gun.SemiAimToAim";

            public const string GunAim = "Gun.Aim";

            public const string GunAimIdle = "Gun.AimIdle";

            public const string GunAimIdleSp = "Gun.AimIdleSp";

            public const string GunAimMove = "Gun.AimMove";

            public const string GunAimToSemiAim = "Gun.AimToSemiAim";

            public const string GunAimToReady = "Gun.AimToReady";

            public const string GunGuardStart = "Gun.GuardStart";

            public const string GunGuard = "Gun.Guard";

            public const string GunGuardEnd = "Gun.GuardEnd";

            public const string GunAttack = "Gun.Attack";

            public const string GunAttackLoop = "Gun.AttackLoop";

            public const string GunAimAttack = "Gun.AimAttack";

            public const string GunAimAttackLoop = "Gun.AimAttackLoop";

            public const string GunReload = "Gun.Reload";

            public const string GunReloadSp = "Gun.ReloadSp";

            public const string GunReloadRepeatStart = "Gun.ReloadRepeatStart";

            public const string GunReloadRepeat = "Gun.ReloadRepeat";

            public const string GunReloadRepeatEnd = "Gun.ReloadRepeatEnd";

            public const string GunReloadDBStart = "Gun.ReloadDBStart";

            public const string GunReloadDBOver = "Gun.ReloadDBOver";

            public const string GunReloadDBOverToUnder = "Gun.ReloadDBOverToUnder";

            public const string GunReloadDBUnder = "Gun.ReloadDBUnder";

            public const string GunReloadDBEnd = "Gun.ReloadDBEnd";

            public const string GunChangeMode = "Gun.ChangeMode";

            public const string GunGuardDamage = "Gun.GuardDamage";

            public const string GunDamageM_LF = "Gun.DamageM_LF";

            public const string GunDamageM_RF = "Gun.DamageM_RF";

            public const string GunDamageM_L = "Gun.DamageM_L";

            public const string GunDamageM_R = "Gun.DamageM_R";

            public const string GunDamageM_B = "Gun.DamageM_B";

            public const string GunDamageL_LF = "Gun.DamageL_LF";

            public const string GunDamageL_RF = "Gun.DamageL_RF";

            public const string GunDamageL_L = "Gun.DamageL_L";

            public const string GunDamageL_R = "Gun.DamageL_R";

            public const string GunDamageL_B = "Gun.DamageL_B";

            public const string GunDamageSpEm5520 = "Gun.DamageSpEm5520";

            public const string GunDamageSpEm5540Start = "Gun.DamageSpEm5540Start";

            public const string GunDamageSpEm5540 = "Gun.DamageSpEm5540";

            public const string GunDamageSpEm5540End = "Gun.DamageSpEm5540End";

            public const string GunStaggerDamage = "Gun.StaggerDamage";

            public const string GunCodexStart = "Gun.CodexStart";

            public const string GunCodex = "Gun.Codex";

            public const string GunCodexIdle = "Gun.CodexIdle";

            public const string GunCodexMove = "Gun.CodexMove";

            public const string GunCodexEnd = "Gun.CodexEnd";

            public const string ItemReadyStart = "Item.ReadyStart";

            public const string ItemGetWeapon = "Item.GetWeapon";

            /// <summary>
            /// Item.Ready is the parent of the Item idle, move and jog states.
            /// </summary>
            public const string ItemReady = "Item.Ready";

            public const string ItemReadyIdle = "Item.ReadyIdle";

            public const string ItemReadyMove = "Item.ReadyMove";

            public const string ItemReadyJogStart = "Item.ReadyJogStart";

            public const string ItemReadyJogEnd = "Item.ReadyJogEnd";

            public const string ItemGuardStart = "Item.GuardStart";

            public const string ItemGuard = "Item.Guard";

            public const string ItemGuardEnd = "Item.GuardEnd";

            public const string ItemUse = "Item.Use";

            public const string ItemGuardDamage = "Item.GuardDamage";

            public const string ItemDamageM_LF = "Item.DamageM_LF";

            public const string ItemDamageM_RF = "Item.DamageM_RF";

            public const string ItemDamageM_L = "Item.DamageM_L";

            public const string ItemDamageM_R = "Item.DamageM_R";

            public const string ItemDamageM_B = "Item.DamageM_B";

            public const string ItemDamageL_LF = "Item.DamageL_LF";

            public const string ItemDamageL_RF = "Item.DamageL_RF";

            public const string ItemDamageL_L = "Item.DamageL_L";

            public const string ItemDamageL_R = "Item.DamageL_R";

            public const string ItemDamageL_B = "Item.DamageL_B";

            public const string ItemDamageSpEm5520 = "Item.DamageSpEm5520";

            public const string ItemDamageSpEm5540Start = "Item.DamageSpEm5540Start";

            public const string ItemDamageSpEm5540 = "Item.DamageSpEm5540";

            public const string ItemDamageSpEm5540End = "Item.DamageSpEm5540End";

            public const string ItemStaggerDamage = "Item.StaggerDamage";

            public const string ItemCodexStart = "Item.CodexStart";

            public const string ItemCodex = "Item.Codex";

            public const string ItemCodexIdle = "Item.CodexIdle";

            public const string ItemCodexMove = "Item.CodexMove";

            public const string ItemCodexEnd = "Item.CodexEnd";

            public const string LArmDamageReadyStart = "LArmDamage.ReadyStart";

            public const string LArmDamageHemostasisStart = "LArmDamage.HemostasisStart";

            /// <summary>
            /// LArmDamage.Ready is the parent of the LArmDamage idle, move and jog states.
            /// </summary>
            public const string LArmDamageReady = "LArmDamage.Ready";

            public const string LArmDamageReadyIdle = "LArmDamage.ReadyIdle";

            public const string LArmDamageReadyIdleSp = "LArmDamage.ReadyIdleSp";

            public const string LArmDamageReadyMove = "LArmDamage.ReadyMove";

            public const string LArmDamageReadyJogStart = "LArmDamage.ReadyJogStart";

            public const string LArmDamageReadyJogEnd = "LArmDamage.ReadyJogEnd";

            /// <summary>
            /// This name carries the Gun prefix but does not appear in UpperActionID. It belongs
            /// with the Upper states that follow.
            /// </summary>
            public const string GunUpperAimIdle = "Gun.UpperAimIdle";

            /// <summary>
            /// These Upper names have no group prefix, unlike the weapon groups above.
            /// </summary>
            public const string UpperNormal = "UpperNormal";

            /// <summary>
            /// UpperMove and UpperEmpty follow UpperNormal and have no tags.
            /// </summary>
            public const string UpperMove = "UpperMove";

            public const string UpperEmpty = "UpperEmpty";
        }

        /// <summary>
        /// LayerNum is a count sentinel, not a layer. With three real members it equals 3, so it
        /// has to stay last if the enum sizes arrays or bounds loops.
        /// </summary>
        public enum OperationLayer
        {
            /// <summary>
            /// Base is 0 and so default(OperationLayer). Menu is 1 and Interact is 2.
            /// </summary>
            Base,
            Menu,
            Interact,
            /// <summary>
            /// The sentinel equals the number of real members: Base, Menu and Interact give 3.
            /// </summary>
            LayerNum
        }

        /// <summary>
        /// Event is explicitly 1 and GameOver follows as 2. No member has the value 0, so
        /// default(DamageEffectDisableLayer) names nothing.
        /// </summary>
        public enum DamageEffectDisableLayer : uint
        {
            /// <summary>
            /// Event and GameOver, 1 and 2, both use uint because that is the declared underlying
            /// type.
            /// </summary>
            Event = 1u,
            GameOver
        }

        /// <summary>
        /// None is 0 and so is the default value. The loop variants come after the one-shot
        /// variants, so adding a member in the middle renumbers every member after it.
        /// </summary>
        public enum ExternalShakeType
        {
            /// <summary>
            /// Each loop variant sits two above its one-shot form, Small 1 to SmallLoop 3 and Large
            /// 2 to LargeLoop 4. Any code that relies on that offset depends on the current order.
            /// </summary>
            None,
            Small,
            Large,
            SmallLoop,
            LargeLoop
        }

        /// <summary>
        /// The members have no explicit values, so they run Hands 0 to LArmDamage 4 in declaration
        /// order. Inserting or reordering members changes every value that follows.
        /// </summary>
        public enum WeaponActionType
        {
            /// <summary>
            /// Hands is 0, so default(WeaponActionType) is Hands, a real group rather than an empty
            /// value. The order Hands, Melee, Gun, Item, LArmDamage matches the block order in
            /// UpperActionID.
            /// </summary>
            Hands,
            Melee,
            Gun,
            Item,
            LArmDamage
        }

        /// <summary>
        /// The numbers are explicit, so reordering the source lines never changes a stored or
        /// compared value. Directional variants take consecutive numbers in F, L, R, B order, for
        /// example BlowDamageF 25 through BlowDamageB 28.
        /// </summary>
        public enum BaseActionID
        {
            /// <summary>
            /// Unknown is 0, so default(BaseActionID) is Unknown and never an actual action.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Idle at 1 is the first real action, since 0 is Unknown.
            /// </summary>
            Idle = 1,
            Move = 2,
            /// <summary>
            /// JogEnd and Turn are single IDs, while the tags and states split them into L and R.
            /// </summary>
            JogEnd = 3,
            Turn = 4,
            ProneIdle = 5,
            ProneMove = 6,
            ProneTurn = 7,
            ProneTurnEnd = 8,
            SupineIdle = 9,
            SupineMove = 10,
            SupineTurn = 11,
            /// <summary>
            /// ProneToStand and SupineToStand are separate IDs, 12 and 13. ToCrouch and ToProne
            /// follow at 14 and 15.
            /// </summary>
            ProneToStand = 12,
            SupineToStand = 13,
            ToCrouch = 14,
            ToProne = 15,
            ClimbOn = 16,
            ClimbOver = 17,
            ClimbCancel = 18,
            Descend = 19,
            Fall = 20,
            Land = 21,
            /// <summary>
            /// Damage = 22 stands for every standing M and L damage state. ProneDamage and
            /// SupineDamage follow at 23 and 24.
            /// </summary>
            Damage = 22,
            ProneDamage = 23,
            SupineDamage = 24,
            BlowDamageF = 25,
            BlowDamageL = 26,
            BlowDamageR = 27,
            BlowDamageB = 28,
            /// <summary>
            /// BlowDamageLadder at 29 comes right after the four blow directions, so BlowFallF
            /// starts at 30.
            /// </summary>
            BlowDamageLadder = 29,
            BlowFallF = 30,
            BlowFallL = 31,
            BlowFallR = 32,
            BlowFallB = 33,
            /// <summary>
            /// BlowLand is one ID for all four landing directions.
            /// </summary>
            BlowLand = 34,
            Dead = 35,
            BlowDeadStartF = 36,
            BlowDeadStartL = 37,
            BlowDeadStartR = 38,
            BlowDeadStartB = 39,
            /// <summary>
            /// The loop phase starts four above the start phase: BlowDeadStartL 37 + 4 = BlowDeadL
            /// 41.
            /// </summary>
            BlowDeadF = 40,
            BlowDeadL = 41,
            BlowDeadR = 42,
            BlowDeadB = 43,
            /// <summary>
            /// CureLeg at 44 is the highest value.
            /// </summary>
            CureLeg = 44
        }

        /// <summary>
        /// The values are explicit and form one contiguous block per group: Common 2–27, Hands
        /// 28–41, Melee 42–84, Gun 85–127, Item 128–145 and LArmDamage 146–152. A new member needs
        /// an unused number, and placing it inside its group's block keeps any range check on the
        /// groups valid.
        /// </summary>
        public enum UpperActionID
        {
            /// <summary>
            /// Unknown is 0, which is default(UpperActionID), so an unset field or an uninitialized
            /// array element reads as Unknown.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// UseBaseLayer at 1 sits outside every group block, so a range check for Common, which
            /// starts at 2, leaves it out.
            /// </summary>
            UseBaseLayer = 1,
            CommonProne = 2,
            CommonUseItem = 3,
            CommonUseRemedy = 4,
            CommonUseGlasses = 5,
            CommonUseGlassesEnd = 6,
            CommonUseRemedyCureLeg = 7,
            CommonDownWeaponStart = 8,
            CommonDownWeapon = 9,
            CommonInventory = 10,
            CommonInventoryCodexStart = 11,
            CommonInventoryCodex = 12,
            CommonInventoryDetailSearch = 13,
            CommonForceCodexStart = 14,
            CommonForceCodexIdle = 15,
            CommonForceCodexMove = 16,
            CommonForceCodexEnd = 17,
            CommonForceCodexInstallStart = 18,
            CommonForceCodexInstall = 19,
            CommonForceCodexOperation = 20,
            CommonLookAtTattooStart = 21,
            CommonLookAtTattoo = 22,
            CommonLookAtTattooEnd = 23,
            CommonCoughStart = 24,
            CommonCough = 25,
            CommonCoughEnd = 26,
            CommonPutWeaponAway = 27,
            /// <summary>
            /// Hands has 14 members, 28 through 41.
            /// </summary>
            HandsReadyStart = 28,
            HandsGuardStart = 29,
            HandsGuard = 30,
            HandsGuardEnd = 31,
            HandsGuardDamage = 32,
            /// <summary>
            /// One HandsDamage value covers every Hands damage direction.
            /// </summary>
            HandsDamage = 33,
            HandsDamageSpEm5540Start = 34,
            HandsDamageSpEm5540 = 35,
            HandsDamageSpEm5540End = 36,
            HandsCodexStart = 37,
            HandsCodexIdle = 38,
            HandsCodexMove = 39,
            HandsCodexEnd = 40,
            HandsLArmDamageToHands = 41,
            /// <summary>
            /// Melee has 43 members, 42 through 84.
            /// </summary>
            MeleeReadyStart = 42,
            MeleeReadyIdle = 43,
            MeleeReadyIdleSp = 44,
            MeleeReadyMove = 45,
            MeleeReadyJogStart = 46,
            MeleeReadyJogEnd = 47,
            /// <summary>
            /// MeleeAimStart and MeleeAimEnd (52) are named differently from the tags that lead
            /// into and out of aim.
            /// </summary>
            MeleeAimStart = 48,
            MeleeAimIdle = 49,
            MeleeAimIdleSp = 50,
            MeleeAimMove = 51,
            MeleeAimEnd = 52,
            MeleeGuardStart = 53,
            MeleeGuard = 54,
            MeleeGuardEnd = 55,
            MeleeAttackL = 56,
            MeleeAttackR = 57,
            MeleeAttackLoop = 58,
            MeleeAimAttackL = 59,
            MeleeAimAttackR = 60,
            MeleeAimAttackC = 61,
            MeleeAimAttackLoopStart = 62,
            MeleeAimAttackLoop = 63,
            MeleeAimAttackLoopEnd = 64,
            /// <summary>
            /// MeleeStick covers the left, right and aimed stick tags together.
            /// </summary>
            MeleeStick = 65,
            MeleePullL = 66,
            MeleePullR = 67,
            MeleeReload = 68,
            MeleeAimDamageL = 69,
            MeleeAimDamageR = 70,
            MeleeRepelL = 71,
            MeleeRepelR = 72,
            MeleeGuardDamage = 73,
            /// <summary>
            /// Melee keeps four damage directions, 74 to 77, in F, L, R, B order.
            /// </summary>
            MeleeDamageF = 74,
            MeleeDamageL = 75,
            MeleeDamageR = 76,
            MeleeDamageB = 77,
            MeleeDamageSpEm5540Start = 78,
            MeleeDamageSpEm5540 = 79,
            MeleeDamageSpEm5540End = 80,
            MeleeCodexStart = 81,
            MeleeCodexIdle = 82,
            MeleeCodexMove = 83,
            MeleeCodexEnd = 84,
            /// <summary>
            /// Gun has 43 members, 85 through 127. A value v is in Gun when 85 ≤ v ≤ 127, so
            /// GunReload 109 passes.
            /// </summary>
            GunReadyStart = 85,
            GunReadyIdle = 86,
            GunReadyIdleSp = 87,
            GunReadyMove = 88,
            GunReadyJogStart = 89,
            GunReadyJogEnd = 90,
            GunReadyToSemiAim = 91,
            GunSemiAimIdle = 92,
            GunSemiAimMove = 93,
            GunSemiAimToReady = 94,
            GunReadyToAim = 95,
            GunSemiAimToAim = 96,
            GunAimIdle = 97,
            GunAimIdleSp = 98,
            GunAimMove = 99,
            GunAimToSemiAim = 100,
            GunAimToReady = 101,
            GunGuardStart = 102,
            GunGuard = 103,
            GunGuardEnd = 104,
            GunAttack = 105,
            GunAttackLoop = 106,
            GunAimAttack = 107,
            GunAimAttackLoop = 108,
            GunReload = 109,
            GunReloadRepeatStart = 110,
            GunReloadRepeat = 111,
            GunReloadRepeatEnd = 112,
            GunReloadDBStart = 113,
            GunReloadDBOver = 114,
            GunReloadDBOverToUnder = 115,
            GunReloadDBUnder = 116,
            GunReloadDBEnd = 117,
            GunChangeMode = 118,
            GunGuardDamage = 119,
            /// <summary>
            /// GunDamage covers every Gun damage direction.
            /// </summary>
            GunDamage = 120,
            GunDamageSpEm5540Start = 121,
            GunDamageSpEm5540 = 122,
            GunDamageSpEm5540End = 123,
            GunCodexStart = 124,
            GunCodexIdle = 125,
            GunCodexMove = 126,
            GunCodexEnd = 127,
            /// <summary>
            /// Item has 18 members, 128 through 145.
            /// </summary>
            ItemReadyStart = 128,
            ItemReadyIdle = 129,
            ItemReadyMove = 130,
            ItemReadyJogStart = 131,
            ItemReadyJogEnd = 132,
            ItemGuardStart = 133,
            ItemGuard = 134,
            ItemGuardEnd = 135,
            ItemUse = 136,
            ItemGuardDamage = 137,
            /// <summary>
            /// ItemDamage covers every Item damage direction.
            /// </summary>
            ItemDamage = 138,
            ItemDamageSpEm5540Start = 139,
            ItemDamageSpEm5540 = 140,
            ItemDamageSpEm5540End = 141,
            ItemCodexStart = 142,
            ItemCodexIdle = 143,
            ItemCodexMove = 144,
            ItemCodexEnd = 145,
            /// <summary>
            /// LArmDamage has 7 members, 146 through 152, the highest values in the enum.
            /// </summary>
            LArmDamageReadyStart = 146,
            LArmDamageHemostasisStart = 147,
            LArmDamageReadyIdle = 148,
            LArmDamageReadyIdleSp = 149,
            LArmDamageReadyMove = 150,
            LArmDamageReadyJogStart = 151,
            LArmDamageReadyJogEnd = 152
        }

        /// <summary>
        /// Normal is 0 and therefore the default value. The members follow the order of the
        /// hemostasis sequence: start, hold, end.
        /// </summary>
        public enum LArmCondition
        {
            /// <summary>
            /// The members run 0 to 3 and share no numbering with
            /// UpperActionID.LArmDamageHemostasisStart, which is 147.
            /// </summary>
            Normal,
            HemostasisStart,
            Hemostasis,
            HemostasisEnd
        }

        /// <summary>
        /// The four ladder members use exactly the same spelling as the StateName constants
        /// BlowDamage_LadderL, BlowDamage_LadderR, BlowDamage_SlantingLadderL and
        /// BlowDamage_SlantingLadderR, so a name-based match between the two depends on keeping
        /// them identical.
        /// </summary>
        public enum ReturnState
        {
            /// <summary>
            /// Unknown is 0, which is the default value of the enum.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// StandIdle through SupineIdle are 1 to 4. There is no CrouchIdle constant in
            /// StateName.
            /// </summary>
            StandIdle = 1,
            CrouchIdle = 2,
            ProneIdle = 3,
            SupineIdle = 4,
            BlowDamage_LadderL = 5,
            BlowDamage_LadderR = 6,
            BlowDamage_SlantingLadderL = 7,
            BlowDamage_SlantingLadderR = 8,
            /// <summary>
            /// Damage at 9 is the highest value and comes after the ladder members.
            /// </summary>
            Damage = 9
        }

        /// <summary>
        /// None is 0, the default value. The values are implicit, so inserting a member renumbers
        /// the ones after it.
        /// </summary>
        public enum TouchType
        {
            /// <summary>
            /// Wall is 1 here, a different value and key space from Layer.TouchWall, which is 4.
            /// Door is 2 and EndImmediately is 3.
            /// </summary>
            None,
            Wall,
            Door,
            EndImmediately
        }
    }
}
