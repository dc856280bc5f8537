/*
 * Builds a fixed table of MotionGroupID values for em4100 and exposes each one twice: as a named
 * static field and as an element of AllIDs. Each value is built once from a hard-coded Guid string
 * and two integers. No method here reads or changes these values, so all lookup and iteration
 * happens in calling code. C# runs static field initializers in textual order, which is why AllIDs
 * comes after every named field. If any Guid string failed to parse, the whole type would fail to
 * initialize, so touching any member of em4100 would throw, not just the bad field.
 */
using System;
using System.Linq.Expressions;

namespace app.MotionGroupIDList
{
    /// <summary>
    /// Has only static members and no per-instance state. em4200 reuses many of the same field
    /// names, so the class name is what tells two same-named values apart. For example, Anger is
    /// built from ba4a1beb-… here but from 625ffd40-… in em4200.
    /// </summary>
    public class em4100
    {


        /// <summary>
        /// Every entry passes 0 as the third integer. Every entry also passes 0 as the second
        /// integer, except PivotTurn_Right, which passes 1. Copy that pattern when adding an entry
        /// unless a different second value is meant.
        /// </summary>
        public static readonly MotionGroupID Anger = new MotionGroupID(new Guid("ba4a1beb-f2b0-45be-9716-0dab20067cc3"), 0, 0);
        /// <summary>
        /// AppearCeiling and AppearCeilingFast, like the other base-and-variant names in this
        /// table, are built from unrelated Guids. No field is derived from another, so editing one
        /// never changes its siblings.
        /// </summary>
        public static readonly MotionGroupID AppearCeiling = new MotionGroupID(new Guid("1618fe41-766f-453c-894a-6a56ef2b98c4"), 0, 0);
        public static readonly MotionGroupID AppearCeilingFast = new MotionGroupID(new Guid("1570eb40-d4b2-4b86-8e7d-18eaebd281c9"), 0, 0);
        public static readonly MotionGroupID AppearPierL = new MotionGroupID(new Guid("07dae81c-3444-418a-baf8-e648051f3754"), 0, 0);
        public static readonly MotionGroupID AppearPierR = new MotionGroupID(new Guid("aa049742-ece3-46dd-8cb4-1846dde798b0"), 0, 0);
        /// <summary>
        /// The name AppearSummon also exists in em4200, but the Guid differs (f9f34398-… here,
        /// 437b2fed-… there), so the two fields are not the same value.
        /// </summary>
        public static readonly MotionGroupID AppearSummon = new MotionGroupID(new Guid("f9f34398-911d-49e4-90aa-2b5822b037f4"), 0, 0);
        /// <summary>
        /// The numeric suffixes 1 and 2 live only in the field names. Both entries pass the same 0,
        /// 0 integers and differ only by Guid. In AllIDs they sit at indices 6 and 7.
        /// </summary>
        public static readonly MotionGroupID AppearWallFast1 = new MotionGroupID(new Guid("930c133b-fb16-417d-a4ab-8b760f087234"), 0, 0);
        public static readonly MotionGroupID AppearWallFast2 = new MotionGroupID(new Guid("cc348ecc-becf-49d9-b826-343d179275e0"), 0, 0);
        public static readonly MotionGroupID AppearWallLeftLoop = new MotionGroupID(new Guid("8bc9725f-833d-4393-8193-563255084a5e"), 0, 0);
        public static readonly MotionGroupID AppearWallRightLoop = new MotionGroupID(new Guid("e2e35721-bc01-4958-801c-90bd384e515b"), 0, 0);
        public static readonly MotionGroupID AroundFlewover = new MotionGroupID(new Guid("88bf7144-8067-42a2-8a24-25de9dd9d216"), 0, 0);
        public static readonly MotionGroupID BlownAwayForDown = new MotionGroupID(new Guid("fa9d1616-60ca-4581-a813-62f8ea616ea7"), 0, 0);
        /// <summary>
        /// ChanceCounter and ChanceCounterStandup are separate values. The name ChanceCounter also
        /// appears in em4200 with a different Guid (190d84a5-… here, 6da69460-… there).
        /// </summary>
        public static readonly MotionGroupID ChanceCounter = new MotionGroupID(new Guid("190d84a5-1fb7-4928-bd5f-83769625416f"), 0, 0);
        public static readonly MotionGroupID ChanceCounterStandup = new MotionGroupID(new Guid("fb2f46b9-6412-4c2c-9266-faa883d019e1"), 0, 0);
        public static readonly MotionGroupID Climb = new MotionGroupID(new Guid("5d0fc773-62fc-4ae2-949f-4c8a82d28fd0"), 0, 0);
        public static readonly MotionGroupID Damage = new MotionGroupID(new Guid("811d550a-420f-47f4-9b88-c4a7a7205783"), 0, 0);
        /// <summary>
        /// The plain and End forms are independent entries. Code that needs both must reference
        /// both fields, because nothing here links one to the other.
        /// </summary>
        public static readonly MotionGroupID DamageBlownAway = new MotionGroupID(new Guid("574d986a-9847-4b8c-b26f-be499e4c3b46"), 0, 0);
        public static readonly MotionGroupID DamageBlownAwayEnd = new MotionGroupID(new Guid("527dfba4-0659-4473-893a-c5f1cdf4872e"), 0, 0);
        public static readonly MotionGroupID DamageCancelMove = new MotionGroupID(new Guid("3b32c9ca-29a2-4705-b549-f4c512862367"), 0, 0);
        public static readonly MotionGroupID DamageCancelMoveFaceDown = new MotionGroupID(new Guid("aa4a8d76-c410-47bd-960c-84c9daea2424"), 0, 0);
        public static readonly MotionGroupID DamageCancelStrike = new MotionGroupID(new Guid("5cb683bb-d050-4d67-8c7a-320417536b6c"), 0, 0);
        public static readonly MotionGroupID DamageForDown = new MotionGroupID(new Guid("fe6dc87c-feb7-4979-bcfc-d978231e8eb5"), 0, 0);
        /// <summary>
        /// Alphabetical order puts DeadBlownAwayEnd (index 23 in AllIDs) ahead of
        /// DeadBlownAwayStart (index 24). Position in AllIDs therefore says nothing about the order
        /// in which values are used.
        /// </summary>
        public static readonly MotionGroupID Dead = new MotionGroupID(new Guid("3be68ea0-3924-470d-ac25-0e070752ef1b"), 0, 0);
        public static readonly MotionGroupID DeadBlownAwayEnd = new MotionGroupID(new Guid("54e8016c-8bf5-47b3-895c-68bd76d91411"), 0, 0);
        public static readonly MotionGroupID DeadBlownAwayStart = new MotionGroupID(new Guid("4d997cbc-25b8-4c67-806f-f47ae9fdc7bc"), 0, 0);
        public static readonly MotionGroupID DeadForDown = new MotionGroupID(new Guid("f4f90999-ec60-4c16-8bb7-ed016aff58fc"), 0, 0);
        public static readonly MotionGroupID DeadlyIntercept = new MotionGroupID(new Guid("8ab21d37-3c8a-434c-9ca8-60607c851c5a"), 0, 0);
        /// <summary>
        /// DodgeEnd comes before DodgeStart for the same alphabetical reason, at AllIDs indices 27
        /// and 28.
        /// </summary>
        public static readonly MotionGroupID DodgeEnd = new MotionGroupID(new Guid("22dc9e81-4e5b-4bf0-877b-6165c7890c8d"), 0, 0);
        public static readonly MotionGroupID DodgeStart = new MotionGroupID(new Guid("fb7566f1-2d21-4b8b-880b-f61637eaf032"), 0, 0);
        public static readonly MotionGroupID Falling = new MotionGroupID(new Guid("678aae16-e5e3-49f0-b169-4e2c3371052b"), 0, 0);
        /// <summary>
        /// em4200.Idle is built from exactly the same arguments: Guid db4dae0d-…, 0, 0. Anything
        /// that compares MotionGroupID values by those constructor inputs will see the two Idle
        /// fields as equal.
        /// </summary>
        public static readonly MotionGroupID Idle = new MotionGroupID(new Guid("db4dae0d-40f4-4910-8a84-29ccd59ce2cd"), 0, 0);
        public static readonly MotionGroupID IdleTurn = new MotionGroupID(new Guid("9ec2b5cc-a898-44e1-b217-85c58f878316"), 0, 0);
        public static readonly MotionGroupID Jog = new MotionGroupID(new Guid("f921a9bf-0c70-4168-a7a3-8c9b5d30794a"), 0, 0);
        public static readonly MotionGroupID JogToClimbPoint = new MotionGroupID(new Guid("08a4f6bd-0ee6-4889-85ae-46db384fd046"), 0, 0);
        public static readonly MotionGroupID Landing = new MotionGroupID(new Guid("c54ef9c7-4cd2-410b-8743-c42f1724bb9b"), 0, 0);
        public static readonly MotionGroupID Notice = new MotionGroupID(new Guid("a0ca7d35-6d02-474b-b7b8-5492d6d577fe"), 0, 0);
        /// <summary>
        /// PivotTurn_Left and PivotTurn_Right share Guid 113f6492-… and differ only in the second
        /// integer, 0 versus 1. Code that keys on the Guid alone would merge them into one. AllIDs
        /// still lists them as two entries, at indices 36 and 37.
        /// </summary>
        public static readonly MotionGroupID PivotTurn_Left = new MotionGroupID(new Guid("113f6492-5ac7-4741-b7d2-d43f2d61c35d"), 0, 0);
        /// <summary>
        /// This Guid string must stay identical to PivotTurn_Left's. If only one of the two
        /// changes, the pair stops sharing a Guid and no longer differs by the second integer
        /// alone.
        /// </summary>
        public static readonly MotionGroupID PivotTurn_Right = new MotionGroupID(new Guid("113f6492-5ac7-4741-b7d2-d43f2d61c35d"), 1, 0);
        public static readonly MotionGroupID ResumeFromFloor = new MotionGroupID(new Guid("4c92195b-f91e-4d34-a0fe-b3d7c261eb40"), 0, 0);
        /// <summary>
        /// The SlipAcid entries come in base-and-End pairs with unrelated Guids.
        /// SlipAcidDownFaceDown and SlipAcidDownFaceDownEnd sit at AllIDs indices 39 and 40.
        /// </summary>
        public static readonly MotionGroupID SlipAcidDownFaceDown = new MotionGroupID(new Guid("d4c904a5-d0d7-40ef-9662-d0fbda48f0d6"), 0, 0);
        public static readonly MotionGroupID SlipAcidDownFaceDownEnd = new MotionGroupID(new Guid("2a83b699-3b06-4b23-ae78-22da917851c5"), 0, 0);
        public static readonly MotionGroupID SlipAcidStand = new MotionGroupID(new Guid("310d90f8-3297-4198-b7dd-fcd89420a379"), 0, 0);
        public static readonly MotionGroupID SlipAcidStandEnd = new MotionGroupID(new Guid("27e226a4-d49a-4106-a440-3067355bb29a"), 0, 0);
        public static readonly MotionGroupID SlipFire = new MotionGroupID(new Guid("600760bf-e21d-4749-be35-359bf0027939"), 0, 0);
        public static readonly MotionGroupID Standup = new MotionGroupID(new Guid("bf6499f9-4981-43da-97b8-eb82f1a4f197"), 0, 0);
        public static readonly MotionGroupID StandupForDamage = new MotionGroupID(new Guid("88ba71a4-777f-4b42-91cd-a88840721146"), 0, 0);
        public static readonly MotionGroupID StartingEnd = new MotionGroupID(new Guid("55c16f42-21d1-44bd-9284-7209addb545b"), 0, 0);
        public static readonly MotionGroupID StartingStart = new MotionGroupID(new Guid("94b1e10e-17b7-4a99-9f64-9e6fa8b1c89e"), 0, 0);
        /// <summary>
        /// Sorting puts StepLeft at index 48 and StepLeftEnd at index 49. StepRight and
        /// StepRightEnd follow at 50 and 51.
        /// </summary>
        public static readonly MotionGroupID StepLeft = new MotionGroupID(new Guid("51b825cc-ad8b-4d75-bb0c-1f2807a46f01"), 0, 0);
        public static readonly MotionGroupID StepLeftEnd = new MotionGroupID(new Guid("e42115a1-6366-474b-a01a-6dc41e2c76c7"), 0, 0);
        public static readonly MotionGroupID StepRight = new MotionGroupID(new Guid("a89b810a-289a-454e-a41f-4292c9a4d063"), 0, 0);
        public static readonly MotionGroupID StepRightEnd = new MotionGroupID(new Guid("81f533d7-50a4-4ae5-85a9-382165d5ad5f"), 0, 0);
        public static readonly MotionGroupID StrikeBackblow = new MotionGroupID(new Guid("19719a16-bcd3-4011-ae46-bc600b1f2bd8"), 0, 0);
        public static readonly MotionGroupID StrikeDash = new MotionGroupID(new Guid("12aa5a3a-3ed8-47ec-8178-280926100f0c"), 0, 0);
        /// <summary>
        /// StrikeGuard, StrikeGuardEnd and StrikeGuardStart are three distinct values.
        /// Alphabetically they sit at AllIDs indices 54, 55 and 56, so End again comes before
        /// Start.
        /// </summary>
        public static readonly MotionGroupID StrikeGuard = new MotionGroupID(new Guid("9c910068-0682-472a-a75e-b3243863303c"), 0, 0);
        public static readonly MotionGroupID StrikeGuardEnd = new MotionGroupID(new Guid("5f324909-a6e8-4d32-9417-daac3086eec8"), 0, 0);
        public static readonly MotionGroupID StrikeGuardStart = new MotionGroupID(new Guid("14ab7fd7-17c0-47fb-b7c3-d5b13baa1075"), 0, 0);
        public static readonly MotionGroupID StrikeJump = new MotionGroupID(new Guid("680e008b-99d3-45b6-9718-37a414abaf48"), 0, 0);
        public static readonly MotionGroupID StrikeLongJump = new MotionGroupID(new Guid("f763f62c-5627-4364-81f4-34783e88772f"), 0, 0);
        public static readonly MotionGroupID StrikeScratch = new MotionGroupID(new Guid("3c12550b-ea0c-4fec-bec8-fcbd410e916e"), 0, 0);
        public static readonly MotionGroupID SuspendToFloor = new MotionGroupID(new Guid("cf076478-3a19-4735-ab52-9603e6dec06e"), 0, 0);
        public static readonly MotionGroupID Threat = new MotionGroupID(new Guid("b8fe7b54-86f9-4e74-99b7-dc15fadcf349"), 0, 0);
        public static readonly MotionGroupID Walk = new MotionGroupID(new Guid("e343c5f7-14c5-4dca-a3f3-a3371d973177"), 0, 0);
        /// <summary>
        /// WalkAround, WalkAroundEnd, WalkAroundLoop and WalkAroundTrue each have their own Guid.
        /// Sharing a prefix creates no relationship between them in this code.
        /// </summary>
        public static readonly MotionGroupID WalkAround = new MotionGroupID(new Guid("627e4858-bef5-4059-ad65-e593adbe7033"), 0, 0);
        public static readonly MotionGroupID WalkAroundEnd = new MotionGroupID(new Guid("c3165d95-289a-4980-bd78-1dbff7b86ceb"), 0, 0);
        public static readonly MotionGroupID WalkAroundLoop = new MotionGroupID(new Guid("cbcc7b06-6abd-409c-8d26-b392dadbce56"), 0, 0);
        public static readonly MotionGroupID WalkAroundTrue = new MotionGroupID(new Guid("efcc0b2e-a67c-46cd-b798-2d99fb8bf1a5"), 0, 0);
        public static readonly MotionGroupID WalkBackstepEnd = new MotionGroupID(new Guid("c4b1949a-90dc-41f6-b7c6-a793f5c1e529"), 0, 0);
        public static readonly MotionGroupID WalkBackstepStart = new MotionGroupID(new Guid("03355f32-03b2-4d2f-9be6-3e9a2b4ee707"), 0, 0);
        /// <summary>
        /// Alphabetical order puts WallAttackEnd first among the WallAttack entries (index 69) and
        /// WallAttackStart last (index 74).
        /// </summary>
        public static readonly MotionGroupID WallAttackEnd = new MotionGroupID(new Guid("102856b8-a07b-4a1d-bb5f-4695e615bfce"), 0, 0);
        public static readonly MotionGroupID WallAttackFromLeft = new MotionGroupID(new Guid("20a2f5ee-66ae-4694-8856-a165accd0718"), 0, 0);
        public static readonly MotionGroupID WallAttackFromRight = new MotionGroupID(new Guid("4490e451-92e2-4635-9898-1c601d592fd4"), 0, 0);
        public static readonly MotionGroupID WallAttackFromUpper = new MotionGroupID(new Guid("7f206401-7117-45fa-aab6-e4b44f8da299"), 0, 0);
        public static readonly MotionGroupID WallAttackLanding = new MotionGroupID(new Guid("e162ea07-5008-4f6f-a521-27784bb906da"), 0, 0);
        public static readonly MotionGroupID WallAttackStart = new MotionGroupID(new Guid("adf20c8c-a0a2-4056-95f6-9ed3ef37816e"), 0, 0);
        public static readonly MotionGroupID WallBackToWall = new MotionGroupID(new Guid("6a3c2400-9427-4439-8427-bd66ff2678c5"), 0, 0);
        public static readonly MotionGroupID WallToGround = new MotionGroupID(new Guid("3a193502-84e7-4d81-9e93-1681b617a9df"), 0, 0);
        public static readonly MotionGroupID WallToWall = new MotionGroupID(new Guid("6d8e0b69-7593-48e1-8ff8-9ed7b26b2618"), 0, 0);
        /// <summary>
        /// WarpEnd and WarpStart close the sorted list, so WarpStart is the final element of
        /// AllIDs, at index 79 of the 80 entries.
        /// </summary>
        public static readonly MotionGroupID WarpEnd = new MotionGroupID(new Guid("e91a57be-b44f-4d90-b8e7-014e27233858"), 0, 0);
        public static readonly MotionGroupID WarpStart = new MotionGroupID(new Guid("41a2bc91-8b2a-4c7b-ae48-dd4858efabeb"), 0, 0);

        /// <summary>
        /// Holds the same 80 instances as the named fields above, in the same order. Because static
        /// initializers run top to bottom, moving this declaration higher would fill the array with
        /// unset null or default values. The readonly modifier fixes only the array reference, so
        /// any code can overwrite an element. For example, AllIDs[0] = x changes what every later
        /// reader sees at index 0, while em4100.Anger itself stays unchanged. A new field is not
        /// picked up automatically and has to be added to this list as well.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] { Anger, AppearCeiling, AppearCeilingFast, AppearPierL, AppearPierR, AppearSummon, AppearWallFast1, AppearWallFast2, AppearWallLeftLoop, AppearWallRightLoop, AroundFlewover, BlownAwayForDown, ChanceCounter, ChanceCounterStandup, Climb, Damage, DamageBlownAway, DamageBlownAwayEnd, DamageCancelMove, DamageCancelMoveFaceDown, DamageCancelStrike, DamageForDown, Dead, DeadBlownAwayEnd, DeadBlownAwayStart, DeadForDown, DeadlyIntercept, DodgeEnd, DodgeStart, Falling, Idle, IdleTurn, Jog, JogToClimbPoint, Landing, Notice, PivotTurn_Left, PivotTurn_Right, ResumeFromFloor, SlipAcidDownFaceDown, SlipAcidDownFaceDownEnd, SlipAcidStand, SlipAcidStandEnd, SlipFire, Standup, StandupForDamage, StartingEnd, StartingStart, StepLeft, StepLeftEnd, StepRight, StepRightEnd, StrikeBackblow, StrikeDash, StrikeGuard, StrikeGuardEnd, StrikeGuardStart, StrikeJump, StrikeLongJump, StrikeScratch, SuspendToFloor, Threat, Walk, WalkAround, WalkAroundEnd, WalkAroundLoop, WalkAroundTrue, WalkBackstepEnd, WalkBackstepStart, WallAttackEnd, WallAttackFromLeft, WallAttackFromRight, WallAttackFromUpper, WallAttackLanding, WallAttackStart, WallBackToWall, WallToGround, WallToWall, WarpEnd, WarpStart, };
    }
}
