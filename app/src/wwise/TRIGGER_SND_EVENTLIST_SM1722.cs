/*
 * Lists ladder trigger IDs for this room: shared-name grab and foot IDs, plus three fall IDs
 * specific to SM1722.
 */
using System;
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７２２ 楽屋４
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1722.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1722 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM_SE_LADDER_GRAB = 3728601274;
		public const uint SND_MOT_SM_SE_LADDER_FOOT = 2312278851;
		public const uint SND_MOT_SM1722_SE_LADDER_FALL_A = 3059881649;
		public const uint SND_MOT_SM1722_SE_LADDER_FALL_B = 2945179202;
		public const uint SND_MOT_SM1722_SE_LADDER_FALL_END = 4132331311;
		/// <summary>
		/// The attribute has no error flag, so a reference to TEST_TRIG only warns at compile time;
		/// SM1731, SM1733 and SM1754 hold the same value under the same name.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
