/*
 * Builds a fixed set of MotionGroupID values for em3600 from a Guid string literal and two
 * integers each, then collects all 110 of them into AllIDs in declaration order. The static
 * readonly fields are assigned once, top to bottom, on first use of the class. Names ending in
 * _Left and _Right pair up on one Guid with second argument 0 and 1. The four TwoLegMoveStrafe
 * entries share a single Guid and are the only fields whose third argument is not 0. Names such as
 * FourLegMoveLeft, StepL or LPunch, where the side is not an _Left or _Right suffix, each get a
 * Guid of their own.
 */
namespace app.MotionGroupIDList
{
    using via;

/*
   This file was generated.
   Do not directly change this file because your change will be overwrite.
*/
    public class em3600
    {
        /// <summary>
        /// Each Guid literal is parsed during static initialisation. A malformed one throws
        /// FormatException, which surfaces as a TypeInitializationException on first access to any
        /// member of em3600, not only to the field that was edited.
        /// </summary>
        public static readonly MotionGroupID Appear = new MotionGroupID(new System.Guid("97ee22d8-01e5-45b5-a65d-7b1a8e833dee"), 0, 0);
        public static readonly MotionGroupID BackJump = new MotionGroupID(new System.Guid("8dee7a6a-4a6c-4ade-babc-99f3b287e86a"), 0, 0);
        /// <summary>
        /// BPunchB, BPunchF, BPunchL and BPunchR end in single direction letters but are four
        /// unrelated Guids, all with (0, 0). They do not follow the shared-Guid scheme used by the
        /// _Left/_Right names.
        /// </summary>
        public static readonly MotionGroupID BPunchB = new MotionGroupID(new System.Guid("b78ea08f-b07f-42ed-a2dc-0a49d78aff84"), 0, 0);
        public static readonly MotionGroupID BPunchF = new MotionGroupID(new System.Guid("743cb7ea-a77d-4e02-b07a-b3e2e6eb7a82"), 0, 0);
        public static readonly MotionGroupID BPunchL = new MotionGroupID(new System.Guid("01323e51-3af4-48d2-98fd-0b971e03a813"), 0, 0);
        public static readonly MotionGroupID BPunchR = new MotionGroupID(new System.Guid("d3e8d3a2-eb67-4f9b-b157-87de13b71a68"), 0, 0);
        public static readonly MotionGroupID BUpperStandUp = new MotionGroupID(new System.Guid("6252d327-c8c0-4222-a070-bb1aa06907b3"), 0, 0);
        public static readonly MotionGroupID CellAttack = new MotionGroupID(new System.Guid("4ffa3126-1d9f-4e80-9701-bd9bf8a9542b"), 0, 0);
        public static readonly MotionGroupID ChokeAttack = new MotionGroupID(new System.Guid("000f6929-2068-48d5-8644-e4ab3c21149f"), 0, 0);
        public static readonly MotionGroupID Climb = new MotionGroupID(new System.Guid("89ae744f-a6a4-46f3-9771-1b673724ef1a"), 0, 0);
        /// <summary>
        /// FourLeg versions of a name (ClimbFourLeg, DescendFourLeg, LPunchDownFourLeg,
        /// MountAttackFourLeg, StepBFourLeg and others) have Guids of their own rather than another
        /// integer on the base name's Guid, so each must be changed separately.
        /// </summary>
        public static readonly MotionGroupID ClimbFourLeg = new MotionGroupID(new System.Guid("bee879fd-b803-4f11-ae8e-16c8f2514000"), 0, 0);
        public static readonly MotionGroupID ComboAttack = new MotionGroupID(new System.Guid("c26f39c1-51dc-4975-a75d-b6f7f7a132a9"), 0, 0);
        /// <summary>
        /// em3100 also declares a Dead field with a different Guid. The two are separate values,
        /// and code must name the class to reach the intended one.
        /// </summary>
        public static readonly MotionGroupID Dead = new MotionGroupID(new System.Guid("fa6d1889-7f55-4e4f-ba74-fae2b7f3161d"), 0, 0);
        public static readonly MotionGroupID Descend = new MotionGroupID(new System.Guid("afb0beb7-406c-4d4c-9327-f2d1455c6691"), 0, 0);
        public static readonly MotionGroupID DescendFourLeg = new MotionGroupID(new System.Guid("8e24aea7-6ded-4691-b950-dcac869b1516"), 0, 0);
        /// <summary>
        /// Here DoorOpen is a single entry with second argument 0. em3100 instead splits it into
        /// DoorOpen_Left and DoorOpen_Right on one Guid, so the same member name cannot be used for
        /// both classes.
        /// </summary>
        public static readonly MotionGroupID DoorOpen = new MotionGroupID(new System.Guid("45bdb55b-6e4a-4d85-ba1a-642699645f33"), 0, 0);
        public static readonly MotionGroupID DropAttack = new MotionGroupID(new System.Guid("fa584500-157f-49f4-b2b3-4c17fc7265bb"), 0, 0);
        public static readonly MotionGroupID Fall = new MotionGroupID(new System.Guid("f2ad7782-81d4-4864-a487-feedc7694d44"), 0, 0);
        /// <summary>
        /// FallDamage, FallDamageCell and FallDamageForce each carry their own Guid, all with (0,
        /// 0), and none is shared with Fall.
        /// </summary>
        public static readonly MotionGroupID FallDamage = new MotionGroupID(new System.Guid("cb90cfdd-1ea7-4259-b18a-2f6a8b756027"), 0, 0);
        public static readonly MotionGroupID FallDamageCell = new MotionGroupID(new System.Guid("6c0cce4a-7b46-4915-9879-c0f363c4ea72"), 0, 0);
        public static readonly MotionGroupID FallDamageForce = new MotionGroupID(new System.Guid("a5e6a4df-c846-40a6-969f-c3c1ccf4d3f8"), 0, 0);
        public static readonly MotionGroupID FireDamage = new MotionGroupID(new System.Guid("2f65caf9-9a64-4c5a-a3d4-6ab955a8b4d9"), 0, 0);
        public static readonly MotionGroupID FloorAttack = new MotionGroupID(new System.Guid("025ad7e5-9142-41b2-a44a-f47d92342907"), 0, 0);
        /// <summary>
        /// FloorAttackV1 has a Guid separate from FloorAttack; the V1 suffix is not passed to the
        /// constructor.
        /// </summary>
        public static readonly MotionGroupID FloorAttackV1 = new MotionGroupID(new System.Guid("85a83662-8b34-41e9-a0f4-e34bc5863fb9"), 0, 0);
        public static readonly MotionGroupID FourLegDamage = new MotionGroupID(new System.Guid("0165855f-06dc-452b-b7ae-c598f278a24d"), 0, 0);
        public static readonly MotionGroupID FourLegEnd = new MotionGroupID(new System.Guid("dd95bda6-7b3a-4f82-9a3a-edfcfff78d42"), 0, 0);
        public static readonly MotionGroupID FourLegIdle = new MotionGroupID(new System.Guid("b2e349d1-f43e-4e84-99a8-c76f47b63b64"), 0, 0);
        /// <summary>
        /// FourLegMove_Left and FourLegMove_Right share this Guid and differ only in the second
        /// argument, 0 and 1.
        /// </summary>
        public static readonly MotionGroupID FourLegMove_Left = new MotionGroupID(new System.Guid("3a0083da-a20b-4884-8bd6-9033438e8652"), 0, 0);
        public static readonly MotionGroupID FourLegMove_Right = new MotionGroupID(new System.Guid("3a0083da-a20b-4884-8bd6-9033438e8652"), 1, 0);
        public static readonly MotionGroupID FourLegMoveBack = new MotionGroupID(new System.Guid("724631f6-9854-40e2-9aba-d6fe79165ddd"), 0, 0);
        /// <summary>
        /// FourLegMoveLeft and FourLegMoveRight are separate Guids, each with second argument 0.
        /// They are two standalone entries, not a variant of the FourLegMove_Left/_Right pair
        /// above.
        /// </summary>
        public static readonly MotionGroupID FourLegMoveLeft = new MotionGroupID(new System.Guid("ffdf6987-064b-4fc3-9ccf-7ed6f703f2aa"), 0, 0);
        public static readonly MotionGroupID FourLegMoveRight = new MotionGroupID(new System.Guid("21eaa12f-f94f-4a7c-b9d3-c8f8c33af61a"), 0, 0);
        public static readonly MotionGroupID FourLegMoveTurn_Left = new MotionGroupID(new System.Guid("aec136c4-0812-4b86-997f-48ca009cdaef"), 0, 0);
        public static readonly MotionGroupID FourLegMoveTurn_Right = new MotionGroupID(new System.Guid("aec136c4-0812-4b86-997f-48ca009cdaef"), 1, 0);
        /// <summary>
        /// The FourLegRev group (End, Fall, Idle, Move, Start) stands apart from the plain FourLeg
        /// names. Each has a distinct Guid, and none is split into _Left/_Right.
        /// </summary>
        public static readonly MotionGroupID FourLegRevEnd = new MotionGroupID(new System.Guid("b550b035-2ae4-4629-ad95-1a4271525eba"), 0, 0);
        public static readonly MotionGroupID FourLegRevFall = new MotionGroupID(new System.Guid("894232d0-caf1-4a20-b847-45c797c23a0a"), 0, 0);
        public static readonly MotionGroupID FourLegRevIdle = new MotionGroupID(new System.Guid("a5225d56-497c-4034-bd9b-56537e362a10"), 0, 0);
        public static readonly MotionGroupID FourLegRevMove = new MotionGroupID(new System.Guid("abff4be9-a8ac-4334-99ef-47e91e3d18e4"), 0, 0);
        public static readonly MotionGroupID FourLegRevStart = new MotionGroupID(new System.Guid("aa9434f8-2f58-40b7-a4f2-223598a9b1d7"), 0, 0);
        public static readonly MotionGroupID FourLegStart = new MotionGroupID(new System.Guid("054d744d-2dfd-490f-90e2-7fef74acf27e"), 0, 0);
        /// <summary>
        /// FourLegStartTurn, FourLegMoveTurn and FourLegTurn are three separate pairs. Each pair
        /// sits on its own Guid, with 0 for _Left and 1 for _Right.
        /// </summary>
        public static readonly MotionGroupID FourLegStartTurn_Left = new MotionGroupID(new System.Guid("65cbc1cb-dbab-483f-a4ec-9b972fe5d5ac"), 0, 0);
        public static readonly MotionGroupID FourLegStartTurn_Right = new MotionGroupID(new System.Guid("65cbc1cb-dbab-483f-a4ec-9b972fe5d5ac"), 1, 0);
        public static readonly MotionGroupID FourLegTurn_Left = new MotionGroupID(new System.Guid("96d29240-db55-460a-b548-9228c6556990"), 0, 0);
        public static readonly MotionGroupID FourLegTurn_Right = new MotionGroupID(new System.Guid("96d29240-db55-460a-b548-9228c6556990"), 1, 0);
        /// <summary>
        /// Generate, GenerateCancelCell and GenerateCancelWall each have a Guid of their own, all
        /// with (0, 0).
        /// </summary>
        public static readonly MotionGroupID Generate = new MotionGroupID(new System.Guid("0cbbb19e-3bfd-462f-a92b-80a89296ea97"), 0, 0);
        public static readonly MotionGroupID GenerateCancelCell = new MotionGroupID(new System.Guid("83eac2b9-474f-4d59-ab66-d7206c7f9587"), 0, 0);
        public static readonly MotionGroupID GenerateCancelWall = new MotionGroupID(new System.Guid("90b3f97c-a432-47a7-aecf-8657302845a5"), 0, 0);
        public static readonly MotionGroupID GetOver = new MotionGroupID(new System.Guid("ae6f9cf6-2186-44a2-aa7f-f265d6088026"), 0, 0);
        public static readonly MotionGroupID Hide = new MotionGroupID(new System.Guid("a9731456-6d20-4eff-b1ba-414c025e7a94"), 0, 0);
        /// <summary>
        /// The JumpAttack names split into Cell and Wall forms: Cell has a Rev variant, and Wall
        /// has Rev and Low. Each of the five is its own Guid with (0, 0).
        /// </summary>
        public static readonly MotionGroupID JumpAttackCell = new MotionGroupID(new System.Guid("8c712d99-b8dd-47ef-880b-390e559fca50"), 0, 0);
        public static readonly MotionGroupID JumpAttackCellRev = new MotionGroupID(new System.Guid("f27753f9-751e-4e09-8889-6da0e088d633"), 0, 0);
        public static readonly MotionGroupID JumpAttackWall = new MotionGroupID(new System.Guid("c1b413e1-b1ea-4f71-8daf-b6a4fb8565ad"), 0, 0);
        public static readonly MotionGroupID JumpAttackWallLow = new MotionGroupID(new System.Guid("5afc939c-bb87-4688-b9b7-e5e7b1abe023"), 0, 0);
        public static readonly MotionGroupID JumpAttackWallRev = new MotionGroupID(new System.Guid("60dcb4cd-b5a6-4ddf-a13d-7801ed9575cf"), 0, 0);
        /// <summary>
        /// JumpB, JumpM and JumpS end in single letters that are not passed to the constructor.
        /// Each is a separate Guid, as is JumpCell.
        /// </summary>
        public static readonly MotionGroupID JumpB = new MotionGroupID(new System.Guid("949872cd-de66-435f-89b4-6c12c79ed924"), 0, 0);
        public static readonly MotionGroupID JumpCell = new MotionGroupID(new System.Guid("ee920116-1ec8-4f91-9fc6-6888bc3e8c30"), 0, 0);
        public static readonly MotionGroupID JumpM = new MotionGroupID(new System.Guid("46e376ac-5408-4810-a2de-6d12e537e7d5"), 0, 0);
        public static readonly MotionGroupID JumpS = new MotionGroupID(new System.Guid("bde6b30e-671f-4246-8f3e-b02a1fa9b7b4"), 0, 0);
        /// <summary>
        /// Left and right versions written with an L or R prefix, such as LBackSwing and RBackSwing
        /// or LUpper and RUpper, are separate Guids with second argument 0, unlike the suffixed
        /// pairs.
        /// </summary>
        public static readonly MotionGroupID LBackSwing = new MotionGroupID(new System.Guid("654362b2-a728-44e5-b949-a547240513c7"), 0, 0);
        public static readonly MotionGroupID LPunch = new MotionGroupID(new System.Guid("3588e291-c6f6-4e8d-91e9-94f9f39dbc43"), 0, 0);
        public static readonly MotionGroupID LPunchDown = new MotionGroupID(new System.Guid("4d7dec6d-f9aa-4309-aeb7-cb33bdd494f9"), 0, 0);
        public static readonly MotionGroupID LPunchDownFourLeg = new MotionGroupID(new System.Guid("d03b2faa-a0b0-4629-9b74-816e97f40031"), 0, 0);
        public static readonly MotionGroupID LPunchLFourLeg = new MotionGroupID(new System.Guid("5505259e-6099-475c-bdcc-fac857b693c2"), 0, 0);
        public static readonly MotionGroupID LPunchR = new MotionGroupID(new System.Guid("7399998b-03b4-4f23-b1d5-b384b2ba793e"), 0, 0);
        public static readonly MotionGroupID LPunchRFourLeg = new MotionGroupID(new System.Guid("ed878252-3388-40b5-8764-9fe16dbdacfd"), 0, 0);
        public static readonly MotionGroupID LPunchWalk = new MotionGroupID(new System.Guid("212bca62-e450-417b-848c-1b2c6b8abdde"), 0, 0);
        public static readonly MotionGroupID LUpper = new MotionGroupID(new System.Guid("b75bc112-7ec4-47c5-a382-977bb408d4c8"), 0, 0);
        public static readonly MotionGroupID Menace = new MotionGroupID(new System.Guid("38e18a87-def1-41a8-b7a1-61308e4cb12b"), 0, 0);
        public static readonly MotionGroupID MountAttack = new MotionGroupID(new System.Guid("180ee4b2-8795-4a14-aada-aa34b944dbaf"), 0, 0);
        public static readonly MotionGroupID MountAttackFourLeg = new MotionGroupID(new System.Guid("77c3922d-412f-4057-8fbb-afa62776b673"), 0, 0);
        public static readonly MotionGroupID RBackSwing = new MotionGroupID(new System.Guid("f5c0467d-d047-421e-bfe1-5c22ab7d7c40"), 0, 0);
        public static readonly MotionGroupID RPunch = new MotionGroupID(new System.Guid("664418c0-0fda-4a59-a853-eeb5bc85198b"), 0, 0);
        public static readonly MotionGroupID RPunchDown = new MotionGroupID(new System.Guid("c416b0f1-84a6-4d24-af75-28a4fab0f191"), 0, 0);
        public static readonly MotionGroupID RPunchDownFourLeg = new MotionGroupID(new System.Guid("2aa93358-8fea-4ccb-952e-2eca7540c7e8"), 0, 0);
        public static readonly MotionGroupID RPunchL = new MotionGroupID(new System.Guid("06cc7e7c-58c8-4e10-8bad-5f21282be649"), 0, 0);
        public static readonly MotionGroupID RPunchLFourLeg = new MotionGroupID(new System.Guid("12fc1b72-1a18-42af-848b-d59490788208"), 0, 0);
        public static readonly MotionGroupID RPunchRFourLeg = new MotionGroupID(new System.Guid("63825a19-2a42-448c-9dac-34881e39f722"), 0, 0);
        public static readonly MotionGroupID RPunchWalk = new MotionGroupID(new System.Guid("4239377e-88ac-4bed-b687-0ccc0e73badb"), 0, 0);
        public static readonly MotionGroupID RUpper = new MotionGroupID(new System.Guid("fd199d58-ec51-46c8-b2af-33865e039f3b"), 0, 0);
        /// <summary>
        /// Sneak, SneakDamage and SneakEnd each own a Guid with (0, 0).
        /// </summary>
        public static readonly MotionGroupID Sneak = new MotionGroupID(new System.Guid("2c253b92-197b-46ff-b6b0-3ac7300286ac"), 0, 0);
        public static readonly MotionGroupID SneakDamage = new MotionGroupID(new System.Guid("3094d635-72a9-4163-b237-7a2de23ed4ee"), 0, 0);
        public static readonly MotionGroupID SneakEnd = new MotionGroupID(new System.Guid("86612490-bc87-4128-9d0f-3dfa960eaf82"), 0, 0);
        public static readonly MotionGroupID StareTargetDeadFaceUp = new MotionGroupID(new System.Guid("61ba67f4-ce55-4075-9d80-61010986f99a"), 0, 0);
        public static readonly MotionGroupID StareTargetDeadProne = new MotionGroupID(new System.Guid("246a55ea-728b-4b3c-a651-c58fb868b63d"), 0, 0);
        /// <summary>
        /// The nine Step entries (StepB, StepF, StepL, StepR, StepLFast, StepRFast, StepBFourLeg,
        /// StepLFourLeg, StepRFourLeg) all have distinct Guids with (0, 0).
        /// </summary>
        public static readonly MotionGroupID StepB = new MotionGroupID(new System.Guid("6090075a-6242-4c83-9597-877f85630b35"), 0, 0);
        public static readonly MotionGroupID StepBFourLeg = new MotionGroupID(new System.Guid("a1e592f6-8c97-4caa-8c1a-d590fef553bc"), 0, 0);
        public static readonly MotionGroupID StepF = new MotionGroupID(new System.Guid("835c9f5c-5d1a-4586-837e-acc571f0f7a7"), 0, 0);
        public static readonly MotionGroupID StepL = new MotionGroupID(new System.Guid("ccfe41dd-4e5b-46e6-abec-52a76c1713b7"), 0, 0);
        public static readonly MotionGroupID StepLFast = new MotionGroupID(new System.Guid("ef4ecdd8-a74a-4ea9-a43a-1ca332e04d3c"), 0, 0);
        public static readonly MotionGroupID StepLFourLeg = new MotionGroupID(new System.Guid("86780d0e-0f38-4ede-b498-068ca2e64cf0"), 0, 0);
        public static readonly MotionGroupID StepR = new MotionGroupID(new System.Guid("7ac713d2-2830-4941-9fc9-2734f2ec6aa8"), 0, 0);
        public static readonly MotionGroupID StepRFast = new MotionGroupID(new System.Guid("64dd6ab6-433b-4efb-8139-35fc27085442"), 0, 0);
        public static readonly MotionGroupID StepRFourLeg = new MotionGroupID(new System.Guid("499ae18d-861b-4940-a9b2-7f383c26469a"), 0, 0);
        public static readonly MotionGroupID Stride = new MotionGroupID(new System.Guid("0a7b13a2-8082-4aca-8fb8-63f6fa619a30"), 0, 0);
        public static readonly MotionGroupID ThrowAttackF = new MotionGroupID(new System.Guid("e1146541-cd6b-4784-abdd-82ec8713fea6"), 0, 0);
        /// <summary>
        /// The TwoLeg names mirror some FourLeg ones (Damage, Idle, Move_Left/_Right, MoveBack,
        /// Turn_Left/_Right), but every TwoLeg Guid differs from its FourLeg counterpart.
        /// </summary>
        public static readonly MotionGroupID TwoLegDamage = new MotionGroupID(new System.Guid("ed881f4b-73a2-4253-9e32-5c2fff2251b8"), 0, 0);
        public static readonly MotionGroupID TwoLegIdle = new MotionGroupID(new System.Guid("b5edcc90-d525-40a2-b59e-6eaa4d19a244"), 0, 0);
        public static readonly MotionGroupID TwoLegJumpOff = new MotionGroupID(new System.Guid("11885aa0-f46f-47ac-9a04-6aa31e3b3822"), 0, 0);
        /// <summary>
        /// TwoLegMove_Left and TwoLegMove_Right share one Guid, with second argument 0 and 1.
        /// </summary>
        public static readonly MotionGroupID TwoLegMove_Left = new MotionGroupID(new System.Guid("e45263c3-9b60-40c8-80ec-c67a905036d0"), 0, 0);
        public static readonly MotionGroupID TwoLegMove_Right = new MotionGroupID(new System.Guid("e45263c3-9b60-40c8-80ec-c67a905036d0"), 1, 0);
        public static readonly MotionGroupID TwoLegMoveBack = new MotionGroupID(new System.Guid("f8d43586-a4a0-44cd-8e0b-74af95537ade"), 0, 0);
        /// <summary>
        /// The four TwoLegMoveStrafe entries share one Guid. Traced from the arguments: LeftFront
        /// is (0, 0), RightFront (1, 0), LeftBack (2, 1) and RightBack (3, 1). The second argument
        /// therefore runs 0 to 3 across the four, and the third is 0 for Front and 1 for Back. They
        /// are declared LeftBack, LeftFront, RightBack, RightFront, so at AllIDs indices 101 to 104
        /// the second arguments appear in the order 2, 0, 3, 1, and position does not give the
        /// argument.
        /// </summary>
        public static readonly MotionGroupID TwoLegMoveStrafe_LeftBack = new MotionGroupID(new System.Guid("ed946310-9666-42af-88f7-3217824535cd"), 2, 1);
        public static readonly MotionGroupID TwoLegMoveStrafe_LeftFront = new MotionGroupID(new System.Guid("ed946310-9666-42af-88f7-3217824535cd"), 0, 0);
        public static readonly MotionGroupID TwoLegMoveStrafe_RightBack = new MotionGroupID(new System.Guid("ed946310-9666-42af-88f7-3217824535cd"), 3, 1);
        public static readonly MotionGroupID TwoLegMoveStrafe_RightFront = new MotionGroupID(new System.Guid("ed946310-9666-42af-88f7-3217824535cd"), 1, 0);
        /// <summary>
        /// TwoLegTurn_Left and TwoLegTurn_Right pair on one Guid, with second argument 0 and 1.
        /// </summary>
        public static readonly MotionGroupID TwoLegTurn_Left = new MotionGroupID(new System.Guid("f1aac9e3-1da6-403b-a22b-88fc5db0abb5"), 0, 0);
        public static readonly MotionGroupID TwoLegTurn_Right = new MotionGroupID(new System.Guid("f1aac9e3-1da6-403b-a22b-88fc5db0abb5"), 1, 0);
        /// <summary>
        /// WallDown and WallUp are separate Guids, distinct from the JumpAttackWall and
        /// GenerateCancelWall entries.
        /// </summary>
        public static readonly MotionGroupID WallDown = new MotionGroupID(new System.Guid("36897a07-59ea-498f-9727-ed4f25411a69"), 0, 0);
        public static readonly MotionGroupID WallUp = new MotionGroupID(new System.Guid("87d778b0-bf45-46b3-a404-856f5bd3bb23"), 0, 0);
        /// <summary>
        /// WindowAttack is the last field. AllIDs below must come after every field, so that static
        /// initialisation, which runs in textual order, has already assigned them.
        /// </summary>
        public static readonly MotionGroupID WindowAttack = new MotionGroupID(new System.Guid("b4529085-bbb6-4a8e-8f8d-eadb65fdb31e"), 0, 0);

        /// <summary>
        /// AllIDs holds the 110 fields above in declaration order, so index 0 is Appear and index
        /// 109 is WindowAttack. Placed above the fields, it would copy them before assignment and
        /// contain only default values: null for a reference type, zeroed fields for a struct.
        /// readonly fixes the field, not the slots, so every caller sees the same contents,
        /// including any write into them. A field added above needs an entry here to appear in
        /// AllIDs.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs =
        {
            Appear,
            BackJump,
            BPunchB,
            BPunchF,
            BPunchL,
            BPunchR,
            BUpperStandUp,
            CellAttack,
            ChokeAttack,
            Climb,
            ClimbFourLeg,
            ComboAttack,
            Dead,
            Descend,
            DescendFourLeg,
            DoorOpen,
            DropAttack,
            Fall,
            FallDamage,
            FallDamageCell,
            FallDamageForce,
            FireDamage,
            FloorAttack,
            FloorAttackV1,
            FourLegDamage,
            FourLegEnd,
            FourLegIdle,
            FourLegMove_Left,
            FourLegMove_Right,
            FourLegMoveBack,
            FourLegMoveLeft,
            FourLegMoveRight,
            FourLegMoveTurn_Left,
            FourLegMoveTurn_Right,
            FourLegRevEnd,
            FourLegRevFall,
            FourLegRevIdle,
            FourLegRevMove,
            FourLegRevStart,
            FourLegStart,
            FourLegStartTurn_Left,
            FourLegStartTurn_Right,
            FourLegTurn_Left,
            FourLegTurn_Right,
            Generate,
            GenerateCancelCell,
            GenerateCancelWall,
            GetOver,
            Hide,
            JumpAttackCell,
            JumpAttackCellRev,
            JumpAttackWall,
            JumpAttackWallLow,
            JumpAttackWallRev,
            JumpB,
            JumpCell,
            JumpM,
            JumpS,
            LBackSwing,
            LPunch,
            LPunchDown,
            LPunchDownFourLeg,
            LPunchLFourLeg,
            LPunchR,
            LPunchRFourLeg,
            LPunchWalk,
            LUpper,
            Menace,
            MountAttack,
            MountAttackFourLeg,
            RBackSwing,
            RPunch,
            RPunchDown,
            RPunchDownFourLeg,
            RPunchL,
            RPunchLFourLeg,
            RPunchRFourLeg,
            RPunchWalk,
            RUpper,
            Sneak,
            SneakDamage,
            SneakEnd,
            StareTargetDeadFaceUp,
            StareTargetDeadProne,
            StepB,
            StepBFourLeg,
            StepF,
            StepL,
            StepLFast,
            StepLFourLeg,
            StepR,
            StepRFast,
            StepRFourLeg,
            Stride,
            ThrowAttackF,
            TwoLegDamage,
            TwoLegIdle,
            TwoLegJumpOff,
            TwoLegMove_Left,
            TwoLegMove_Right,
            TwoLegMoveBack,
            TwoLegMoveStrafe_LeftBack,
            TwoLegMoveStrafe_LeftFront,
            TwoLegMoveStrafe_RightBack,
            TwoLegMoveStrafe_RightFront,
            TwoLegTurn_Left,
            TwoLegTurn_Right,
            WallDown,
            WallUp,
            WindowAttack,
        };
    }
}
