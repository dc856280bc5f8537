/*
 * Declares a fixed set of MotionGroupID values for em2000 as public static readonly fields, each
 * built from a Guid parsed from a literal string plus two integers, and collects them into the
 * AllIDs array for code that needs to walk the whole set. Fields with _Left/_Right or
 * _LeftFront/_RightFront/_LeftBack/_RightBack suffixes share one Guid and differ only in the
 * integers, so a Guid alone does not pick out a single field. Everything is set up once by the
 * static initializers in declaration order, which is why AllIDs must stay below the fields it
 * lists.
 */
using System;

namespace app.MotionGroupIDList
{
    /// <summary>
    /// Only static fields live here, and their initializers run once, in the order written, the
    /// first time the type is touched. A malformed Guid string in any of them makes Guid's
    /// constructor throw FormatException, which surfaces as a TypeInitializationException on that
    /// first access and leaves every field of the type unusable.
    /// </summary>
    public class em2000
    {
        /// <summary>
        /// The crawl and idle entries of the first group each have a distinct Guid with both
        /// integers 0, so each Guid maps to exactly one field. A new entry copied from one of these
        /// lines keeps that one-to-one pattern only if it gets a Guid not used anywhere else here.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle1CrawlEnd = new MotionGroupID(new Guid("14dbdb6a-dd68-4153-b7ef-8879838c6ba4"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1CrawlFastEnd = new MotionGroupID(new Guid("518be0d5-9f62-4cf8-be46-cf0419b95073"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1CrawlFastLoop = new MotionGroupID(new Guid("bd9c1481-89cc-46de-8ac9-0aab91cb0d0f"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1CrawlIdle = new MotionGroupID(new Guid("bd4b6f14-2c2d-4913-a445-b3be94679798"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1CrawlLoop = new MotionGroupID(new Guid("b85a030f-d9d9-4a26-8137-b473b3d8849a"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1CrawlStairsEnd = new MotionGroupID(new Guid("78892195-2919-4dff-aa65-bba5d8387589"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1CrawlTurn = new MotionGroupID(new Guid("c6c26f5a-f3ee-469c-97fa-72b007b092db"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1Idle = new MotionGroupID(new Guid("40912bee-4ce3-4d70-8246-67fd1e05fb25"), 0, 0);
        /// <summary>
        /// Rush_Left and Rush_Right are one Guid split by the first integer: 0 for _Left and 1 for
        /// _Right, with the second integer 0 for both. Comparing only the Guid would treat the two
        /// as the same entry, so the first integer is what tells them apart.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle1Rush_Left = new MotionGroupID(new Guid("61012fd6-3f62-42ef-8544-b02fa5d0bc11"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1Rush_Right = new MotionGroupID(new Guid("61012fd6-3f62-42ef-8544-b02fa5d0bc11"), 1, 0);
        /// <summary>
        /// ThrowRun uses the same pairing, so changing the Guid on one side without the other
        /// breaks the shared-Guid layout that the _Left/_Right pairs keep.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle1ThrowRun_Left = new MotionGroupID(new Guid("5cad6ae8-e3ba-489a-8fae-050db18d81f7"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle1ThrowRun_Right = new MotionGroupID(new Guid("5cad6ae8-e3ba-489a-8fae-050db18d81f7"), 1, 0);
        /// <summary>
        /// AttackRun and AttackWalk each have a separate Guid with 0, 0, unlike the suffixed pairs
        /// that follow them.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle2AttackRun = new MotionGroupID(new Guid("666018bd-2d4b-487d-9ca9-e4d712739cd4"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2AttackWalk = new MotionGroupID(new Guid("fc70171a-83c2-4af2-bead-0560aa57ea39"), 0, 0);
        /// <summary>
        /// Three _Left/_Right pairs follow: CloserFast, CloserFastEnd and CloserSlow. Each pair
        /// shares its own Guid, with first integer 0 for _Left and 1 for _Right.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle2CloserFast_Left = new MotionGroupID(new Guid("3a63bb3c-f948-44ca-b07d-142dbf4e692a"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2CloserFast_Right = new MotionGroupID(new Guid("3a63bb3c-f948-44ca-b07d-142dbf4e692a"), 1, 0);
        public static readonly MotionGroupID Chapter1Battle2CloserFastEnd_Left = new MotionGroupID(new Guid("fb7aaa3e-3b11-43a8-9e66-64fd412e7f5c"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2CloserFastEnd_Right = new MotionGroupID(new Guid("fb7aaa3e-3b11-43a8-9e66-64fd412e7f5c"), 1, 0);
        public static readonly MotionGroupID Chapter1Battle2CloserSlow_Left = new MotionGroupID(new Guid("e165a42b-1c1f-4109-a4a2-048a94e49e03"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2CloserSlow_Right = new MotionGroupID(new Guid("e165a42b-1c1f-4109-a4a2-048a94e49e03"), 1, 0);
        /// <summary>
        /// CounterAttackFront stands alone with 0, 0 and has no _Right counterpart, while the Side
        /// variant below it is a shared-Guid pair.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle2CounterAttackFront = new MotionGroupID(new Guid("4da3ab7b-eb8e-4211-9d22-f502c6359c9c"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2CounterAttackSide_Left = new MotionGroupID(new Guid("d1acba7a-7c41-4362-95fc-1d3d4f6ff9a4"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2CounterAttackSide_Right = new MotionGroupID(new Guid("d1acba7a-7c41-4362-95fc-1d3d4f6ff9a4"), 1, 0);
        /// <summary>
        /// Here direction is carried by the FromL/FromR name suffix and by four separate Guids,
        /// each with integers 0, 0, rather than by the first integer, so none of these entries has
        /// a first integer of 1.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle2DamageRunFromL = new MotionGroupID(new Guid("9879f21b-8eb8-4695-904c-8f7f60a4c122"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2DamageRunFromR = new MotionGroupID(new Guid("db9beac3-6232-4ad5-a19d-d3c93f5b3a0a"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2DamageWalkFromL = new MotionGroupID(new Guid("e0757c38-add7-471b-83e2-8d73573026df"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2DamageWalkFromR = new MotionGroupID(new Guid("d81c6a5a-3dd1-4746-af53-52037ad0f15f"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle2Dead = new MotionGroupID(new Guid("f75cce08-0af3-40c9-8b97-89aa2139fe03"), 0, 0);
        /// <summary>
        /// Battle4 has two counter-attack families that are easy to confuse.
        /// CounterAttack_Left/_Right share one Guid and differ in the first integer, whereas
        /// CounterAttackL and CounterAttackR just below each have their own Guid with 0, 0. Merging
        /// or renaming one family into the other changes which IDs exist.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4CounterAttack_Left = new MotionGroupID(new Guid("251ee7b7-4683-4cde-a9f9-ec0f0eafc551"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4CounterAttack_Right = new MotionGroupID(new Guid("251ee7b7-4683-4cde-a9f9-ec0f0eafc551"), 1, 0);
        public static readonly MotionGroupID Chapter1Battle4CounterAttackL = new MotionGroupID(new Guid("3fe3ecb4-1116-4a0e-947b-66e0f0960d25"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4CounterAttackLong = new MotionGroupID(new Guid("18763550-78ae-439e-a13d-25da057c2d32"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4CounterAttackMiddle = new MotionGroupID(new Guid("01e0c494-ec52-40b8-b6bf-f271700e6e26"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4CounterAttackR = new MotionGroupID(new Guid("88385725-74db-4106-b006-ce98e5edd501"), 0, 0);
        /// <summary>
        /// Each DamageM entry uses a distinct Guid with 0, 0. The L2/R2 and FL/FR variants are
        /// separate IDs, not index variants of MBodyL or MHeadL.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4DamageMBodyL = new MotionGroupID(new Guid("4d1e86dd-b72f-40d5-bf5d-d039ed1b8405"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMBodyL2 = new MotionGroupID(new Guid("fca60b0c-b835-4da5-a330-abe840acc4fd"), 0, 0);
        /// <summary>
        /// This field is marked Obsolete and left out of AllIDs, so walking AllIDs never yields it,
        /// though it can still be read through its field name. As a result, AllIDs holds one entry
        /// fewer than the class has MotionGroupID fields.
        /// </summary>
        [Obsolete("It will be removed on and after 2016/05/23")]
        public static readonly MotionGroupID Chapter1Battle4DamageMBodyL3 = new MotionGroupID(new Guid("ce66df59-66a3-4095-92f2-d189fb8d07bf"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMBodyR = new MotionGroupID(new Guid("2ab67201-fb54-4cc4-8590-bf134a5bea6c"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMBodyR2 = new MotionGroupID(new Guid("8b87344c-09bd-4278-9f79-1357de26b02a"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMHeadFL = new MotionGroupID(new Guid("d3db4756-8b95-46db-b862-49e61375d64e"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMHeadFR = new MotionGroupID(new Guid("12b88678-cfb5-40d2-aa10-4cdba29a0cfd"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMHeadL = new MotionGroupID(new Guid("e1c45fb2-b7fe-4eb4-8634-af5922dd7090"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMHeadR = new MotionGroupID(new Guid("c595582a-adbb-477d-b339-a4da9b835b17"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMLegL = new MotionGroupID(new Guid("277c6dd5-b321-4702-96df-e6d5c8386928"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageMLegR = new MotionGroupID(new Guid("650b0233-52ae-4245-8a25-a38d5cc50f30"), 0, 0);
        /// <summary>
        /// The DamageS...Walk entries pair up by L/R only in their names; each has its own Guid and
        /// integers 0, 0.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4DamageSBodyWalkL = new MotionGroupID(new Guid("bcc5f1c2-1e78-4d2c-aa5a-4cbfecdb3768"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageSBodyWalkR = new MotionGroupID(new Guid("be417b3a-1558-4801-b272-e633106ee037"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageSHeadWalkL = new MotionGroupID(new Guid("791671bd-b070-4548-b3dc-fe1fafa9976b"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageSHeadWalkR = new MotionGroupID(new Guid("c7d0cc2d-3ec1-4621-b409-778846f20470"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageSLegWalkL = new MotionGroupID(new Guid("fa580671-f7e0-4288-a4a3-c35accb7959a"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DamageSLegWalkR = new MotionGroupID(new Guid("a7d9657a-2c5d-40b8-b8d9-766c851a29e6"), 0, 0);
        /// <summary>
        /// Battle4Dead, the two DestroyPillar entries and Battle4Idle each have their own Guid with
        /// 0, 0.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4Dead = new MotionGroupID(new Guid("9512e919-541d-49cd-a0e0-7c83d677e9b0"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DestroyPillarL = new MotionGroupID(new Guid("24ea7d54-47ae-4867-a99b-d2d32088fa7e"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4DestroyPillarR = new MotionGroupID(new Guid("53840d10-e619-4f96-a148-9429910e8608"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4Idle = new MotionGroupID(new Guid("36a960d3-6e80-4277-849d-686cc5761531"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4MountFloorHit = new MotionGroupID(new Guid("ceecf5ec-c365-4972-915d-0e4d081b436c"), 0, 0);
        /// <summary>
        /// MountRun, RunEnd and RunStart are shared-Guid _Left/_Right pairs that use 0 and 1 for
        /// the first integer. RunFromFall, RunFromWalk and RunSlash, which sit between them, are
        /// single entries.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4MountRun_Left = new MotionGroupID(new Guid("06fa0cfb-29bc-4aee-b0e0-7a5a98130c2c"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4MountRun_Right = new MotionGroupID(new Guid("06fa0cfb-29bc-4aee-b0e0-7a5a98130c2c"), 1, 0);
        public static readonly MotionGroupID Chapter1Battle4RunEnd_Left = new MotionGroupID(new Guid("4423ee56-10eb-42fa-9605-4fd736767d8c"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4RunEnd_Right = new MotionGroupID(new Guid("4423ee56-10eb-42fa-9605-4fd736767d8c"), 1, 0);
        public static readonly MotionGroupID Chapter1Battle4RunFromFall = new MotionGroupID(new Guid("a46c160c-46dd-4986-b9db-dc44648c1360"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4RunFromWalk = new MotionGroupID(new Guid("ec5505ae-b2c7-4740-80a0-784119c4ed42"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4RunSlash = new MotionGroupID(new Guid("017a310c-a55e-4ae0-8c48-c994fc71eec4"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4RunStart_Left = new MotionGroupID(new Guid("10130d0f-8ed0-4361-bbc0-1c794f0e0ac4"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4RunStart_Right = new MotionGroupID(new Guid("10130d0f-8ed0-4361-bbc0-1c794f0e0ac4"), 1, 0);
        /// <summary>
        /// The four RunStrafeLoop entries share one Guid and are told apart by both integers:
        /// LeftFront is 0, 0, RightFront 1, 0, LeftBack 2, 1 and RightBack 3, 1. The first integer
        /// therefore runs from 0 to 3, and the second is 1 only for the Back entries. Fields are
        /// listed alphabetically, so the declaration order here, with LeftBack first, is not the
        /// order of the first integer.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4RunStrafeLoop_LeftBack = new MotionGroupID(new Guid("e799e15a-8e19-4bf7-b5e0-f6cf180e05df"), 2, 1);
        public static readonly MotionGroupID Chapter1Battle4RunStrafeLoop_LeftFront = new MotionGroupID(new Guid("e799e15a-8e19-4bf7-b5e0-f6cf180e05df"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4RunStrafeLoop_RightBack = new MotionGroupID(new Guid("e799e15a-8e19-4bf7-b5e0-f6cf180e05df"), 3, 1);
        public static readonly MotionGroupID Chapter1Battle4RunStrafeLoop_RightFront = new MotionGroupID(new Guid("e799e15a-8e19-4bf7-b5e0-f6cf180e05df"), 1, 0);
        /// <summary>
        /// The slash and stab entries are all single-Guid entries with 0, 0; L, R and M appear only
        /// in their names.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4ShortSlashL = new MotionGroupID(new Guid("840113b2-dade-4ee3-a103-104959c61294"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4ShortSlashR = new MotionGroupID(new Guid("73a71f64-5110-404c-8dc8-23a184b92322"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4SlashL = new MotionGroupID(new Guid("cdba703e-396b-4b81-8dfb-435828604559"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4SlashR = new MotionGroupID(new Guid("25a5b818-d5ab-4e95-8db5-de4755bbad7d"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4StabLong = new MotionGroupID(new Guid("8c61bdcc-b0ea-415e-94f2-0edb7d2aaee3"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4StabShort = new MotionGroupID(new Guid("e47f9aa9-e209-409c-b8fd-ef4bdb66162e"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4StepSlashL = new MotionGroupID(new Guid("0219e3ac-168d-430b-a89e-6172517924db"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4StepSlashM = new MotionGroupID(new Guid("6b4884f8-168e-4c23-9bfb-9f3a1fcbdf3b"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4WalkEnd = new MotionGroupID(new Guid("1f3dddd9-bf7a-4518-9fb5-e4f07b33f6fd"), 0, 0);
        /// <summary>
        /// WalkFastStrafe repeats the RunStrafeLoop layout exactly under its own Guid: (0,0)
        /// LeftFront, (1,0) RightFront, (2,1) LeftBack, (3,1) RightBack. All four must be kept in
        /// step, because a match on the Guid alone returns all four.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4WalkFastStrafe_LeftBack = new MotionGroupID(new Guid("97cd02d5-9370-4451-bf4c-b186bd947f51"), 2, 1);
        public static readonly MotionGroupID Chapter1Battle4WalkFastStrafe_LeftFront = new MotionGroupID(new Guid("97cd02d5-9370-4451-bf4c-b186bd947f51"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4WalkFastStrafe_RightBack = new MotionGroupID(new Guid("97cd02d5-9370-4451-bf4c-b186bd947f51"), 3, 1);
        public static readonly MotionGroupID Chapter1Battle4WalkFastStrafe_RightFront = new MotionGroupID(new Guid("97cd02d5-9370-4451-bf4c-b186bd947f51"), 1, 0);
        /// <summary>
        /// WalkFromWallBreak sits between two strafe sets but is a single entry with its own Guid
        /// and 0, 0.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4WalkFromWallBreak = new MotionGroupID(new Guid("8a2dcce8-26dc-4b84-aa41-1c52e44d854a"), 0, 0);
        /// <summary>
        /// WalkNormalStrafe and the WalkSlowStrafe set below use the same four-way integer layout,
        /// each set under its own Guid.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4WalkNormalStrafe_LeftBack = new MotionGroupID(new Guid("cbf66575-dac3-4455-a738-78738416ef34"), 2, 1);
        public static readonly MotionGroupID Chapter1Battle4WalkNormalStrafe_LeftFront = new MotionGroupID(new Guid("cbf66575-dac3-4455-a738-78738416ef34"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4WalkNormalStrafe_RightBack = new MotionGroupID(new Guid("cbf66575-dac3-4455-a738-78738416ef34"), 3, 1);
        public static readonly MotionGroupID Chapter1Battle4WalkNormalStrafe_RightFront = new MotionGroupID(new Guid("cbf66575-dac3-4455-a738-78738416ef34"), 1, 0);
        public static readonly MotionGroupID Chapter1Battle4WalkSlowStrafe_LeftBack = new MotionGroupID(new Guid("b26160ea-59dc-4acc-aa63-3d80c55a2fe9"), 2, 1);
        public static readonly MotionGroupID Chapter1Battle4WalkSlowStrafe_LeftFront = new MotionGroupID(new Guid("b26160ea-59dc-4acc-aa63-3d80c55a2fe9"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4WalkSlowStrafe_RightBack = new MotionGroupID(new Guid("b26160ea-59dc-4acc-aa63-3d80c55a2fe9"), 3, 1);
        public static readonly MotionGroupID Chapter1Battle4WalkSlowStrafe_RightFront = new MotionGroupID(new Guid("b26160ea-59dc-4acc-aa63-3d80c55a2fe9"), 1, 0);
        /// <summary>
        /// WalkSlowTurn is the last _Left/_Right pair, with 0 for _Left and 1 for _Right under one
        /// Guid.
        /// </summary>
        public static readonly MotionGroupID Chapter1Battle4WalkSlowTurn_Left = new MotionGroupID(new Guid("f7062ed8-549d-4ca2-bf1c-fded658613c4"), 0, 0);
        public static readonly MotionGroupID Chapter1Battle4WalkSlowTurn_Right = new MotionGroupID(new Guid("f7062ed8-549d-4ca2-bf1c-fded658613c4"), 1, 0);
        /// <summary>
        /// Chapter43Sleep and CommonIdle are single entries with 0, 0, and they are the only fields
        /// without the Chapter1 prefix.
        /// </summary>
        public static readonly MotionGroupID Chapter43Sleep = new MotionGroupID(new Guid("ece03361-d841-45e0-bbfe-cd86fdb7aa10"), 0, 0);
        public static readonly MotionGroupID CommonIdle = new MotionGroupID(new Guid("766296ac-45bf-4ba2-9643-ead52fa6ac38"), 0, 0);
        /// <summary>
        /// Lists 94 entries in declaration order, one for every MotionGroupID field except the
        /// obsolete one. Static initializers run top to bottom, so this array must stay after every
        /// field it names; placed above them, it would capture their default values instead.
        /// readonly fixes only the array reference, so an element written through AllIDs is seen by
        /// every other reader. A new field appears here only if it is also added to this list.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
            Chapter1Battle1CrawlEnd,
            Chapter1Battle1CrawlFastEnd,
            Chapter1Battle1CrawlFastLoop,
            Chapter1Battle1CrawlIdle,
            Chapter1Battle1CrawlLoop,
            Chapter1Battle1CrawlStairsEnd,
            Chapter1Battle1CrawlTurn,
            Chapter1Battle1Idle,
            Chapter1Battle1Rush_Left,
            Chapter1Battle1Rush_Right,
            Chapter1Battle1ThrowRun_Left,
            Chapter1Battle1ThrowRun_Right,
            Chapter1Battle2AttackRun,
            Chapter1Battle2AttackWalk,
            Chapter1Battle2CloserFast_Left,
            Chapter1Battle2CloserFast_Right,
            Chapter1Battle2CloserFastEnd_Left,
            Chapter1Battle2CloserFastEnd_Right,
            Chapter1Battle2CloserSlow_Left,
            Chapter1Battle2CloserSlow_Right,
            Chapter1Battle2CounterAttackFront,
            Chapter1Battle2CounterAttackSide_Left,
            Chapter1Battle2CounterAttackSide_Right,
            Chapter1Battle2DamageRunFromL,
            Chapter1Battle2DamageRunFromR,
            Chapter1Battle2DamageWalkFromL,
            Chapter1Battle2DamageWalkFromR,
            Chapter1Battle2Dead,
            Chapter1Battle4CounterAttack_Left,
            Chapter1Battle4CounterAttack_Right,
            Chapter1Battle4CounterAttackL,
            Chapter1Battle4CounterAttackLong,
            Chapter1Battle4CounterAttackMiddle,
            Chapter1Battle4CounterAttackR,
            Chapter1Battle4DamageMBodyL,
            Chapter1Battle4DamageMBodyL2,
            Chapter1Battle4DamageMBodyR,
            Chapter1Battle4DamageMBodyR2,
            Chapter1Battle4DamageMHeadFL,
            Chapter1Battle4DamageMHeadFR,
            Chapter1Battle4DamageMHeadL,
            Chapter1Battle4DamageMHeadR,
            Chapter1Battle4DamageMLegL,
            Chapter1Battle4DamageMLegR,
            Chapter1Battle4DamageSBodyWalkL,
            Chapter1Battle4DamageSBodyWalkR,
            Chapter1Battle4DamageSHeadWalkL,
            Chapter1Battle4DamageSHeadWalkR,
            Chapter1Battle4DamageSLegWalkL,
            Chapter1Battle4DamageSLegWalkR,
            Chapter1Battle4Dead,
            Chapter1Battle4DestroyPillarL,
            Chapter1Battle4DestroyPillarR,
            Chapter1Battle4Idle,
            Chapter1Battle4MountFloorHit,
            Chapter1Battle4MountRun_Left,
            Chapter1Battle4MountRun_Right,
            Chapter1Battle4RunEnd_Left,
            Chapter1Battle4RunEnd_Right,
            Chapter1Battle4RunFromFall,
            Chapter1Battle4RunFromWalk,
            Chapter1Battle4RunSlash,
            Chapter1Battle4RunStart_Left,
            Chapter1Battle4RunStart_Right,
            Chapter1Battle4RunStrafeLoop_LeftBack,
            Chapter1Battle4RunStrafeLoop_LeftFront,
            Chapter1Battle4RunStrafeLoop_RightBack,
            Chapter1Battle4RunStrafeLoop_RightFront,
            Chapter1Battle4ShortSlashL,
            Chapter1Battle4ShortSlashR,
            Chapter1Battle4SlashL,
            Chapter1Battle4SlashR,
            Chapter1Battle4StabLong,
            Chapter1Battle4StabShort,
            Chapter1Battle4StepSlashL,
            Chapter1Battle4StepSlashM,
            Chapter1Battle4WalkEnd,
            Chapter1Battle4WalkFastStrafe_LeftBack,
            Chapter1Battle4WalkFastStrafe_LeftFront,
            Chapter1Battle4WalkFastStrafe_RightBack,
            Chapter1Battle4WalkFastStrafe_RightFront,
            Chapter1Battle4WalkFromWallBreak,
            Chapter1Battle4WalkNormalStrafe_LeftBack,
            Chapter1Battle4WalkNormalStrafe_LeftFront,
            Chapter1Battle4WalkNormalStrafe_RightBack,
            Chapter1Battle4WalkNormalStrafe_RightFront,
            Chapter1Battle4WalkSlowStrafe_LeftBack,
            Chapter1Battle4WalkSlowStrafe_LeftFront,
            Chapter1Battle4WalkSlowStrafe_RightBack,
            Chapter1Battle4WalkSlowStrafe_RightFront,
            Chapter1Battle4WalkSlowTurn_Left,
            Chapter1Battle4WalkSlowTurn_Right,
            Chapter43Sleep,
            CommonIdle,
        };
    }
}
