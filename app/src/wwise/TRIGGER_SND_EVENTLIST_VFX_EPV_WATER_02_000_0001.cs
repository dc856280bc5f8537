using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_EPV_WATER_02_000_0001 : TRIGGER_BASE
	{
        /// <summary>水滴SE開始（S0110用）</summary>
        public const uint EFF_START_C77134C35D5A4139B25903E4FD538C63 = 3818341091u;

        /// <summary>
        /// Marked for removal. It is the only entry in this class besides the S0110 start ID, and
        /// it has no current replacement here.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        /// <summary>下の水たまりに当たるSE</summary>
        public const uint SND_EFX_S0110_WATET_DROP_A = 3355036106u;
    }

}
