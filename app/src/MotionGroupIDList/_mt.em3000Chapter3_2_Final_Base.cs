/*
 * Builds a fixed table of motion group identifiers as static fields, each constructed once during
 * static initialization from a Guid and two integers, and gathers every one of them in AllIDs so
 * callers can walk the whole set without naming each field. Most entries pass 0, 0. The two pairs
 * ending in _Left and _Right each reuse one Guid and differ only in the first integer, 0 for Left
 * and 1 for Right. Nothing is computed beyond constructing these values, so the table's contents
 * are fixed in the source.
 */
using System;
using Enum = System.Enum;

namespace app.MotionGroupIDList {
/// <summary>
/// Holds only static members, so every value is reached through the class name.
/// </summary>
public class em3000Chapter3_2_Final_Base {
	/// <summary>
	/// Appear and Appearance have distinct Guids, so they are two separate entries, not aliases of
	/// one another.
	/// </summary>
	public static readonly MotionGroupID Appear            = new MotionGroupID( new Guid( "2d3864fb-8ebb-4497-b305-050609078be9" ),  0, 0 );
	public static readonly MotionGroupID Appearance        = new MotionGroupID( new Guid( "1cec21d0-1ab6-4125-9fb7-b2183a2252c5" ),  0, 0 );
	public static readonly MotionGroupID AppearGetScissors = new MotionGroupID( new Guid( "55888ced-163f-4eb1-b4ef-6150ac0bd0f8" ),  0, 0 );
	public static readonly MotionGroupID ArmBreak          = new MotionGroupID( new Guid( "5eea52b2-7485-44d2-bb34-4d326e7d5ebd" ),  0, 0 );
	public static readonly MotionGroupID ArmRecovery       = new MotionGroupID( new Guid( "a6be35cb-182b-4c21-916e-5cd70c3cee61" ),  0, 0 );
	public static readonly MotionGroupID CoreBreak         = new MotionGroupID( new Guid( "38a7fd39-6bcd-43c2-8f25-c7d8e08ebe02" ),  0, 0 );
	public static readonly MotionGroupID CoreRecovery      = new MotionGroupID( new Guid( "f5595a09-3661-44f8-8f47-4a7994c1899b" ),  0, 0 );
	public static readonly MotionGroupID Em8000Appear      = new MotionGroupID( new Guid( "62620eaa-5117-4596-9a98-8bbdf5faa6c3" ),  0, 0 );
	
	/// <summary>
	/// The four directional entries FromB, FromF, FromL and FromR each get a Guid of their own
	/// instead of sharing one Guid with an index.
	/// </summary>
	public static readonly MotionGroupID Em8000AxeKneeDownFromB = new MotionGroupID( new Guid( "0753ffa7-51be-4e9c-aa8e-7156cc476e59" ),  0, 0 );
	public static readonly MotionGroupID Em8000AxeKneeDownFromF = new MotionGroupID( new Guid( "fa5d891d-3e64-4cad-8650-af75b4e14ac6" ),  0, 0 );
	public static readonly MotionGroupID Em8000AxeKneeDownFromL = new MotionGroupID( new Guid( "298799f1-96b4-4def-a666-2e45cd95e08e" ),  0, 0 );
	public static readonly MotionGroupID Em8000AxeKneeDownFromR = new MotionGroupID( new Guid( "e3f2c42b-af6e-4ef7-816a-f67d0592d416" ),  0, 0 );
	/// <summary>
	/// This pair shares one Guid and is told apart only by the first integer (Left 0, Right 1), so
	/// if one Guid is edited the other must be edited to match.
	/// </summary>
	public static readonly MotionGroupID Em8000AxeKneeDownSmall_Left  = new MotionGroupID( new Guid( "7faf03af-8a16-40ea-be97-85ce24a91147" ), 0, 0 );
	public static readonly MotionGroupID Em8000AxeKneeDownSmall_Right = new MotionGroupID( new Guid( "7faf03af-8a16-40ea-be97-85ce24a91147" ), 1, 0 );
	public static readonly MotionGroupID Em8000CuttingCorpsebag = new MotionGroupID( new Guid( "a57853a8-2872-4086-aa74-9a240346e6aa" ),  0, 0 );
	public static readonly MotionGroupID Em8000EngineStop = new MotionGroupID( new Guid( "1a480c2a-068b-409e-a74d-871849f457c4" ),  0, 0 );
	
	/// <summary>
	/// These knee-down entries use different Guids from the Axe entries above, so the two families
	/// stay separate even where the suffixes match.
	/// </summary>
	public static readonly MotionGroupID Em8000KneeDownFromB          = new MotionGroupID( new Guid( "087261e1-4af2-4179-a5dd-8da8c7d1c747" ),  0, 0 );
	public static readonly MotionGroupID Em8000KneeDownFromF          = new MotionGroupID( new Guid( "894d1590-4653-47f6-bf04-7d70a173c16c" ),  0, 0 );
	public static readonly MotionGroupID Em8000KneeDownFromL          = new MotionGroupID( new Guid( "3704945b-97ad-4c9b-892d-4fc7ca1df785" ),  0, 0 );
	public static readonly MotionGroupID Em8000KneeDownFromR          = new MotionGroupID( new Guid( "3618fdb1-03bd-4ac1-9622-e2784b9ff026" ),  0, 0 );
	public static readonly MotionGroupID Em8000KneeDownNoMotionStart  = new MotionGroupID( new Guid( "a894901d-e2b5-4e74-9804-7ef066729a19" ),  0, 0 );
	/// <summary>
	/// Same Left 0 / Right 1 layout as the Axe small pair, but on a different Guid.
	/// </summary>
	public static readonly MotionGroupID Em8000KneeDownSmall_Left     = new MotionGroupID( new Guid( "4a398728-9fa4-4376-9bb3-5e9430bc2d4b" ),  0, 0 );
	public static readonly MotionGroupID Em8000KneeDownSmall_Right    = new MotionGroupID( new Guid( "4a398728-9fa4-4376-9bb3-5e9430bc2d4b" ),  1, 0 );
	
	public static readonly MotionGroupID RestWarCry        = new MotionGroupID( new Guid( "1a1d8938-b71c-4070-be3d-5d51e7e54a02" ),  0, 0 );

	/// <summary>
	/// Lists all 24 fields in declaration order. Static initializers run top to bottom, so this
	/// array must stay below the fields it names; placed above them it would capture their unset
	/// default values. A new field is not picked up automatically and has to be added here by hand.
	/// </summary>
	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
		Appear,
		Appearance,
		AppearGetScissors,
		ArmBreak,
		ArmRecovery,
		CoreBreak,
		CoreRecovery,
		Em8000Appear,
		Em8000AxeKneeDownFromB,
		Em8000AxeKneeDownFromF,
		Em8000AxeKneeDownFromL,
		Em8000AxeKneeDownFromR,
		Em8000AxeKneeDownSmall_Left,
		Em8000AxeKneeDownSmall_Right,
		Em8000CuttingCorpsebag,
		Em8000EngineStop,
		Em8000KneeDownFromB,
		Em8000KneeDownFromF,
		Em8000KneeDownFromL,
		Em8000KneeDownFromR,
		Em8000KneeDownNoMotionStart,
		Em8000KneeDownSmall_Left,
		Em8000KneeDownSmall_Right,
		RestWarCry,
	};
}

} // namespace app.MotionGroupIDList
