/*
 * Builds a fixed set of MotionGroupID values for em3100 and gathers every one of them into AllIDs.
 * Each value is made from a Guid parsed out of a string literal plus two integers. The fields are
 * static readonly, so they are assigned once, top to bottom, the first time the class is used, and
 * cannot be reassigned afterwards. Every name ending in _Left shares its Guid with the matching
 * _Right name, and the two differ only in the second argument: 0 for Left, 1 for Right. Every
 * third argument here is 0, and callers read the fields directly since there are no methods.
 */
namespace app.MotionGroupIDList
{
    using via;

/*
   This file was generated.
   Do not directly change this file because your change will be overwrite.
*/
    public class em3100
    {
        /// <summary>
        /// System.Guid parses each literal during static initialisation. A malformed string throws
        /// FormatException there, and the first caller touching any member of em3100 receives it
        /// wrapped in a TypeInitializationException, so one bad literal breaks the whole class.
        /// </summary>
        public static readonly MotionGroupID BugHoleCrazyIdle = new MotionGroupID(new System.Guid("10583a6e-8738-4a4f-8aec-38b8771a827c"), 0, 0);
        public static readonly MotionGroupID BugHoleDamage = new MotionGroupID(new System.Guid("2716acb8-61c7-4031-8074-5bf9264f74d4"), 0, 0);
        public static readonly MotionGroupID BugHoleDead = new MotionGroupID(new System.Guid("a6b6ce35-ec36-4d6b-aa00-47f39ba9723b"), 0, 0);
        public static readonly MotionGroupID BugHoleDeadWait = new MotionGroupID(new System.Guid("b6551c92-2f6e-4334-91fd-ae3d5f9edff1"), 0, 0);
        public static readonly MotionGroupID BugHoleFireDamage = new MotionGroupID(new System.Guid("f9db7594-6742-40b9-ac52-bbdfd69d7ee5"), 0, 0);
        public static readonly MotionGroupID BugHoleIdle = new MotionGroupID(new System.Guid("e8899796-fe29-4ccd-a80e-dc564dd8d2fb"), 0, 0);
        public static readonly MotionGroupID BugHoleInstruct = new MotionGroupID(new System.Guid("ce7d22ae-a4ff-477c-a71c-06664c3faa34"), 0, 0);
        public static readonly MotionGroupID BugHoleStun = new MotionGroupID(new System.Guid("7cfc6ac3-e0fb-4eca-bdb1-f1446106dcf6"), 0, 0);
        public static readonly MotionGroupID BugInstruct = new MotionGroupID(new System.Guid("117a8ea6-bef7-4340-a1e9-777835fc7a0e"), 0, 0);
        public static readonly MotionGroupID Cough = new MotionGroupID(new System.Guid("71e421be-683e-47d8-bbb2-630d39f62625"), 0, 0);
        /// <summary>
        /// Dead is also declared in em3600, and Idle in em3300, each with a different Guid, so
        /// references must name the class to reach the intended value.
        /// </summary>
        public static readonly MotionGroupID Dead = new MotionGroupID(new System.Guid("3e21bc1f-0425-4031-b34b-fbcad20dfacf"), 0, 0);
        public static readonly MotionGroupID DiscoveryLoop = new MotionGroupID(new System.Guid("341d9d18-2e2d-4161-92d2-17a97c7ca7fa"), 0, 0);
        /// <summary>
        /// The Chap33 variants (DiscoveryLoopChap33, DiscoveryTurnChap33_Left/_Right,
        /// RunChap33_Left/_Right) carry Guids of their own rather than a different integer on the
        /// plain name's Guid. A change to DiscoveryLoop, DiscoveryTurn or Run therefore does not
        /// carry over to its Chap33 counterpart.
        /// </summary>
        public static readonly MotionGroupID DiscoveryLoopChap33 = new MotionGroupID(new System.Guid("bf95c42d-ec35-42fe-ad20-883e4dff791a"), 0, 0);
        /// <summary>
        /// Example of the pairing rule: DiscoveryTurn_Left and DiscoveryTurn_Right use the same
        /// Guid string with second argument 0 and 1 respectively. Editing the Guid on one side only
        /// splits the pair.
        /// </summary>
        public static readonly MotionGroupID DiscoveryTurn_Left = new MotionGroupID(new System.Guid("357d915c-ea35-4c43-bfad-6f50780a1414"), 0, 0);
        public static readonly MotionGroupID DiscoveryTurn_Right = new MotionGroupID(new System.Guid("357d915c-ea35-4c43-bfad-6f50780a1414"), 1, 0);
        public static readonly MotionGroupID DiscoveryTurnChap33_Left = new MotionGroupID(new System.Guid("4e1382c9-81e0-4325-98cd-be82dea21e74"), 0, 0);
        public static readonly MotionGroupID DiscoveryTurnChap33_Right = new MotionGroupID(new System.Guid("4e1382c9-81e0-4325-98cd-be82dea21e74"), 1, 0);
        public static readonly MotionGroupID DoorOpen_Left = new MotionGroupID(new System.Guid("bc5e5ee6-758a-4a2f-a2b1-4be0c070f4e0"), 0, 0);
        public static readonly MotionGroupID DoorOpen_Right = new MotionGroupID(new System.Guid("bc5e5ee6-758a-4a2f-a2b1-4be0c070f4e0"), 1, 0);
        public static readonly MotionGroupID Fret = new MotionGroupID(new System.Guid("8021b66a-2773-40d0-ab4b-b7db28f71a46"), 0, 0);
        public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("93228342-9dc5-4563-a4c2-b962965c3ff4"), 0, 0);
        /// <summary>
        /// Bughole is spelled with a lowercase h here, unlike the BugHole fields above.
        /// OrderBugholeInstructEnd and OrderBugInstructEnd are distinct names, each with its own
        /// Guid.
        /// </summary>
        public static readonly MotionGroupID OrderBugholeInstructEnd = new MotionGroupID(new System.Guid("b4621a9f-5061-4296-97be-f280a4f02fbb"), 0, 0);
        public static readonly MotionGroupID OrderBugInstructEnd = new MotionGroupID(new System.Guid("f3e2f7ce-79c7-435e-8b7b-5202f29be276"), 0, 0);
        public static readonly MotionGroupID OrderStun = new MotionGroupID(new System.Guid("a0e3dda0-9507-41bb-a134-ac2cc8180e62"), 0, 0);
        public static readonly MotionGroupID OverLook_Left = new MotionGroupID(new System.Guid("3f33c894-7d60-4422-80ec-90ca6ac86795"), 0, 0);
        public static readonly MotionGroupID OverLook_Right = new MotionGroupID(new System.Guid("3f33c894-7d60-4422-80ec-90ca6ac86795"), 1, 0);
        public static readonly MotionGroupID PatrolBugInstruct = new MotionGroupID(new System.Guid("0de95584-7c93-4bcd-b47b-7e0a2b41a31e"), 0, 0);
        public static readonly MotionGroupID Run_Left = new MotionGroupID(new System.Guid("bfad3b5c-b843-42e6-bc88-a9be63a5cbb0"), 0, 0);
        public static readonly MotionGroupID Run_Right = new MotionGroupID(new System.Guid("bfad3b5c-b843-42e6-bc88-a9be63a5cbb0"), 1, 0);
        public static readonly MotionGroupID RunChap33_Left = new MotionGroupID(new System.Guid("76e182f6-8f5f-4294-88fa-bc0a2fa21360"), 0, 0);
        public static readonly MotionGroupID RunChap33_Right = new MotionGroupID(new System.Guid("76e182f6-8f5f-4294-88fa-bc0a2fa21360"), 1, 0);
        public static readonly MotionGroupID SetHair = new MotionGroupID(new System.Guid("14289754-9650-480b-a624-dec984cac6d0"), 0, 0);
        public static readonly MotionGroupID Suspicion = new MotionGroupID(new System.Guid("741b2116-f0f6-4af6-a5b2-49f6dc33e2c2"), 0, 0);
        public static readonly MotionGroupID Turn_Left = new MotionGroupID(new System.Guid("7e883e7e-ba3d-4507-8857-d26b5f9f0454"), 0, 0);
        public static readonly MotionGroupID Turn_Right = new MotionGroupID(new System.Guid("7e883e7e-ba3d-4507-8857-d26b5f9f0454"), 1, 0);
        public static readonly MotionGroupID Walk_Left = new MotionGroupID(new System.Guid("6d5a90ae-d776-46bb-9fc1-62662bb8e57a"), 0, 0);
        public static readonly MotionGroupID Walk_Right = new MotionGroupID(new System.Guid("6d5a90ae-d776-46bb-9fc1-62662bb8e57a"), 1, 0);
        public static readonly MotionGroupID WalkEvade_Left = new MotionGroupID(new System.Guid("e9b43796-72c0-4658-af10-57872aa6bfd0"), 0, 0);
        public static readonly MotionGroupID WalkEvade_Right = new MotionGroupID(new System.Guid("e9b43796-72c0-4658-af10-57872aa6bfd0"), 1, 0);
        /// <summary>
        /// WalkFret, WalkFretLoop1 and WalkFretLoop2 are three separate Guids that all take (0, 0);
        /// the digits in the names are not passed to the constructor.
        /// </summary>
        public static readonly MotionGroupID WalkFret = new MotionGroupID(new System.Guid("1ad13e50-a75e-4cb9-8be1-c6a5e5bb0cdc"), 0, 0);
        public static readonly MotionGroupID WalkFretLoop1 = new MotionGroupID(new System.Guid("2ab5d89d-1b34-4e55-b5db-2ba4af296ce4"), 0, 0);
        public static readonly MotionGroupID WalkFretLoop2 = new MotionGroupID(new System.Guid("4059a5ec-a24e-44f3-a50d-c48c090ecca9"), 0, 0);
        public static readonly MotionGroupID WalkLookBack_Left = new MotionGroupID(new System.Guid("d4990adc-a39d-46c3-ba6e-a9e82b391bbc"), 0, 0);
        public static readonly MotionGroupID WalkLookBack_Right = new MotionGroupID(new System.Guid("d4990adc-a39d-46c3-ba6e-a9e82b391bbc"), 1, 0);
        /// <summary>
        /// WalkLookBackTurn has its own Guid and is not part of the WalkLookBack_Left/_Right pair
        /// above it.
        /// </summary>
        public static readonly MotionGroupID WalkLookBackTurn = new MotionGroupID(new System.Guid("e90aa781-56be-442a-86c6-7e46d7edc597"), 0, 0);
        public static readonly MotionGroupID WalkOverLook_Left = new MotionGroupID(new System.Guid("a3d4123c-ccd0-4351-80d0-5fcd973ff575"), 0, 0);
        public static readonly MotionGroupID WalkOverLook_Right = new MotionGroupID(new System.Guid("a3d4123c-ccd0-4351-80d0-5fcd973ff575"), 1, 0);

        /// <summary>
        /// AllIDs lists all 47 fields above in declaration order. Static initialisers run in
        /// textual order, so the array must stay below the fields: placed above them, it would copy
        /// each field before assignment and hold only default values. readonly fixes the field, not
        /// the array's slots, so every caller shares the same contents, including anything written
        /// into them. A field added above needs an entry here to appear in AllIDs.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs =
        {
            BugHoleCrazyIdle,
            BugHoleDamage,
            BugHoleDead,
            BugHoleDeadWait,
            BugHoleFireDamage,
            BugHoleIdle,
            BugHoleInstruct,
            BugHoleStun,
            BugInstruct,
            Cough,
            Dead,
            DiscoveryLoop,
            DiscoveryLoopChap33,
            DiscoveryTurn_Left,
            DiscoveryTurn_Right,
            DiscoveryTurnChap33_Left,
            DiscoveryTurnChap33_Right,
            DoorOpen_Left,
            DoorOpen_Right,
            Fret,
            Idle,
            OrderBugholeInstructEnd,
            OrderBugInstructEnd,
            OrderStun,
            OverLook_Left,
            OverLook_Right,
            PatrolBugInstruct,
            Run_Left,
            Run_Right,
            RunChap33_Left,
            RunChap33_Right,
            SetHair,
            Suspicion,
            Turn_Left,
            Turn_Right,
            Walk_Left,
            Walk_Right,
            WalkEvade_Left,
            WalkEvade_Right,
            WalkFret,
            WalkFretLoop1,
            WalkFretLoop2,
            WalkLookBack_Left,
            WalkLookBack_Right,
            WalkLookBackTurn,
            WalkOverLook_Left,
            WalkOverLook_Right,
        };
    }
}
