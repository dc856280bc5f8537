/*
 * Serializable user data describing tips and groups of tips. Each TipsData entry pairs a numeric
 * id with title and description message ids, an editor-only name, and an optional global flag id
 * with a switch that enables it. Each group holds a chapter, a progress number, a name, a comment
 * and a list of numeric tip ids.
 */
using app;
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    [System.Serializable/*追加*/]
    public class TipsDataHolder : via.UserData
    {
        [DataMember]
        public List<TipsData> TipsDataList = new List<TipsData>();
    }

    [System.Serializable/*追加*/]
    [via.attribute.DynamicDisplayName("TipsDescription")]
    public class TipsData
    {
        /// <summary>
        /// Editor display label built from the id and name, e.g. id 12 with name "Door" gives "12
        /// Door"; hidden from the inspector and excluded from serialization.
        /// </summary>
        [BrowsableAttribute(false)]
        [via.attribute.IgnoreDataMember]
        public string TipsDescription
        {
            get
            {
                return TipsID.ToString() + " " + TipsName;
            }
        }

        [DescriptionAttribute("Tips参照用のID")]
        public uint TipsID = 0;

        [DescriptionAttribute("Tips名（表示用のみ）")]
        public string TipsName = "";

        [DescriptionAttribute("TipsのタイトルのメッセージId")]
        [via.attribute.MessageIdAttribute]
        public Guid TitleMessageId = Guid.Empty;

        [DescriptionAttribute("Tipsの内容のメッセージId")]
        [via.attribute.MessageIdAttribute]
        public Guid DescriptionMessageId = Guid.Empty;

        [DescriptionAttribute("設定フラグがtrueになっている時のみTipsを表示する")]
        public bool IsCheckFlag = false;
        [via.attribute.GlobalUserDataId]
        public Guid CheckFlag = System.Guid.Empty;

        public TipsData()
        {
        }
        /// <summary>
        /// Sets only the id and the two message ids; every other field keeps its initializer value.
        /// </summary>
        public TipsData(uint tipsId, Guid titleId, Guid descId)
        {
            TipsID = tipsId;
            TitleMessageId = titleId;
            DescriptionMessageId = descId;
        }

        /// <summary>
        /// The copy carries the id and both message ids only, so TipsName, IsCheckFlag and
        /// CheckFlag come back at their defaults rather than matching this entry.
        /// </summary>
        public TipsData duplicate()
        {
            return new TipsData(TipsID, TitleMessageId, DescriptionMessageId);
        }

    }

    [System.Serializable/*追加*/]
    public class TipsDataGroupHolder : via.UserData
    {
        [DataMember]
        public List<TipsDataGroup> TipsDataGroupList = new List<TipsDataGroup>();
    }

    [System.Serializable/*追加*/]
    [via.attribute.DynamicDisplayName("GroupName")]
    public class TipsDataGroup
    {
        [DescriptionAttribute("チャプタ")]
        public GameFlowFsmManager.GameFlowKindEnum Chapter;
        [DescriptionAttribute("進行度")]
        public int FlowNo;
        [DescriptionAttribute("グループ名")]
        [DataMember]
        public string GroupName = "";
        [DescriptionAttribute("グループ説明")]
        [MultilineTextBoxAttribute]
        public string Comment = "グループ説明";

        [DataMember]
        public List<uint> TipsId = new List<uint>();

    }
}
