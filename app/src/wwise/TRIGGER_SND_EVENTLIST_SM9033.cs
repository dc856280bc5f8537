/*
 * Lists sixteen physics sound trigger IDs for SM9033 as uint constants, grouped by contact kind
 * (collide, roll, slide, break) with size suffixes, then the collide, roll and slide kinds again
 * under a PARTS prefix.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9033 : TRIGGER_BASE
		{
			/// <summary>
			/// COLLIDE is the only group with an M size; ROLL, SLIDE and the PARTS groups have only
			/// L and S, and BREAK has no size suffix at all.
			/// </summary>
			public const System.UInt32 SND_PHY_SM_COLLIDE_L = 4040652924U;
			public const System.UInt32 SND_PHY_SM_COLLIDE_M = 1249536079U;
			public const System.UInt32 SND_PHY_SM_COLLIDE_S = 1145421990U;
			public const System.UInt32 SND_PHY_SM_ROLL_HORIZONTAL_L = 3241575592U;
			public const System.UInt32 SND_PHY_SM_ROLL_HORIZONTAL_S = 2411832174U;
			public const System.UInt32 SND_PHY_SM_ROLL_VERTICAL_L = 1359935561U;
			public const System.UInt32 SND_PHY_SM_ROLL_VERTICAL_S = 3589918959U;
			public const System.UInt32 SND_PHY_SM_SLIDE_L = 2440130466U;
			public const System.UInt32 SND_PHY_SM_SLIDE_S = 1055225001U;
			public const System.UInt32 SND_PHY_SM_BREAK = 2012176857U;
			public const System.UInt32 SND_PHY_SM_PARTS_COLLIDE_L = 871324616U;
			public const System.UInt32 SND_PHY_SM_PARTS_COLLIDE_S = 446121677U;
			public const System.UInt32 SND_PHY_SM_PARTS_ROLL_L = 504835996U;
			public const System.UInt32 SND_PHY_SM_PARTS_ROLL_S = 1568610804U;
			public const System.UInt32 SND_PHY_SM_PARTS_SLIDE_L = 597260593U;
			public const System.UInt32 SND_PHY_SM_PARTS_SLIDE_S = 35185006U;
		}
}
