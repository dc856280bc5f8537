/*
 * Mold-drop sound trigger IDs as uint constants. The System import serves the Obsolete attribute.
 * Three fields share one summary but hold distinct numbers, so choose by name, not by description.
 */
using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_MOLD_DROP : TRIGGER_BASE
	{
        /// <summary>カビを落とす（T5100系の上の胞子壊れる）</summary>
        public const uint SND_EFX_VFX_MOLD_DROP_NORMAL = 185087733u;

        /// <summary>カビを落とす系SE（下の水たまり版）</summary>
        public const uint SND_EFX_VFX_MOLD_DROP_WATER = 4266082800u;

        /// <summary>カビを落とす（T5100系の上の胞子壊れる）</summary>
        public const uint SND_EFX_VFX_MOLD_DROP_NORMAL_DELAY = 1249505623u;

        /// <summary>
        /// Deprecated. 849166457 matches no active field here.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        /// <summary>カビを落とす（T5100系の上の胞子壊れる）</summary>
        public const uint SND_EFX_VFX_MOLD_DROP_NORMAL_POS = 849166457u;
    }

}
