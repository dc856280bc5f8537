/*
 * The fluorescent lamp ID under the SND_CLIP_ prefix is active; the SND_AUTO_ one is Obsolete and
 * has another value.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1324 : TRIGGER_BASE
	{
		public const uint SND_CLIP_SM1324_SE_FLUORESCENT_LAMP = 4041561863u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM1324_SE_FLUORESCENT_LAMP = 2758498870u;
	}
}
