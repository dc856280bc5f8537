//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP324_PL0000_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds the CHP324 PL0000 SE trigger IDs, including a start constant and a matching STOP
	/// constant for each of the three WIND sounds.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP324_PL0000_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP324_PL0000_SE_UNDERWATER_FRONT = 4153073262;
		public const uint SND_MOT_EVENT_CHP324_PL0000_SE_UNDERWATER_REAR = 2328643346;
		public const uint SND_MOT_EVENT_CHP324_PL0000_SE_WIND_ADD = 72810248;
		public const uint SND_MOT_EVENT_CHP324_PL0000_SE_WIND_FRONT = 1488030211;
		public const uint SND_MOT_EVENT_CHP324_PL0000_SE_WIND_REAR = 3833028947;
		/// <summary>
		/// Each STOP constant has its own value and is not computed from its start counterpart. For
		/// example, WIND_ADD is 72810248 while its STOP is 1125097858.
		/// </summary>
		public const uint SND_MOT_STOP_EVENT_CHP324_PL0000_SE_WIND_ADD = 1125097858;
		public const uint SND_MOT_STOP_EVENT_CHP324_PL0000_SE_WIND_FRONT = 813139587;
		public const uint SND_MOT_STOP_EVENT_CHP324_PL0000_SE_WIND_REAR = 3017331642;
		/// <summary>
		/// This name uses C324 rather than CHP324, so it must be referenced by its exact spelling.
		/// </summary>
		public const uint SND_MOT_EVENT_C324_PL0000_SE_SHIP_APPEAR = 1027661597;
	}
}
