/*
 * Only the pendulum swing ID is active here, with the same value as in SM1162; the other ten
 * fields are Obsolete. These cover a hanging light creak and its loop, CORPESBAG rustle variants A
 * to D, a CORPESBAG tear-off, and chain swing, bumped and touched IDs.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1465 : TRIGGER_BASE
	{
		public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING = 2156741340u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_GN_SM1465_SE_HANGING_LIGHT_CREAK_LP = 1931612788u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_GN_SM1465_SE_HANGING_LIGHT_CREAK = 2572423241u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_CORPESBAG_RUSTLE_A = 2817747641u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_CORPESBAG_RUSTLE_B = 3678041548u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_CORPESBAG_RUSTLE_C = 2792546396u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_CORPESBAG_RUSTLE_D = 3511788077u;

		/// <summary>
		/// SND_AUTO_SM_SE_CHAIN_SWING_S holds the value that is active in SM1352.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_CHAIN_SWING_S = 3798119176u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_CORPESBAG_TEAROFF = 4127735147u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_SE_CHAIN_BUMPED = 3886719419u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_SE_CHAIN_TOUCHED = 927693013u;
	}
}
