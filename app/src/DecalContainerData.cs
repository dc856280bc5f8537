/*
 * Holds a user-data list of decal entries, each pairing an output ID with a prefab and an editor
 * memo.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    public class DecalContainerData : UserData
    {
        /// <summary>
        /// 各タイプデータ
        /// </summary>
        public List<DecalData> DataList = new List<DecalData>();

        /// <summary>
        /// The name shown for an entry comes from dispName, which is built from Comment and
        /// UniqueId, so Comment "Blood" with ID 3 shows as "Blood (ID:3)"; dispName itself is left
        /// out of stored data.
        /// </summary>
        [DynamicDisplayName(nameof(dispName))]
        public class DecalData
        {
            /// <summary>
            /// 出力デカールのID (0はDefault)
            /// </summary>
            public uint UniqueId = 0;

            /// <summary>
            /// プレビューやリスト表示
            /// </summary>
            [IgnoreDataMember][Browsable(false)]
            public string dispName => $"{Comment} (ID:{UniqueId})";

            /// <summary>
            /// プレビューメモ
            /// </summary>
            public string Comment = "";

            /// <summary>
            /// プレハブ
            /// </summary>
            public Prefab Resource = new Prefab();
        }
    }
}
