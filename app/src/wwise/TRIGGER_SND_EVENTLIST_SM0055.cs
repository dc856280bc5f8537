/*
 * Groups seven unsigned 32-bit trigger IDs as public constants in a class whose empty constructor
 * adds no state.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0055 : TRIGGER_BASE {
		public const UInt32 SND_PHY_SM_COLIDE_L = 1670859049;
		public const UInt32 SND_PHY_SM_COLIDE_M = 1332096434;
		public const UInt32 SND_PHY_SM_COLIDE_S = 654831204;
		public const UInt32 SND_PHY_SM_ROLL_VERTICAL_L = 1359935561;
		public const UInt32 SND_PHY_SM_ROLL_VERTICAL_S = 3589918959;
		/// <summary>
		/// This value equals the SND_PHY_SM_SLIDE_L entries marked obsolete in SM0071 and SM0073,
		/// so the number is still current here.
		/// </summary>
		public const UInt32 SND_PHY_SM_SLIDE_L = 2440130466;
		public const UInt32 SND_PHY_SM_SLIDE_S = 1055225001;
		public TRIGGER_SND_EVENTLIST_SM0055() {
		}
		
	}
}
