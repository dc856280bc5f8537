using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_EPV_WATER_02_000_0000 : TRIGGER_BASE
	{
        /// <summary>水滴SE開始（通常）</summary>
        public const uint EFF_START_43A97C6C9EDE45769030E65707913675 = 3216065877u;

        /// <summary>
        /// The stop ID is marked for removal while its start ID above stays current. Callers that
        /// start the drip sound should not rely on this entry to stop it long term.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        /// <summary>水滴SE停止（通常）</summary>
        public const uint EFF_STOP_43A97C6C9EDE45769030E65707913675 = 1481459047u;
    }

}
