/*
 * Defines general damage motion group identifiers as static fields and collects all twenty-six in
 * AllIDs. Each entry is built from its own Guid with 0, 0, and no two entries share a Guid, so no
 * entry here is distinguished from another by the integers. The fields fall into knee-down entries
 * by direction and Mid entries for body, head and leg, most of which pair a plain entry with a Run
 * partner.
 */
using System;
using Enum = System.Enum;

namespace app.MotionGroupIDList {
public class em3000Damage {
	/// <summary>
	/// Knee-down entries for the four directions B, F, L and R, each on its own Guid.
	/// </summary>
	public static readonly MotionGroupID CommonKneeDownFromB  = new MotionGroupID( new Guid( "8f3da9fc-b04c-4ae2-94f7-dad8c05bc19a" ),  0, 0 );
	public static readonly MotionGroupID CommonKneeDownFromF  = new MotionGroupID( new Guid( "3f265392-5904-4659-b051-ba316a10445e" ),  0, 0 );
	public static readonly MotionGroupID CommonKneeDownFromL  = new MotionGroupID( new Guid( "c0f35b08-99d0-48cd-9b5f-9caddb6f1013" ),  0, 0 );
	public static readonly MotionGroupID CommonKneeDownFromR  = new MotionGroupID( new Guid( "299c74f6-89ab-44ac-b863-6a9181beba9c" ),  0, 0 );
	public static readonly MotionGroupID MidBodyB          = new MotionGroupID( new Guid( "7c1fcfd1-79d9-4080-a555-278272d18538" ),  0, 0 );
	/// <summary>
	/// Each Run entry has a Guid distinct from its plain counterpart, so the pair is linked only by
	/// name, not by a shared Guid with a different integer.
	/// </summary>
	public static readonly MotionGroupID MidBodyBRun       = new MotionGroupID( new Guid( "b2bd2328-9961-41f8-a947-9cebe617e9bc" ),  0, 0 );
	public static readonly MotionGroupID MidBodyF          = new MotionGroupID( new Guid( "51b38349-d77a-477e-bdbd-fb44bc6976e6" ),  0, 0 );
	public static readonly MotionGroupID MidBodyFRun       = new MotionGroupID( new Guid( "94d7476c-d168-4b66-8ae7-bb16e8646374" ),  0, 0 );
	public static readonly MotionGroupID MidBodyL          = new MotionGroupID( new Guid( "44615327-8f1c-45ce-85a7-1c604a095a15" ),  0, 0 );
	public static readonly MotionGroupID MidBodyLRun       = new MotionGroupID( new Guid( "f61291c8-d5bd-4ca6-9d18-f2d5538114f5" ),  0, 0 );
	public static readonly MotionGroupID MidBodyR          = new MotionGroupID( new Guid( "b3e35fa1-eb40-4391-81d6-6f27ebf50a1b" ),  0, 0 );
	public static readonly MotionGroupID MidBodyRRun       = new MotionGroupID( new Guid( "4ec399e7-d385-439c-8424-9b78f6bc229d" ),  0, 0 );
	public static readonly MotionGroupID MidHeadB          = new MotionGroupID( new Guid( "4c55a336-6cea-4b0b-877f-1cf4cbadc14c" ),  0, 0 );
	public static readonly MotionGroupID MidHeadBRun       = new MotionGroupID( new Guid( "e4c22cfb-c17f-4e16-a9d2-dbf3fff991d8" ),  0, 0 );
	public static readonly MotionGroupID MidHeadF          = new MotionGroupID( new Guid( "685de60f-442a-4c0a-b51d-9eae4c2962c9" ),  0, 0 );
	/// <summary>
	/// MidHeadFL and MidHeadFR are the only two-letter direction entries, they exist only for the
	/// head, and they have no Run partner.
	/// </summary>
	public static readonly MotionGroupID MidHeadFL         = new MotionGroupID( new Guid( "fc785095-fe67-47ec-bb37-96d0e53e8b30" ),  0, 0 );
	public static readonly MotionGroupID MidHeadFR         = new MotionGroupID( new Guid( "c4445baf-174f-471c-80fc-4a314dda09c2" ),  0, 0 );
	public static readonly MotionGroupID MidHeadFRun       = new MotionGroupID( new Guid( "0ba35cf8-4908-4901-80bc-0b1e99f74619" ),  0, 0 );
	public static readonly MotionGroupID MidHeadL          = new MotionGroupID( new Guid( "32911bac-ac2e-4297-8c98-f14bcf00dd08" ),  0, 0 );
	public static readonly MotionGroupID MidHeadLRun       = new MotionGroupID( new Guid( "dcc8b781-885a-41e0-98b3-499d53d251f7" ),  0, 0 );
	public static readonly MotionGroupID MidHeadR          = new MotionGroupID( new Guid( "ff78c064-c811-4c89-bc01-3ba4aa067213" ),  0, 0 );
	public static readonly MotionGroupID MidHeadRRun       = new MotionGroupID( new Guid( "e6dfbce8-6f66-4753-a704-2021cfc1c49b" ),  0, 0 );
	/// <summary>
	/// Leg entries come only in L and R, with no B or F variants.
	/// </summary>
	public static readonly MotionGroupID MidLegL           = new MotionGroupID( new Guid( "9bcd35ee-a8a3-4a46-a311-47abf81a4657" ),  0, 0 );
	public static readonly MotionGroupID MidLegLRun        = new MotionGroupID( new Guid( "e63cddd3-1a91-4269-a869-ab1178b324ff" ),  0, 0 );
	public static readonly MotionGroupID MidLegR           = new MotionGroupID( new Guid( "189aaa60-c524-48ef-aa8e-6786afd6bff1" ),  0, 0 );
	public static readonly MotionGroupID MidLegRRun        = new MotionGroupID( new Guid( "83c1bbd2-7b48-4c78-bc31-49dbfd72dd00" ),  0, 0 );

	/// <summary>
	/// All 26 fields in declaration order. The array stays after the fields because static
	/// initializers run top to bottom, and a new field must be added here by hand to appear when
	/// the list is walked.
	/// </summary>
	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
		CommonKneeDownFromB,
		CommonKneeDownFromF,
		CommonKneeDownFromL,
		CommonKneeDownFromR,
		MidBodyB,
		MidBodyBRun,
		MidBodyF,
		MidBodyFRun,
		MidBodyL,
		MidBodyLRun,
		MidBodyR,
		MidBodyRRun,
		MidHeadB,
		MidHeadBRun,
		MidHeadF,
		MidHeadFL,
		MidHeadFR,
		MidHeadFRun,
		MidHeadL,
		MidHeadLRun,
		MidHeadR,
		MidHeadRRun,
		MidLegL,
		MidLegLRun,
		MidLegR,
		MidLegRRun,
	};
}

} // namespace app.MotionGroupIDList
