/*
 * Defines sets of MotionGroupID constants for em3000, split across ten classes that hold only
 * public static readonly fields and no methods. Each constant is created once, when its class's
 * static fields are initialized, from a literal Guid plus two integer arguments. Other code reads
 * a constant by name or walks the class's AllIDs array. Fields marked System.Obsolete stay
 * declared, and several of them are built from exactly the same arguments as a current field. In
 * every class, AllIDs holds the non-obsolete fields and only those, in declaration order, so each
 * AllIDs must come after those fields in the text.
 */
using System;
using System.Runtime.InteropServices;

namespace app.MotionGroupIDList
{
    /// <summary>
    /// Of the fields below, only KnockableLegR and KnockableWeaponR lack the Obsolete attribute,
    /// and they are the two entries of AllIDs. The rest can still be read by name, but any loop
    /// over AllIDs skips them.
    /// </summary>
    public class em3000
    {
        /// <summary>
        /// The Guid is parsed from its string form when the class's static fields are initialized.
        /// A malformed literal would throw FormatException at that point, which shows up as a
        /// TypeInitializationException on first access to any field of the class.
        /// </summary>
        public static readonly MotionGroupID KnockableLegR = new MotionGroupID(new System.Guid("f589bec9-73ba-4ea3-bea9-40de387d09ac"), 0, 0);
        public static readonly MotionGroupID KnockableWeaponR = new MotionGroupID(new System.Guid("df25e1fe-1eb2-40ed-9b4e-31df75f0fc3b"), 0, 0);
        /// <summary>
        /// System.Obsolete with only a message marks the field as deprecated but does not block its
        /// use, so existing references keep working. Deleting the field instead would break every
        /// caller that still names it.
        /// </summary>
        [System.Obsolete("It will be removed on and after 2015/07/23")]
        public static readonly MotionGroupID Dead = new MotionGroupID(new System.Guid("86d58719-9e57-4417-a11c-ce3f4cd9e18c"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID DamageSplash = new MotionGroupID(new System.Guid("455f3828-2295-42ca-8cfc-e431bcf47e21"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Dash = new MotionGroupID(new System.Guid("2298865d-3729-42bb-a5f8-2a33e6ab2cff"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete0 = new MotionGroupID(new System.Guid("4982492b-ec0c-4eb0-9c8d-54432319e7e4"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete1 = new MotionGroupID(new System.Guid("ade9c6d4-49c3-4385-a069-b8cd6bbbe72b"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete10 = new MotionGroupID(new System.Guid("8ab80f26-e964-40a8-9b15-c4f260e0f1b3"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete11 = new MotionGroupID(new System.Guid("82a47359-5e2d-4b99-af6b-a58561ec002e"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete12_Left = new MotionGroupID(new System.Guid("b95eeb61-2928-45ed-b65c-b58e77f1595a"), 0, 0);
        /// <summary>
        /// Uses the same Guid as Delete12_Left. The pair differs only in the second constructor
        /// argument, 0 for _Left and 1 for _Right, and Delete4, Delete5 and Delete9 repeat this
        /// pattern. Changing the Guid on one side alone would split a pair that otherwise shares
        /// it.
        /// </summary>
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete12_Right = new MotionGroupID(new System.Guid("b95eeb61-2928-45ed-b65c-b58e77f1595a"), 1, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete2 = new MotionGroupID(new System.Guid("500f341c-2e0b-4b8d-b519-6b6864c35890"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete3 = new MotionGroupID(new System.Guid("9dfcf1a0-a8c0-41d2-b9bc-edcd20b9a8b3"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete4_Left = new MotionGroupID(new System.Guid("29f9baa1-c19a-48b0-b879-67a05c46bcb1"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete4_Right = new MotionGroupID(new System.Guid("29f9baa1-c19a-48b0-b879-67a05c46bcb1"), 1, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete5_Left = new MotionGroupID(new System.Guid("0c9b52c1-3a42-43af-80a9-9dc2824451e9"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete5_Right = new MotionGroupID(new System.Guid("0c9b52c1-3a42-43af-80a9-9dc2824451e9"), 1, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete6 = new MotionGroupID(new System.Guid("c6915755-ff0f-458f-8fdc-88fea0ea9ddf"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete61 = new MotionGroupID(new System.Guid("cd0fc43b-9355-4537-9775-d52e13671990"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete7 = new MotionGroupID(new System.Guid("2abb6a19-efca-48b4-8be6-89258e9f1c87"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete8 = new MotionGroupID(new System.Guid("61545e20-0457-434b-864b-6015273d2754"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete80 = new MotionGroupID(new System.Guid("0c2fe824-c080-416e-a7cd-c5f1703f14db"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete81 = new MotionGroupID(new System.Guid("8561660f-c683-413e-8967-51c2829e476e"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete9_Left = new MotionGroupID(new System.Guid("ac2d1ccf-26c9-4831-a681-b5ccb35b9fc1"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete9_Right = new MotionGroupID(new System.Guid("ac2d1ccf-26c9-4831-a681-b5ccb35b9fc1"), 1, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete91 = new MotionGroupID(new System.Guid("4a4e8bd8-7e90-450c-9fef-4965b75b30a4"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID Delete92 = new MotionGroupID(new System.Guid("d840bd9a-a080-4a67-9943-38b4e5bd04a0"), 0, 0);
        [System.Obsolete("It will be removed on and after 2015/07/22")]
        public static readonly MotionGroupID SplashAppear = new MotionGroupID(new System.Guid("8dfd73f9-c9b2-46a4-8f50-e8c7d7c2c6d9"), 0, 0);
        /// <summary>
        /// Static initializers run in textual order, so this array is filled after both fields
        /// above are assigned; placed above them, it would hold their default values instead.
        /// readonly only fixes which array the field refers to. All callers share this one
        /// instance, so writing to an element changes it for everyone.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
			KnockableLegR,
			KnockableWeaponR,
		};
    }

    /// <summary>
    /// None of these fields is obsolete, and AllIDs lists all 33 of them in declaration order. Each
    /// T-prefixed name has a Guid of its own, different from the field without the prefix, so the
    /// two are distinct values rather than aliases.
    /// </summary>
    public class em3000Attack
    {
        /// <summary>
        /// Every field in this class passes 0 and 0 as the two integer arguments, so the Guid alone
        /// tells the fields apart.
        /// </summary>
        public static readonly MotionGroupID AttackKnockB = new MotionGroupID(new System.Guid("138aca55-2aac-4ed1-bd3c-df9f288e646b"), 0, 0);
        public static readonly MotionGroupID AttackKnockF = new MotionGroupID(new System.Guid("65b8d366-9405-46fb-b0f4-b2d50781591b"), 0, 0);
        public static readonly MotionGroupID AttackRushB = new MotionGroupID(new System.Guid("4a155ac0-d1c3-4e4d-abc4-d6c7872cd847"), 0, 0);
        public static readonly MotionGroupID AttackRushF = new MotionGroupID(new System.Guid("e856a899-d3bd-45b5-82a0-d2396d94c65b"), 0, 0);
        public static readonly MotionGroupID AttackRushL = new MotionGroupID(new System.Guid("5879bbc5-a1f9-4612-b098-e6fe925e1a24"), 0, 0);
        public static readonly MotionGroupID AttackRushR = new MotionGroupID(new System.Guid("92c02801-0f26-46b9-9be5-467440f2cf2e"), 0, 0);
        public static readonly MotionGroupID Climax = new MotionGroupID(new System.Guid("5065a125-913f-49c3-acaa-b00ece0f2ec0"), 0, 0);
        public static readonly MotionGroupID CommonGrab = new MotionGroupID(new System.Guid("f2d609ca-a4e5-48ba-a1d6-f9193a4c6fd4"), 0, 0);
        public static readonly MotionGroupID CutLeg = new MotionGroupID(new System.Guid("e6a95193-9e59-48f1-ba02-da1256c4971e"), 0, 0);
        public static readonly MotionGroupID LSwingDown = new MotionGroupID(new System.Guid("29eada56-7fb3-4eb8-8688-6b603d30d82c"), 0, 0);
        public static readonly MotionGroupID LSwingL = new MotionGroupID(new System.Guid("c37e36b0-6d95-4c56-ae20-36733eac80fa"), 0, 0);
        public static readonly MotionGroupID LSwingR = new MotionGroupID(new System.Guid("66d550b6-cdd1-4ee8-b32c-77336eff7144"), 0, 0);
        public static readonly MotionGroupID NeckSlash = new MotionGroupID(new System.Guid("d091be23-5ce5-4d2a-812a-c92575e7eec5"), 0, 0);
        public static readonly MotionGroupID PunchL = new MotionGroupID(new System.Guid("cbfd43d0-37b0-445f-846b-c66e433e282b"), 0, 0);
        public static readonly MotionGroupID ShovelLift = new MotionGroupID(new System.Guid("797fe9f7-d3dc-45ba-bbcc-83e59e3c0281"), 0, 0);
        public static readonly MotionGroupID StepBack = new MotionGroupID(new System.Guid("b5f4f7f5-aee5-4eea-a639-b311a050d71c"), 0, 0);
        public static readonly MotionGroupID SupportSwingCombo = new MotionGroupID(new System.Guid("9e678a05-0501-489a-a801-65e1b20beba9"), 0, 0);
        public static readonly MotionGroupID SwingB = new MotionGroupID(new System.Guid("03178a80-1b2c-4b6b-8838-efa9c433916f"), 0, 0);
        public static readonly MotionGroupID SwingCombo = new MotionGroupID(new System.Guid("c83f16f5-74b0-48ec-af43-3999d0337991"), 0, 0);
        public static readonly MotionGroupID SwingDown = new MotionGroupID(new System.Guid("f3ceb305-d566-4785-9500-9a0ce4f7be0b"), 0, 0);
        public static readonly MotionGroupID SwingL = new MotionGroupID(new System.Guid("8b842f5f-0034-48a2-811d-f094a25efc9d"), 0, 0);
        public static readonly MotionGroupID SwingR = new MotionGroupID(new System.Guid("a9d4e997-e998-48e3-bfa3-b0e951d472fa"), 0, 0);
        public static readonly MotionGroupID TClimax = new MotionGroupID(new System.Guid("8fd7d292-35cb-4487-840c-3ea8ed451c31"), 0, 0);
        public static readonly MotionGroupID TCommonGrab = new MotionGroupID(new System.Guid("5febb4bf-bf44-46f0-826d-80f6c0c2e415"), 0, 0);
        public static readonly MotionGroupID TCutLeg = new MotionGroupID(new System.Guid("2c1bac71-be24-41bc-ba7e-b4d40f9e53bc"), 0, 0);
        public static readonly MotionGroupID TLSwingDown = new MotionGroupID(new System.Guid("e58050da-8c14-4943-ad7e-02d33830560d"), 0, 0);
        public static readonly MotionGroupID TLSwingR = new MotionGroupID(new System.Guid("ce09d3cd-bb24-41db-8470-c913b482430d"), 0, 0);
        public static readonly MotionGroupID TNeckSlash = new MotionGroupID(new System.Guid("00fa1bfa-9479-4f4e-97bb-0993ed0de283"), 0, 0);
        public static readonly MotionGroupID TShovelLift = new MotionGroupID(new System.Guid("1938f21f-001f-421c-918d-b380e8e23f4e"), 0, 0);
        public static readonly MotionGroupID TSwingCombo = new MotionGroupID(new System.Guid("df4ac67b-d6bc-44b5-b688-e8cef8036239"), 0, 0);
        public static readonly MotionGroupID TSwingDown = new MotionGroupID(new System.Guid("c610e9b4-0a10-4585-a862-1fac0154e9f2"), 0, 0);
        public static readonly MotionGroupID TSwingL = new MotionGroupID(new System.Guid("341a6a68-e174-4554-b541-992e747298ae"), 0, 0);
        public static readonly MotionGroupID TSwingR = new MotionGroupID(new System.Guid("c4bb5956-a912-4384-90ee-477c4481e766"), 0, 0);
        /// <summary>
        /// Adding a field to this class does not add it here. The entry has to be written by hand,
        /// after the field's declaration in the text, to keep AllIDs matching the full set of
        /// current fields.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
			AttackKnockB,
			AttackKnockF,
			AttackRushB,
			AttackRushF,
			AttackRushL,
			AttackRushR,
			Climax,
			CommonGrab,
			CutLeg,
			LSwingDown,
			LSwingL,
			LSwingR,
			NeckSlash,
			PunchL,
			ShovelLift,
			StepBack,
			SupportSwingCombo,
			SwingB,
			SwingCombo,
			SwingDown,
			SwingL,
			SwingR,
			TClimax,
			TCommonGrab,
			TCutLeg,
			TLSwingDown,
			TLSwingR,
			TNeckSlash,
			TShovelLift,
			TSwingCombo,
			TSwingDown,
			TSwingL,
			TSwingR,
			};
    }

    /// <summary>
    /// AllIDs below holds the 19 fields declared before DiscoveryFromWander. That last field is
    /// obsolete and is left out of the array.
    /// </summary>
    public class em3000Basic
    {
        /// <summary>
        /// As in em3000Attack, each field passes 0 and 0, and no Guid in this class repeats, so
        /// every field is a separate value.
        /// </summary>
        public static readonly MotionGroupID AppearF = new MotionGroupID(new System.Guid("67dde84a-3b1f-4bbb-9d81-1641399d2244"), 0, 0);
        public static readonly MotionGroupID AppearL = new MotionGroupID(new System.Guid("d0b42ced-a620-448d-ab7d-a5220439b186"), 0, 0);
        public static readonly MotionGroupID AppearR = new MotionGroupID(new System.Guid("951970d9-2c4d-4a80-b879-db18b770ae92"), 0, 0);
        public static readonly MotionGroupID GetWeaponFireAxe = new MotionGroupID(new System.Guid("83fd2b81-3786-41e3-ad54-aa0f1548a40b"), 0, 0);
        public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("3f0ae2a2-54ed-404c-8c4e-d8d3d92ccf86"), 0, 0);
        public static readonly MotionGroupID IdleBattle = new MotionGroupID(new System.Guid("6eaf96da-ee1d-4234-94da-ebf6cd43b27a"), 0, 0);
        public static readonly MotionGroupID OpenDoorKick = new MotionGroupID(new System.Guid("2f6f72a8-bfc8-4153-919d-fe1eb73d2c69"), 0, 0);
        public static readonly MotionGroupID OpenDoorNormal = new MotionGroupID(new System.Guid("f3b325a5-fe73-4bcf-aefd-47e2b28b030e"), 0, 0);
        public static readonly MotionGroupID Rest1 = new MotionGroupID(new System.Guid("0c60ee77-d065-4502-ba91-4f6b463aecf6"), 0, 0);
        public static readonly MotionGroupID Rest2 = new MotionGroupID(new System.Guid("b3e1d17a-a906-4dc9-9f39-db5b475e8eca"), 0, 0);
        public static readonly MotionGroupID Rest3 = new MotionGroupID(new System.Guid("ba4f41b9-41c5-4862-b730-fe5426febbe9"), 0, 0);
        public static readonly MotionGroupID Rest4 = new MotionGroupID(new System.Guid("7f92e56e-96db-484f-9cda-81016f3a320c"), 0, 0);
        public static readonly MotionGroupID Rest5 = new MotionGroupID(new System.Guid("dad901d5-1ae8-466b-b441-c8e26eba79cf"), 0, 0);
        public static readonly MotionGroupID Rest6 = new MotionGroupID(new System.Guid("b3f19d1f-13a4-46e6-a2c2-2f79d516fb64"), 0, 0);
        public static readonly MotionGroupID SearchEndRest1 = new MotionGroupID(new System.Guid("8f2aac72-b690-4942-8780-cd6e18768752"), 0, 0);
        public static readonly MotionGroupID TurnForWanderBranchL = new MotionGroupID(new System.Guid("18200af1-4df0-405f-aca8-358f400fe11f"), 0, 0);
        public static readonly MotionGroupID TurnForWanderBranchR = new MotionGroupID(new System.Guid("bdcad63c-1abe-4496-8c1b-4a41ab257f63"), 0, 0);
        public static readonly MotionGroupID TurnForWanderL = new MotionGroupID(new System.Guid("eccac2ff-079c-4aaf-b684-6d0d1bcef9e9"), 0, 0);
        public static readonly MotionGroupID TurnForWanderR = new MotionGroupID(new System.Guid("c815d4ac-ea59-4145-b9bc-18f6d926e030"), 0, 0);
        /// <summary>
        /// Being obsolete, this field is excluded from AllIDs. Code that walks the array never sees
        /// it, although it can still be read by name.
        /// </summary>
        [System.Obsolete("It will be removed on and after 2016/05/04")]
        public static readonly MotionGroupID DiscoveryFromWander = new MotionGroupID(new System.Guid("c88b8f2c-2c31-48ee-b9a3-4a6d5cb2dbfa"), 0, 0);
        /// <summary>
        /// The order follows declaration order, so an index into this array stays valid only while
        /// no entry is inserted or moved ahead of it; for example, index 4 gives Idle.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
			AppearF,
			AppearL,
			AppearR,
			GetWeaponFireAxe,
			Idle,
			IdleBattle,
			OpenDoorKick,
			OpenDoorNormal,
			Rest1,
			Rest2,
			Rest3,
			Rest4,
			Rest5,
			Rest6,
			SearchEndRest1,
			TurnForWanderBranchL,
			TurnForWanderBranchR,
			TurnForWanderL,
			TurnForWanderR,
		};
    }

    /// <summary>
    /// Its single field is obsolete, which leaves AllIDs empty.
    /// </summary>
    public class em3000Chapter3_1_Attack
    {
        [System.Obsolete("It will be removed on and after 2015/09/03")]
        public static readonly MotionGroupID PushCar = new MotionGroupID(new System.Guid("f283f3b7-f684-40cc-a4c2-0dccdf9189c8"), 0, 0);
        /// <summary>
        /// This is a zero-length array, not null. A foreach over it runs no iterations and Length
        /// is 0, so callers need no null check here.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
		};
    }

    /// <summary>
    /// Two of the obsolete fields below are built from the same arguments as current ones: GetDownF
    /// matches GetDown, and Chapter3Battle1Idle matches LookWindow.
    /// </summary>
    public class em3000Chapter3_1_Basic
    {
        public static readonly MotionGroupID ArriveTable = new MotionGroupID(new System.Guid("6a1d1269-6068-4e7e-9486-ba9ce6486dc2"), 0, 0);
        public static readonly MotionGroupID GetDown = new MotionGroupID(new System.Guid("6d7ba3ab-341a-4e46-858e-8f9389c55131"), 0, 0);
        public static readonly MotionGroupID LookWindow = new MotionGroupID(new System.Guid("1543c575-f888-4ccb-bb54-873b2490407d"), 0, 0);
        public static readonly MotionGroupID Provoke = new MotionGroupID(new System.Guid("ffc28a7d-b3e4-4712-9a6f-499dc04978ac"), 0, 0);
        public static readonly MotionGroupID TurnForGetIntoCar = new MotionGroupID(new System.Guid("e7b6d8ed-455c-4f16-bc00-1b6d84c5a860"), 0, 0);
        [System.Obsolete("It will be removed on and after 2016/05/10")]
        public static readonly MotionGroupID GetDownB = new MotionGroupID(new System.Guid("a3e689be-78a2-49b1-a7b9-6eeac4b05979"), 0, 0);
        /// <summary>
        /// Built from the same Guid and integers as GetDown above, so code still using this name
        /// gets the same argument set as the current field.
        /// </summary>
        [System.Obsolete("It will be removed on and after 2016/05/10")]
        public static readonly MotionGroupID GetDownF = new MotionGroupID(new System.Guid("6d7ba3ab-341a-4e46-858e-8f9389c55131"), 0, 0);
        [System.Obsolete("It will be removed on and after 2016/05/10")]
        public static readonly MotionGroupID GetDownL = new MotionGroupID(new System.Guid("322cc853-8407-4194-bc9d-6e715452706c"), 0, 0);
        [System.Obsolete("It will be removed on and after 2016/05/10")]
        public static readonly MotionGroupID GetDownR = new MotionGroupID(new System.Guid("d5f59cd1-9b46-46da-9c3d-6a17d0a07aee"), 0, 0);
        /// <summary>
        /// Same arguments as LookWindow. Like the other obsolete fields here, it is kept out of
        /// AllIDs, so the shared value is listed only once, under the current name.
        /// </summary>
        [System.Obsolete("It will be removed on and after 2016/05/09")]
        public static readonly MotionGroupID Chapter3Battle1Idle = new MotionGroupID(new System.Guid("1543c575-f888-4ccb-bb54-873b2490407d"), 0, 0);
        /// <summary>
        /// Five entries, one per current field in declaration order. The four GetDown directional
        /// names and Chapter3Battle1Idle are absent.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
			ArriveTable,
			GetDown,
			LookWindow,
			Provoke,
			TurnForGetIntoCar,
		};
    }

    /// <summary>
    /// Every obsolete field here repeats the arguments of a current one: RunOverFL matches
    /// RunOverL, RunOverFR matches RunOverR, RunOverBL matches RunOverLSide and RunOverBR matches
    /// RunOverRSide.
    /// </summary>
    public class em3000Chapter3_1_Damage
    {
        public static readonly MotionGroupID RunOverL = new MotionGroupID(new System.Guid("327f7d91-fb08-41cc-ac19-f472989bdaed"), 0, 0);
        public static readonly MotionGroupID RunOverLSide = new MotionGroupID(new System.Guid("e9b26585-c9cf-4e76-b2e4-056280c5d44a"), 0, 0);
        public static readonly MotionGroupID RunOverR = new MotionGroupID(new System.Guid("769918a2-f686-4749-b0cc-624f157b6867"), 0, 0);
        public static readonly MotionGroupID RunOverRSide = new MotionGroupID(new System.Guid("c8ad2581-05c2-45f7-be7e-8d680e2a51d3"), 0, 0);
        /// <summary>
        /// Same arguments as RunOverLSide. If that field's Guid changes, this alias keeps the old
        /// Guid unless it is edited too.
        /// </summary>
        [System.Obsolete("It will be removed on and after 2016/04/18")]
        public static readonly MotionGroupID RunOverBL = new MotionGroupID(new System.Guid("e9b26585-c9cf-4e76-b2e4-056280c5d44a"), 0, 0);
        [System.Obsolete("It will be removed on and after 2016/04/18")]
        public static readonly MotionGroupID RunOverBR = new MotionGroupID(new System.Guid("c8ad2581-05c2-45f7-be7e-8d680e2a51d3"), 0, 0);
        [System.Obsolete("It will be removed on and after 2016/04/18")]
        public static readonly MotionGroupID RunOverFL = new MotionGroupID(new System.Guid("327f7d91-fb08-41cc-ac19-f472989bdaed"), 0, 0);
        [System.Obsolete("It will be removed on and after 2016/04/18")]
        public static readonly MotionGroupID RunOverFR = new MotionGroupID(new System.Guid("769918a2-f686-4749-b0cc-624f157b6867"), 0, 0);
        /// <summary>
        /// Lists only the four current names, so each shared value appears once.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
			RunOverL,
			RunOverLSide,
			RunOverR,
			RunOverRSide,
		};
    }

    /// <summary>
    /// Dead here is a different field from em3000.Dead and em3000Chapter3_2_Dead.Dead. Each of the
    /// three is built from its own Guid, and the class name is what tells them apart.
    /// </summary>
    public class em3000Chapter3_1_Dead
    {
        public static readonly MotionGroupID Dead = new MotionGroupID(new System.Guid("985da0a1-740c-4c19-ab2d-9e29fc585ec2"), 0, 0);
        /// <summary>
        /// A single-entry array with Length 1.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
			 Dead
		};
    }

    /// <summary>
    /// As with em3000Chapter3_1_Attack, the only field is obsolete and AllIDs has no entries.
    /// </summary>
    public class em3000Chapter3_2_Attack
    {
        [System.Obsolete("It will be removed on and after 2016/02/03")]
        public static readonly MotionGroupID RollerKoro = new MotionGroupID(new System.Guid("5ade6869-9f05-4857-b704-c055e81159f0"), 0, 0);
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
		};
    }

    /// <summary>
    /// DamageDown below is built from the same arguments as Dead, so the class's two fields hold
    /// matching values and AllIDs lists just one of them.
    /// </summary>
    public class em3000Chapter3_2_Dead
    {
        public static readonly MotionGroupID Dead = new MotionGroupID(new System.Guid("aff5faa9-5e50-4bb0-b45e-770571d2ed0b"), 0, 0);
        /// <summary>
        /// Obsolete alias of Dead above, with the same Guid and integers, and not included in
        /// AllIDs.
        /// </summary>
        [System.Obsolete("It will be removed on and after 2015/11/02")]
        public static readonly MotionGroupID DamageDown = new MotionGroupID(new System.Guid("aff5faa9-5e50-4bb0-b45e-770571d2ed0b"), 0, 0);
        /// <summary>
        /// Contains only Dead; DamageDown is left out because it is obsolete.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
             Dead
		};
    }

    /// <summary>
    /// All 21 fields here are current, each with its own Guid and the integers 0 and 0, and AllIDs
    /// repeats them in declaration order.
    /// </summary>
    public class em3000Chapter3_2_Final_Attack
    {
        public static readonly MotionGroupID AttackScissorsDash = new MotionGroupID(new System.Guid("5dcefe72-40bf-4cb9-84d7-b8770975c8d1"), 0, 0);
        public static readonly MotionGroupID BreakPlatform = new MotionGroupID(new System.Guid("57b9d5f5-c6ea-4fc7-9ea6-86b7e44b516b"), 0, 0);
        public static readonly MotionGroupID ComboScissors = new MotionGroupID(new System.Guid("c4296757-e0c9-430e-aed4-73cc3d93acf3"), 0, 0);
        public static readonly MotionGroupID ComboScissorsBack = new MotionGroupID(new System.Guid("5aef383a-81c3-47bf-b3b2-09efb30973e3"), 0, 0);
        public static readonly MotionGroupID CrazySwing = new MotionGroupID(new System.Guid("1bdb3228-67ab-4358-a047-f0e446c5e5b8"), 0, 0);
        public static readonly MotionGroupID DamageCancelBlow = new MotionGroupID(new System.Guid("d13b29d0-815e-4f52-ad1f-806e9e4b1580"), 0, 0);
        public static readonly MotionGroupID DashBlowScissors = new MotionGroupID(new System.Guid("5ddfdfab-78e8-44c2-b34f-8301e26618f9"), 0, 0);
        public static readonly MotionGroupID DownAttackScissorsB = new MotionGroupID(new System.Guid("5b89c066-abd2-470d-87a8-1e253947c3b0"), 0, 0);
        public static readonly MotionGroupID DownAttackScissorsF = new MotionGroupID(new System.Guid("ec167c6c-b819-4e67-b1d9-5b117df8cdb6"), 0, 0);
        public static readonly MotionGroupID LegCut = new MotionGroupID(new System.Guid("e9792a20-319a-464b-8c74-02a9c74252fd"), 0, 0);
        public static readonly MotionGroupID PainStream = new MotionGroupID(new System.Guid("fe01b200-8572-40b6-b8bc-ce7e0d020155"), 0, 0);
        public static readonly MotionGroupID PropsBreakBlow = new MotionGroupID(new System.Guid("2349fdf1-5633-4c6d-b586-c3a3320d7ccf"), 0, 0);
        public static readonly MotionGroupID PropsBreakSwing = new MotionGroupID(new System.Guid("8f883856-e44d-4352-8650-8bbb818f6621"), 0, 0);
        public static readonly MotionGroupID RearAttackScissorsL = new MotionGroupID(new System.Guid("a8a66db8-56c4-4b39-9da7-f034a10f48fc"), 0, 0);
        public static readonly MotionGroupID RearAttackScissorsR = new MotionGroupID(new System.Guid("1c9d11a3-ce98-4fff-86e4-195727a6644e"), 0, 0);
        public static readonly MotionGroupID ShortBlow = new MotionGroupID(new System.Guid("0c52b030-6baf-48da-a571-a1417ef52601"), 0, 0);
        public static readonly MotionGroupID ShortPainStream = new MotionGroupID(new System.Guid("d06fe1d8-2f3e-453b-8cb2-13bd23f12524"), 0, 0);
        public static readonly MotionGroupID TurnAttackScissors = new MotionGroupID(new System.Guid("4b1f7ae7-9fd4-4d78-971e-3b53ad33fe81"), 0, 0);
        public static readonly MotionGroupID ZeroAttackScissors = new MotionGroupID(new System.Guid("68d8acf3-bfe9-43c7-bcbf-bae48d9e870c"), 0, 0);
        public static readonly MotionGroupID ZeroFrontBack = new MotionGroupID(new System.Guid("880aaebc-143d-4c7c-9379-8fe988a8e274"), 0, 0);
        public static readonly MotionGroupID ZeroFrontBlow = new MotionGroupID(new System.Guid("408e0719-940d-4532-a6d5-178c0919fd11"), 0, 0);
        /// <summary>
        /// Like the other AllIDs arrays, this one is filled only after the 21 fields above it,
        /// because static field initializers run in the order they appear.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[]{
			AttackScissorsDash,
			BreakPlatform,
			ComboScissors,
			ComboScissorsBack,
			CrazySwing,
			DamageCancelBlow,
			DashBlowScissors,
			DownAttackScissorsB,
			DownAttackScissorsF,
			LegCut,
			PainStream,
			PropsBreakBlow,
			PropsBreakSwing,
			RearAttackScissorsL,
			RearAttackScissorsR,
			ShortBlow,
			ShortPainStream,
			TurnAttackScissors,
			ZeroAttackScissors,
			ZeroFrontBack,
			ZeroFrontBlow,
		};
    }

}
