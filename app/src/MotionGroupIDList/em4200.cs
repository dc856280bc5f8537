/*
 * Builds the em4200 table of MotionGroupID values, each constructed once from a hard-coded Guid
 * string and two integers. Each value is exposed as a named static field and again in the AllIDs
 * array. Nothing here reads or updates the values; callers either name a field directly or walk
 * AllIDs. Static initializers run in textual order, which is why AllIDs follows all the fields it
 * copies from. If any Guid string failed to parse, em4200 would fail to initialize and every
 * member access would throw.
 */
using System;
using System.Linq.Expressions;

namespace app.MotionGroupIDList
{
    /// <summary>
    /// Has only static members and no per-instance state. Many names, such as Anger, Dead and Walk,
    /// also appear in em4100, so the class name is what tells same-named values apart.
    /// </summary>
    public class em4200
    {


        /// <summary>
        /// The third constructor integer is 0 on every entry. The second is 0 on every entry except
        /// PivotTurn_Right, where it is 1.
        /// </summary>
        public static readonly MotionGroupID Anger = new MotionGroupID(new Guid("625ffd40-3125-4fa2-97d2-ae71ebb7f644"), 0, 0);
        /// <summary>
        /// AppearFirst, AppearStand and AppearSummon each have their own Guid. AppearSummon here
        /// uses 437b2fed-…, not the Guid of em4100.AppearSummon.
        /// </summary>
        public static readonly MotionGroupID AppearFirst = new MotionGroupID(new Guid("9254e235-d610-4ac2-abf2-1aa07a7f938d"), 0, 0);
        public static readonly MotionGroupID AppearStand = new MotionGroupID(new Guid("b7b7e11b-1fe3-4224-a818-3cbfeff7d78e"), 0, 0);
        public static readonly MotionGroupID AppearSummon = new MotionGroupID(new Guid("437b2fed-e686-4635-9a69-352a58752562"), 0, 0);
        /// <summary>
        /// Sorting puts each End entry before its base entry. BlownAwayFaceDownEndForDown is at
        /// AllIDs index 4, ahead of BlownAwayFaceDownForDown at index 5, and the FaceUp pair
        /// follows at 6 and 7.
        /// </summary>
        public static readonly MotionGroupID BlownAwayFaceDownEndForDown = new MotionGroupID(new Guid("5a00f15d-be6f-48af-b7c3-decaeaedfe43"), 0, 0);
        public static readonly MotionGroupID BlownAwayFaceDownForDown = new MotionGroupID(new Guid("363499c6-ac7c-459c-b7b8-b2f5572212b1"), 0, 0);
        public static readonly MotionGroupID BlownAwayFaceUpEndForDown = new MotionGroupID(new Guid("c9db5d02-9f11-4e56-8496-431d3c5a624a"), 0, 0);
        public static readonly MotionGroupID BlownAwayFaceUpForDown = new MotionGroupID(new Guid("25aafbf0-994a-44df-a594-03f91d5aab6b"), 0, 0);
        /// <summary>
        /// Breath through BreathSimple3 occupy AllIDs indices 8 to 15. Each is a separate Guid with
        /// integers 0, 0, so no Breath entry is derived from another.
        /// </summary>
        public static readonly MotionGroupID Breath = new MotionGroupID(new Guid("05c3bd4f-72f2-4ab5-b7d5-2cc88eb855ab"), 0, 0);
        public static readonly MotionGroupID BreathFirst = new MotionGroupID(new Guid("1c1073a9-d4fe-405e-92d5-c013353fdd18"), 0, 0);
        public static readonly MotionGroupID BreathForce = new MotionGroupID(new Guid("ac40f1a0-7f7c-41ac-825a-a9de6bac1cd2"), 0, 0);
        public static readonly MotionGroupID BreathForceAfter = new MotionGroupID(new Guid("46179e3c-a237-4307-b264-934bca85690a"), 0, 0);
        public static readonly MotionGroupID BreathForceAfterWait = new MotionGroupID(new Guid("e04f93cb-b9f7-454c-97ef-079c7ac73466"), 0, 0);
        /// <summary>
        /// BreathSimple has no numeric suffix, while its siblings carry 2 and 3. Those suffixes
        /// live only in the field names; the integer arguments are the same 0, 0 for all three.
        /// </summary>
        public static readonly MotionGroupID BreathSimple = new MotionGroupID(new Guid("0121082a-b499-4957-9c09-823d9f8b6238"), 0, 0);
        public static readonly MotionGroupID BreathSimple2 = new MotionGroupID(new Guid("cc723aa3-2ea5-48b1-a9a6-fe141e5d41e1"), 0, 0);
        public static readonly MotionGroupID BreathSimple3 = new MotionGroupID(new Guid("089f8d8a-6f6b-4a66-9c25-b88dd37fc22b"), 0, 0);
        public static readonly MotionGroupID ChanceCounter = new MotionGroupID(new Guid("6da69460-3994-423a-a7de-4306edce4868"), 0, 0);
        /// <summary>
        /// The Crawl-prefixed entries run from CrawlDamage to CrawlWalk at indices 17 to 22. Each
        /// has a Guid unrelated to its non-Crawl counterpart, so changing one never changes the
        /// other.
        /// </summary>
        public static readonly MotionGroupID CrawlDamage = new MotionGroupID(new Guid("8ec11547-bafd-4505-8ac6-c289c788228c"), 0, 0);
        public static readonly MotionGroupID CrawlDamageBlownAway = new MotionGroupID(new Guid("e6c38579-db1e-4e9a-ae2d-8e37e923188a"), 0, 0);
        public static readonly MotionGroupID CrawlDamageBlownAwayEnd = new MotionGroupID(new Guid("fe623443-de7a-4b44-9ff7-9201f7612f66"), 0, 0);
        public static readonly MotionGroupID CrawlDead = new MotionGroupID(new Guid("45a9c797-d179-41e3-b4f2-1f053cb3d999"), 0, 0);
        public static readonly MotionGroupID CrawlStandup = new MotionGroupID(new Guid("f0a40a6b-1f47-413c-9fdb-87ee866bf8e9"), 0, 0);
        public static readonly MotionGroupID CrawlWalk = new MotionGroupID(new Guid("771cc6e3-548c-4587-b8c2-3c2253f1e30d"), 0, 0);
        public static readonly MotionGroupID DamageBlownAway = new MotionGroupID(new Guid("cd0120b0-ae92-4431-8e49-a03545cc2f11"), 0, 0);
        public static readonly MotionGroupID DamageBlownAwayEnd = new MotionGroupID(new Guid("1ea7d017-abdd-4d3f-97ff-bd6a4da477a9"), 0, 0);
        public static readonly MotionGroupID DamageCancelMove = new MotionGroupID(new Guid("161abec0-9e53-41b3-8d11-f956ef6be6d5"), 0, 0);
        public static readonly MotionGroupID DamageForDown = new MotionGroupID(new Guid("70dc717f-aa6b-4e46-9f36-072fab669705"), 0, 0);
        /// <summary>
        /// Dead, DeadBlownAwayEnd, DeadBlownAwayStart and DeadForDown are distinct values. As in
        /// em4100, End sorts before Start, at indices 28 and 29.
        /// </summary>
        public static readonly MotionGroupID Dead = new MotionGroupID(new Guid("06fe6860-48ba-4289-89e5-40ac320e92fd"), 0, 0);
        public static readonly MotionGroupID DeadBlownAwayEnd = new MotionGroupID(new Guid("e9fbecb5-2357-4b5c-bfe6-450fcc65b04e"), 0, 0);
        public static readonly MotionGroupID DeadBlownAwayStart = new MotionGroupID(new Guid("4fa57de3-991a-42e9-9ada-c722ce858f67"), 0, 0);
        public static readonly MotionGroupID DeadForDown = new MotionGroupID(new Guid("a2b3254d-0ebb-42be-bf2e-686a2dad835b"), 0, 0);
        public static readonly MotionGroupID Falling = new MotionGroupID(new Guid("ffbb0b41-a389-4f59-b39a-ab9a1feaf256"), 0, 0);
        public static readonly MotionGroupID FallingCrawl = new MotionGroupID(new Guid("6c2a851b-b875-4173-89bb-9637b44ae6aa"), 0, 0);
        /// <summary>
        /// em4100.Idle is built from the same arguments: Guid db4dae0d-…, 0, 0. Any comparison
        /// based on those constructor values treats the two Idle fields as equal.
        /// </summary>
        public static readonly MotionGroupID Idle = new MotionGroupID(new Guid("db4dae0d-40f4-4910-8a84-29ccd59ce2cd"), 0, 0);
        public static readonly MotionGroupID IdleTurn = new MotionGroupID(new Guid("4a5e2439-fe54-443a-9c57-290177200b40"), 0, 0);
        public static readonly MotionGroupID Jog = new MotionGroupID(new Guid("92d20d24-2152-490b-b59d-90ae58a30e2c"), 0, 0);
        public static readonly MotionGroupID Landing = new MotionGroupID(new Guid("c6c548c1-696e-4176-9fae-6c39d73f4190"), 0, 0);
        public static readonly MotionGroupID LandingCrawl = new MotionGroupID(new Guid("5789c7a4-b907-41d2-99d2-54b358ecb0d5"), 0, 0);
        public static readonly MotionGroupID LeaveElevator = new MotionGroupID(new Guid("537421e9-53a7-47ec-a935-b8ca81d17568"), 0, 0);
        /// <summary>
        /// The Lost entries come in Left and Right sets that mirror each other by name but not by
        /// Guid. The Left set fills indices 39 to 45 of AllIDs. LostPartsStandup sits at 46. The
        /// Right set fills 47 to 53.
        /// </summary>
        public static readonly MotionGroupID LostLeftArmAtCrawl = new MotionGroupID(new Guid("1fecb60b-a47f-4201-b336-9d0f381ac97b"), 0, 0);
        public static readonly MotionGroupID LostLeftArmAtStand = new MotionGroupID(new Guid("d379cc76-cce3-445b-b41f-6a48f4cd777f"), 0, 0);
        public static readonly MotionGroupID LostLeftLegAtCrawl = new MotionGroupID(new Guid("df9cb77a-b08d-4ea9-b5d1-3e53459a3856"), 0, 0);
        public static readonly MotionGroupID LostLeftLegAtFaceDown = new MotionGroupID(new Guid("589a93c2-fc6c-4265-8986-d4dd17386c52"), 0, 0);
        public static readonly MotionGroupID LostLeftLegAtFaceUp = new MotionGroupID(new Guid("da78795e-3037-4a10-b78c-84532f2b6ce0"), 0, 0);
        public static readonly MotionGroupID LostLeftLegAtFaceUpStart = new MotionGroupID(new Guid("d48b8317-9224-4be3-bb7c-613801c4af5f"), 0, 0);
        public static readonly MotionGroupID LostLeftLegAtStand = new MotionGroupID(new Guid("2efa8c73-5d08-4cdc-92f1-4f33de613483"), 0, 0);
        /// <summary>
        /// LostPartsStandup is the only Lost entry with no Left or Right in its name. Alphabetical
        /// order places it between the two sides.
        /// </summary>
        public static readonly MotionGroupID LostPartsStandup = new MotionGroupID(new Guid("b7ed9e36-22a0-440f-8758-37fdce938698"), 0, 0);
        public static readonly MotionGroupID LostRightArmAtCrawl = new MotionGroupID(new Guid("e920a7b6-a1f5-4cab-ac23-f5e2ee3c19fb"), 0, 0);
        public static readonly MotionGroupID LostRightArmAtStand = new MotionGroupID(new Guid("d45cdbe3-4ad4-4ffa-95f6-969937df06fd"), 0, 0);
        public static readonly MotionGroupID LostRightLegAtCrawl = new MotionGroupID(new Guid("682be287-d9f0-4c9c-ad8f-d01dcad9df14"), 0, 0);
        public static readonly MotionGroupID LostRightLegAtFaceDown = new MotionGroupID(new Guid("fd50198d-f001-478c-bb53-850684a3d1bc"), 0, 0);
        public static readonly MotionGroupID LostRightLegAtFaceUp = new MotionGroupID(new Guid("0cd99b86-b151-4383-9ec8-d7476704efcc"), 0, 0);
        public static readonly MotionGroupID LostRightLegAtFaceUpStart = new MotionGroupID(new Guid("f1e6a630-2809-4a93-ac02-03121d66f2e0"), 0, 0);
        public static readonly MotionGroupID LostRightLegAtStand = new MotionGroupID(new Guid("295b4104-e228-4498-8cac-394819898aa7"), 0, 0);
        public static readonly MotionGroupID MountTry = new MotionGroupID(new Guid("d7c1ae60-2b38-4add-9a96-595584d8f8f6"), 0, 0);
        /// <summary>
        /// PivotTurn_Left and PivotTurn_Right share Guid ec4040a1-… and differ only by the second
        /// integer, 0 versus 1. Code keyed on the Guid alone would treat them as one. They sit at
        /// AllIDs indices 55 and 56.
        /// </summary>
        public static readonly MotionGroupID PivotTurn_Left = new MotionGroupID(new Guid("ec4040a1-4e42-4d58-b7e0-7a5f6d39fb64"), 0, 0);
        /// <summary>
        /// This Guid string must match PivotTurn_Left's exactly. Otherwise the two stop forming a
        /// pair that differs by the second integer alone.
        /// </summary>
        public static readonly MotionGroupID PivotTurn_Right = new MotionGroupID(new Guid("ec4040a1-4e42-4d58-b7e0-7a5f6d39fb64"), 1, 0);
        public static readonly MotionGroupID ResumeFromFloor = new MotionGroupID(new Guid("e6469bcd-b2f5-4198-8858-94ef0e759ff1"), 0, 0);
        /// <summary>
        /// Rush, RushCrash, RushEnd and RushWallHit are four independent values at indices 58 to
        /// 61. Sharing a name prefix creates no ordering or linkage between them.
        /// </summary>
        public static readonly MotionGroupID Rush = new MotionGroupID(new Guid("58470090-eb6d-49af-a930-73d39d974eba"), 0, 0);
        public static readonly MotionGroupID RushCrash = new MotionGroupID(new Guid("6dfc929c-5902-48d1-9a4a-2a7e68aa5087"), 0, 0);
        public static readonly MotionGroupID RushEnd = new MotionGroupID(new Guid("b4f52d53-0b46-4503-8e55-17961dddb5aa"), 0, 0);
        public static readonly MotionGroupID RushWallHit = new MotionGroupID(new Guid("e3d73a58-68b2-4e79-89d7-7d0394cd0ae5"), 0, 0);
        /// <summary>
        /// The SlipAcid entries pair each base name with an End name under unrelated Guids. Here
        /// they cover Crawl, DownFaceDown, DownFaceUp and Stand at indices 62 to 69.
        /// </summary>
        public static readonly MotionGroupID SlipAcidCrawl = new MotionGroupID(new Guid("f19e49da-02a7-4c3d-b2c5-6eea02bb8903"), 0, 0);
        public static readonly MotionGroupID SlipAcidCrawlEnd = new MotionGroupID(new Guid("a4305324-2696-4b8c-8f88-ae6c1420b480"), 0, 0);
        public static readonly MotionGroupID SlipAcidDownFaceDown = new MotionGroupID(new Guid("565c782f-b577-45fd-a312-f2af2309127a"), 0, 0);
        public static readonly MotionGroupID SlipAcidDownFaceDownEnd = new MotionGroupID(new Guid("ab97ccb0-372b-4bd8-9b7b-53ff642f0ef2"), 0, 0);
        public static readonly MotionGroupID SlipAcidDownFaceUp = new MotionGroupID(new Guid("4fafc874-56ac-4b88-9b4a-1c3ad11948f6"), 0, 0);
        public static readonly MotionGroupID SlipAcidDownFaceUpEnd = new MotionGroupID(new Guid("86009c7f-5d8f-4d0f-b956-8550718d97d6"), 0, 0);
        public static readonly MotionGroupID SlipAcidStand = new MotionGroupID(new Guid("88a6dbfc-00e4-4a6d-8ca7-476f600a4cc0"), 0, 0);
        public static readonly MotionGroupID SlipAcidStandEnd = new MotionGroupID(new Guid("5cc6e487-f879-4999-a21b-7cdcf3f2b9ca"), 0, 0);
        /// <summary>
        /// SlipFireCrawl and SlipFireCrawlWalk are separate values. Unlike em4100, this class has
        /// no plain SlipFire entry.
        /// </summary>
        public static readonly MotionGroupID SlipFireCrawl = new MotionGroupID(new Guid("d3c06751-9cc6-41b6-87c8-639cbf52e055"), 0, 0);
        public static readonly MotionGroupID SlipFireCrawlWalk = new MotionGroupID(new Guid("c3dc78f2-e0e4-46df-b572-381eb6816b99"), 0, 0);
        public static readonly MotionGroupID Splash = new MotionGroupID(new Guid("2df382e4-52b2-4a21-b359-f068b41e5b4c"), 0, 0);
        public static readonly MotionGroupID Standup = new MotionGroupID(new Guid("35bae98b-8288-47cf-8e9c-4bc7e7240da5"), 0, 0);
        public static readonly MotionGroupID StandupForDamage = new MotionGroupID(new Guid("951c19c8-ee6b-44a1-a04b-8912e66bb7f0"), 0, 0);
        public static readonly MotionGroupID SuspendToFloor = new MotionGroupID(new Guid("a6aaae14-e004-4e6d-84f3-3b1c524e8746"), 0, 0);
        /// <summary>
        /// Wait has its own Guid. It is listed after SuspendToFloor and before Walk, in plain
        /// alphabetical position.
        /// </summary>
        public static readonly MotionGroupID Wait = new MotionGroupID(new Guid("6cec94c6-14ad-41fc-b07a-b752b2b29de5"), 0, 0);
        public static readonly MotionGroupID Walk = new MotionGroupID(new Guid("9793773c-3f68-41f7-80d0-12b1943d0135"), 0, 0);
        /// <summary>
        /// WarpEnd sorts before WarpStart, which makes WarpStart the last AllIDs element, at index
        /// 79 of the 80 entries.
        /// </summary>
        public static readonly MotionGroupID WarpEnd = new MotionGroupID(new Guid("66dd29f7-bd80-4bb5-bdb1-797267e68e98"), 0, 0);
        public static readonly MotionGroupID WarpStart = new MotionGroupID(new Guid("4f956faf-7d5e-4d52-a353-ac298738bdb0"), 0, 0);

        /// <summary>
        /// Lists the same 80 instances as the fields above, in declaration order. It must stay
        /// below them, or static initialization would copy unset null or default values. readonly
        /// protects only the array reference, not its slots, so assigning AllIDs[55] changes what
        /// every later reader sees without touching PivotTurn_Left. A new field is not picked up
        /// automatically and has to be added to this list by hand.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] { Anger, AppearFirst, AppearStand, AppearSummon, BlownAwayFaceDownEndForDown, BlownAwayFaceDownForDown, BlownAwayFaceUpEndForDown, BlownAwayFaceUpForDown, Breath, BreathFirst, BreathForce, BreathForceAfter, BreathForceAfterWait, BreathSimple, BreathSimple2, BreathSimple3, ChanceCounter, CrawlDamage, CrawlDamageBlownAway, CrawlDamageBlownAwayEnd, CrawlDead, CrawlStandup, CrawlWalk, DamageBlownAway, DamageBlownAwayEnd, DamageCancelMove, DamageForDown, Dead, DeadBlownAwayEnd, DeadBlownAwayStart, DeadForDown, Falling, FallingCrawl, Idle, IdleTurn, Jog, Landing, LandingCrawl, LeaveElevator, LostLeftArmAtCrawl, LostLeftArmAtStand, LostLeftLegAtCrawl, LostLeftLegAtFaceDown, LostLeftLegAtFaceUp, LostLeftLegAtFaceUpStart, LostLeftLegAtStand, LostPartsStandup, LostRightArmAtCrawl, LostRightArmAtStand, LostRightLegAtCrawl, LostRightLegAtFaceDown, LostRightLegAtFaceUp, LostRightLegAtFaceUpStart, LostRightLegAtStand, MountTry, PivotTurn_Left, PivotTurn_Right, ResumeFromFloor, Rush, RushCrash, RushEnd, RushWallHit, SlipAcidCrawl, SlipAcidCrawlEnd, SlipAcidDownFaceDown, SlipAcidDownFaceDownEnd, SlipAcidDownFaceUp, SlipAcidDownFaceUpEnd, SlipAcidStand, SlipAcidStandEnd, SlipFireCrawl, SlipFireCrawlWalk, Splash, Standup, StandupForDamage, SuspendToFloor, Wait, Walk, WarpEnd, WarpStart, };
    }
}
