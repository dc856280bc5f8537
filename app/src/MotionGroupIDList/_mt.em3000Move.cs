/*
 * Defines movement motion group identifiers as static fields and collects all thirty in AllIDs.
 * Turn, branch and walk entries come in _Left/_Right pairs that share one Guid and differ only in
 * the first integer, 0 or 1. The four WalkStrafe entries share one Guid, with first integers 0 to
 * 3 and a second integer of 0 or 1. The StepIn, TStepIn, TurnAttack and zigzag entries each have a
 * Guid of their own.
 */
using System;
using Enum = System.Enum;

namespace app.MotionGroupIDList {
public class em3000Move {
	/// <summary>
	/// Left takes first integer 0 and Right takes 1, and this holds for every _Left/_Right pair in
	/// this file: Branch, FastTurn, PivotTurn, SearchEndBranch, WalkFire and WalkNormal.
	/// </summary>
	public static readonly MotionGroupID Branch_Left       = new MotionGroupID( new Guid( "3f54d345-79a4-44e1-89c9-a2fd5bab8ca4" ),  0, 0 );
	public static readonly MotionGroupID Branch_Right      = new MotionGroupID( new Guid( "3f54d345-79a4-44e1-89c9-a2fd5bab8ca4" ),  1, 0 );
	public static readonly MotionGroupID FastTurn_Left     = new MotionGroupID( new Guid( "16ca4813-6944-4e6c-aff7-6064f854c2f3" ),  0, 0 );
	public static readonly MotionGroupID FastTurn_Right    = new MotionGroupID( new Guid( "16ca4813-6944-4e6c-aff7-6064f854c2f3" ),  1, 0 );
	public static readonly MotionGroupID PivotTurn_Left    = new MotionGroupID( new Guid( "5b24374d-e8af-4629-9b63-b7819daabfb4" ),  0, 0 );
	public static readonly MotionGroupID PivotTurn_Right   = new MotionGroupID( new Guid( "5b24374d-e8af-4629-9b63-b7819daabfb4" ),  1, 0 );
	/// <summary>
	/// SearchEndBranch uses a different Guid from Branch, so the two branch pairs are separate
	/// groups despite the similar names.
	/// </summary>
	public static readonly MotionGroupID SearchEndBranch_Left  = new MotionGroupID( new Guid( "a94c362e-2172-493b-af4c-77fdda2bafdb" ),  0, 0 );
	public static readonly MotionGroupID SearchEndBranch_Right = new MotionGroupID( new Guid( "a94c362e-2172-493b-af4c-77fdda2bafdb" ),  1, 0 );
	/// <summary>
	/// Four StepIn entries (Grab, Side, Straight, Thrust), each on its own Guid.
	/// </summary>
	public static readonly MotionGroupID StepInGrab       = new MotionGroupID( new Guid( "b8843706-aa50-4cc5-8db2-52681b4a981a" ),  0, 0 );
	public static readonly MotionGroupID StepInSide       = new MotionGroupID( new Guid( "75a6e3aa-05ba-4191-8a35-dfb346f55191" ),  0, 0 );
	public static readonly MotionGroupID StepInStraight   = new MotionGroupID( new Guid( "558f794b-ab9f-40e9-bbfa-32f15cc55e67" ),  0, 0 );
	public static readonly MotionGroupID StepInThrust     = new MotionGroupID( new Guid( "efa2ad8d-5c53-469e-ae95-65d5fffdf5a4" ),  0, 0 );
	/// <summary>
	/// The TStepIn entries match the StepIn names one for one but use Guids of their own, so they
	/// are not index variants of the StepIn entries.
	/// </summary>
	public static readonly MotionGroupID TStepInGrab      = new MotionGroupID( new Guid( "37433ef6-e817-4ca3-adfc-b946e2e091f4" ),  0, 0 );
	public static readonly MotionGroupID TStepInSide      = new MotionGroupID( new Guid( "c9a6f7dd-7669-4812-b5f7-6078c0b123a9" ),  0, 0 );
	public static readonly MotionGroupID TStepInStraight  = new MotionGroupID( new Guid( "0e652b08-cf4c-4ccf-9df9-8b41c5d6d6d4" ),  0, 0 );
	public static readonly MotionGroupID TStepInThrust    = new MotionGroupID( new Guid( "de364955-43b7-43e7-b265-aec884fbd784" ),  0, 0 );
	/// <summary>
	/// TurnAttack gives each direction B, F, L and R its own Guid, unlike the _Left/_Right pairs
	/// above, which share one.
	/// </summary>
	public static readonly MotionGroupID TurnAttackB       = new MotionGroupID( new Guid( "08865c56-c84c-452b-b831-1f57768797ae" ),  0, 0 );
	public static readonly MotionGroupID TurnAttackF       = new MotionGroupID( new Guid( "4db0cad2-b303-4201-9b26-ff855d4c9e64" ),  0, 0 );
	public static readonly MotionGroupID TurnAttackL       = new MotionGroupID( new Guid( "456d65f9-12f1-4555-9cb6-b2073a1ec82a" ),  0, 0 );
	public static readonly MotionGroupID TurnAttackR       = new MotionGroupID( new Guid( "268206f1-2260-4e7c-9daf-a558e9a668b7" ),  0, 0 );
	/// <summary>
	/// TZigzag and Zigzag use separate Guids. TZigzag sits here in alphabetical position, while
	/// Zigzag comes last.
	/// </summary>
	public static readonly MotionGroupID TZigzag           = new MotionGroupID( new Guid( "325535a6-3fa7-4441-b591-b7f4ef6ddae2" ),  0, 0 );
	/// <summary>
	/// WalkFire and WalkNormal each use one Guid per pair, with Left at 0 and Right at 1.
	/// </summary>
	public static readonly MotionGroupID WalkFire_Left           = new MotionGroupID( new Guid( "7e1f088c-21c3-4b78-8d58-768473c0b85e" ),  0, 0 );
	public static readonly MotionGroupID WalkFire_Right          = new MotionGroupID( new Guid( "7e1f088c-21c3-4b78-8d58-768473c0b85e" ),  1, 0 );
	public static readonly MotionGroupID WalkNormal_Left         = new MotionGroupID( new Guid( "00b2e429-b732-436e-8425-f9e80b1c3e71" ),  0, 0 );
	public static readonly MotionGroupID WalkNormal_Right        = new MotionGroupID( new Guid( "00b2e429-b732-436e-8425-f9e80b1c3e71" ),  1, 0 );
	/// <summary>
	/// Same four-way layout as the WalkStrafeC3B2Final entries in the Chapter3_2_Final move table,
	/// but on a different Guid: LeftFront 0, 0; RightFront 1, 0; LeftBack 2, 1; RightBack 3, 1.
	/// </summary>
	public static readonly MotionGroupID WalkStrafe_LeftBack     = new MotionGroupID( new Guid( "0475fa6a-b8da-4b31-9f98-967541463e11" ),  2, 1 );
	public static readonly MotionGroupID WalkStrafe_LeftFront    = new MotionGroupID( new Guid( "0475fa6a-b8da-4b31-9f98-967541463e11" ),  0, 0 );
	public static readonly MotionGroupID WalkStrafe_RightBack    = new MotionGroupID( new Guid( "0475fa6a-b8da-4b31-9f98-967541463e11" ),  3, 1 );
	public static readonly MotionGroupID WalkStrafe_RightFront   = new MotionGroupID( new Guid( "0475fa6a-b8da-4b31-9f98-967541463e11" ),  1, 0 );
	public static readonly MotionGroupID Zigzag            = new MotionGroupID( new Guid( "8fb4cd97-a9f0-4293-b7e9-8c4a24ef2b10" ),  0, 0 );

	/// <summary>
	/// All 30 fields in declaration order. Static initializers run in textual order, so this array
	/// must stay last, and a field added above is not included until it is listed here by hand.
	/// </summary>
	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
		Branch_Left,
		Branch_Right,
		FastTurn_Left,
		FastTurn_Right,
		PivotTurn_Left,
		PivotTurn_Right,
		SearchEndBranch_Left,
		SearchEndBranch_Right,
		StepInGrab,
		StepInSide,
		StepInStraight,
		StepInThrust,
		TStepInGrab,
		TStepInSide,
		TStepInStraight,
		TStepInThrust,
		TurnAttackB,
		TurnAttackF,
		TurnAttackL,
		TurnAttackR,
		TZigzag,
		WalkFire_Left,
		WalkFire_Right,
		WalkNormal_Left,
		WalkNormal_Right,
		WalkStrafe_LeftBack,
		WalkStrafe_LeftFront,
		WalkStrafe_RightBack,
		WalkStrafe_RightFront,
		Zigzag,
	};
}

} // namespace app.MotionGroupIDList
