/*
 * Defines movement motion group identifiers as static fields and collects all sixteen in AllIDs.
 * Several entries share a Guid and are distinguished only by the two integers. The _Left/_Right
 * pairs use 0, 0 and 1, 0, and the four WalkStrafeC3B2Final entries use one Guid with first
 * integers 0 through 3.
 */
using System;
using Enum = System.Enum;

namespace app.MotionGroupIDList {
public class em3000Chapter3_2_Final_Move {
	public static readonly MotionGroupID BranchC3B2Final_Left   = new MotionGroupID( new Guid( "1333de12-d7f1-4010-97cc-3e7878a2bcab" ),  0, 0 );
	public static readonly MotionGroupID BranchC3B2Final_Right  = new MotionGroupID( new Guid( "1333de12-d7f1-4010-97cc-3e7878a2bcab" ),  1, 0 );
	/// <summary>
	/// Climb and ClimbState, like Descend/DescendState and StepInClimb/StepInClimbState, are
	/// separate Guids rather than one Guid split by an integer.
	/// </summary>
	public static readonly MotionGroupID Climb                  = new MotionGroupID( new Guid( "7a5e3c7a-4b0d-4088-a162-669b925b1b60" ),  0, 0 );
	public static readonly MotionGroupID ClimbState             = new MotionGroupID( new Guid( "2094ad3b-29a1-47ef-a9b2-7bc39f54af29" ),  0, 0 );
	public static readonly MotionGroupID Descend                = new MotionGroupID( new Guid( "7c557bf2-1312-4b4e-97b4-b27cd863e8f7" ),  0, 0 );
	public static readonly MotionGroupID DescendState           = new MotionGroupID( new Guid( "3b1d5d2b-b43e-4c60-9a79-f8cc0d11d101" ),  0, 0 );
	/// <summary>
	/// Same Left 0 / Right 1 layout as the Branch and WalkNormal pairs, on its own Guid.
	/// </summary>
	public static readonly MotionGroupID Em8000WalkArmLost_Left = new MotionGroupID( new Guid( "8a9d2b51-4662-436b-b7cc-e18633a18b0c" ),  0, 0 );
	public static readonly MotionGroupID Em8000WalkArmLost_Right= new MotionGroupID( new Guid( "8a9d2b51-4662-436b-b7cc-e18633a18b0c" ),  1, 0 );
	public static readonly MotionGroupID StepInClimb            = new MotionGroupID( new Guid( "8fb5cae2-c938-4957-b069-31c70d9a02eb" ),  0, 0 );
	public static readonly MotionGroupID StepInClimbState       = new MotionGroupID( new Guid( "58cd502a-894c-44ef-ab08-9c9c64dd637a" ),  0, 0 );
	public static readonly MotionGroupID WalkNormalC3B2Final_Left  = new MotionGroupID( new Guid( "62171e08-99f7-4382-9ee7-285d6a6b5830" ), 0, 0 );
	public static readonly MotionGroupID WalkNormalC3B2Final_Right = new MotionGroupID( new Guid( "62171e08-99f7-4382-9ee7-285d6a6b5830" ), 1, 0 );
	/// <summary>
	/// Four entries on one Guid. The first integer runs 0 to 3 (LeftFront 0, RightFront 1, LeftBack
	/// 2, RightBack 3), and the second integer is 0 for both Front entries and 1 for both Back
	/// entries. The declarations are in alphabetical order, not ordered by the first integer.
	/// </summary>
	public static readonly MotionGroupID WalkStrafeC3B2Final_LeftBack    = new MotionGroupID( new Guid( "e617bfdf-c53b-42ae-95bd-40c7806b53f2" ),  2, 1 );
	public static readonly MotionGroupID WalkStrafeC3B2Final_LeftFront   = new MotionGroupID( new Guid( "e617bfdf-c53b-42ae-95bd-40c7806b53f2" ),  0, 0 );
	public static readonly MotionGroupID WalkStrafeC3B2Final_RightBack   = new MotionGroupID( new Guid( "e617bfdf-c53b-42ae-95bd-40c7806b53f2" ),  3, 1 );
	public static readonly MotionGroupID WalkStrafeC3B2Final_RightFront  = new MotionGroupID( new Guid( "e617bfdf-c53b-42ae-95bd-40c7806b53f2" ),  1, 0 );

	/// <summary>
	/// Follows declaration order, so the strafe entries appear as LeftBack, LeftFront, RightBack,
	/// RightFront rather than by index, and any code that relies on position sees that order. It
	/// must stay below the fields because static initializers run top to bottom.
	/// </summary>
	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
		BranchC3B2Final_Left,
		BranchC3B2Final_Right,
		Climb,
		ClimbState,
		Descend,
		DescendState,
		Em8000WalkArmLost_Left,
		Em8000WalkArmLost_Right,
		StepInClimb,
		StepInClimbState,
		WalkNormalC3B2Final_Left,
		WalkNormalC3B2Final_Right,
		WalkStrafeC3B2Final_LeftBack,
		WalkStrafeC3B2Final_LeftFront,
		WalkStrafeC3B2Final_RightBack,
		WalkStrafeC3B2Final_RightFront,
	};
}

} // namespace app.MotionGroupIDList
