/*
 * Ball bounce, roll, bounce-sequence and collide IDs are active. The Obsolete ROLL_LONG ID and the
 * SM1436-specific bounce ID have values of their own, and TEST_TRIG is the shared test ID.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1436 : TRIGGER_BASE
	{
		public const uint SND_PHY_SM_SE_BALL_BOUNCE = 559186583u;

		public const uint SND_PHY_SM_SE_BALL_ROLL = 2529596237u;

		public const uint SND_PHY_SM_SE_BALL_BOUNCE_SEQUENCE = 3815789538u;

		public const uint SND_PHY_SM_SE_BALL_COLLIDE_S = 740032354u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_BALL_ROLL_LONG = 4173979107u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM1436_SE_BALL_BOUNCE = 2370717202u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
