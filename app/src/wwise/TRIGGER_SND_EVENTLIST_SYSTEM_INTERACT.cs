using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_INTERACT : TRIGGER_BASE
	{
        /// <summary>共鳴SE</summary>
        public const uint SND_DF_SYSTEM_ID_INTARACT = 410638618u;

        /// <summary>
        /// Marked for removal. The same name and number, 2701046043, also appear in the WP0040 and
        /// WP0080 lists, so removing it here leaves those copies in place.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }

}
