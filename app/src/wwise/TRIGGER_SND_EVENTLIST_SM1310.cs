/*
 * Holds collide and slide IDs shared by value with other event lists, a chair-revolving ID
 * specific to this class, and the Obsolete TEST_TRIG.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1310 : TRIGGER_BASE
	{
		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;

		public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;

		public const uint SND_MOT_SM1310_SE_CHAIR_REVOLVING = 1618438182u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
