/*
 * Defines damage motion group identifiers as static fields, each built once from its own Guid with
 * 0, 0, and collects the ten current entries in AllIDs. Six more fields are marked Obsolete and
 * are left out of AllIDs, so code that walks the array never meets them, while direct references
 * to them still build.
 */
using System;
using Enum = System.Enum;

namespace app.MotionGroupIDList {
public class em3000Chapter3_2_Final_Damage {
	/// <summary>
	/// Body and head entries each come in four B, F, L and R variants, each on its own Guid rather
	/// than one Guid with an index.
	/// </summary>
	public static readonly MotionGroupID MBodyB    = new MotionGroupID( new Guid( "1615c7da-7890-41e2-9a71-81a68a46870a" ),  0, 0 );
	public static readonly MotionGroupID MBodyF    = new MotionGroupID( new Guid( "e55039f5-4ec7-4f46-b373-b35fc0aa262e" ),  0, 0 );
	public static readonly MotionGroupID MBodyL    = new MotionGroupID( new Guid( "bdb2775a-aa81-4aa4-80f1-aa84ddd1eb26" ),  0, 0 );
	public static readonly MotionGroupID MBodyR    = new MotionGroupID( new Guid( "e5a276ec-97ff-46cf-adab-dc74d1984d14" ),  0, 0 );
	public static readonly MotionGroupID MHeadB    = new MotionGroupID( new Guid( "0fdb443c-271f-434f-8a37-41663d6daf05" ),  0, 0 );
	public static readonly MotionGroupID MHeadF    = new MotionGroupID( new Guid( "1f66467a-3c6b-4c2f-a160-c21a3fe1acc5" ),  0, 0 );
	public static readonly MotionGroupID MHeadL    = new MotionGroupID( new Guid( "92b45d69-9edd-4aa2-b51c-6ebe3bda4a33" ),  0, 0 );
	public static readonly MotionGroupID MHeadR    = new MotionGroupID( new Guid( "165b9881-ae48-4e18-bed6-ac981645c6be" ),  0, 0 );
	/// <summary>
	/// MidLegLC32F and MidLegRC32F are the only leg entries still listed in AllIDs.
	/// </summary>
	public static readonly MotionGroupID MidLegLC32F = new MotionGroupID( new Guid( "7356d7df-b8dc-4510-903b-0e09874370ad" ),  0, 0 );
	public static readonly MotionGroupID MidLegRC32F = new MotionGroupID( new Guid( "0c5799cf-413e-4908-b44e-33aec9f0f307" ),  0, 0 );
	
	/// <summary>
	/// Obsolete without the error flag, so existing uses still build; like the other five Obsolete
	/// fields below, it is kept out of AllIDs.
	/// </summary>
	[Obsolete( "It will be removed on and after 2016/04/11" )]
	public static readonly MotionGroupID RMLegL     = new MotionGroupID( new Guid( "af69855d-d33c-48ae-8439-52a815153a30" ),  0, 0 );
	
	[Obsolete( "It will be removed on and after 2016/04/11" )]
	public static readonly MotionGroupID RMLegR     = new MotionGroupID( new Guid( "ba2b8759-5b4d-4031-b550-08a6b9685152" ),  0, 0 );
	
	/// <summary>
	/// DownB through DownR follow the same B, F, L, R pattern and get the same Obsolete treatment.
	/// </summary>
	[Obsolete( "It will be removed on and after 2016/04/11" )]
	public static readonly MotionGroupID DownB        = new MotionGroupID( new Guid( "e2d46646-3eb8-459b-b452-bb0c9a39a823" ),  0, 0 );
	
	[Obsolete( "It will be removed on and after 2016/04/11" )]
	public static readonly MotionGroupID DownF        = new MotionGroupID( new Guid( "ec3c809f-e217-4b1b-b09a-5c46748cd6b9" ),  0, 0 );
	
	[Obsolete( "It will be removed on and after 2016/04/11" )]
	public static readonly MotionGroupID DownL        = new MotionGroupID( new Guid( "ce686f44-e6ca-4a43-bb48-0159dcc337e2" ),  0, 0 );
	
	[Obsolete( "It will be removed on and after 2016/04/11" )]
	public static readonly MotionGroupID DownR        = new MotionGroupID( new Guid( "b743a239-b93d-4f54-a4f4-ec6523d6f16b" ),  0, 0 );
	
	/// <summary>
	/// Ten entries in declaration order, placed below the fields because static initializers run in
	/// textual order. Adding the Obsolete fields here would expose them to every caller that
	/// enumerates the list.
	/// </summary>
	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
		MBodyB,
		MBodyF,
		MBodyL,
		MBodyR,
		MHeadB,
		MHeadF,
		MHeadL,
		MHeadR,
		MidLegLC32F,
		MidLegRC32F,
	};
}

} // namespace app.MotionGroupIDList
