/*
 * Data-set wind settings made of a wind group id, a wind id, a duration and a priority, all
 * read-only outside the class. The field initializers set WindID to -1, Time to -1 and the
 * priority to Normal. The only constructor takes the group, the wind id and the time explicitly,
 * and takes the priority optionally with Normal as its default.
 */
using via;
using via.attribute;

namespace app.Chain
{
    /// <summary>
    /// 風のパラメータクラス
    /// </summary>
    public class WindParameter
    {
        /// <summary>
        /// 風の優先レベル.
        /// </summary>
        public enum Priority
        {
            /// <summary>
            /// 低レベル.
            /// Medium.風も起こらず、Chainも動かない.
            /// </summary>
            Low,

            /// <summary>
            /// 通常レベル.
            /// Medium.呼んだ順番に優先され、動き始めていたらそのまま動き続ける、などの挙動をする.
            /// </summary>
            Normal,

            /// <summary>
            /// 高レベル.
            /// 優先して動く.
            /// </summary>
            High,
        }

        /// <summary>
        /// 風群ID(WindGroupCategoryのID)
        /// </summary>
        [DisplayName("GroupID")]
        [DataMember]
        private uint MyGroupID;

        internal uint GroupID
        {
            get { return MyGroupID; }
            private set { MyGroupID = value; }
        }

        /// <summary>
        /// 風ID
        /// </summary>
        [DisplayName("WindID")]
        [DataMember]
        private int MyWindID = -1;

        internal int WindID
        {
            get { return MyWindID; }
            private set { MyWindID = value; }
        }

        /// <summary>
        /// 時間
        /// マイナス値の場合は一定時間で無効にしない　という意味が後々出てくるかもしれないので.
        /// 　(そのままだとピッタリ終わらなくて、ミリ秒単位で数値がでるから作業が面倒なので)
        /// </summary>
        [DataMember]
        [DisplayName("Time")]
        private float MyTime = -1.0f;

        /// <summary>
        /// The class only stores Time; per the note above, a negative value such as the default -1
        /// is kept open to mean no timed end.
        /// </summary>
        internal float Time
        {
            get { return MyTime; }
            private set { MyTime = value; }
        }

        /// <summary>
        /// 優先レベル.
        /// </summary>
        [DisplayName("PriorityLevel")]
        [DataMember]
        private Priority MyPriorityLevel = Priority.Normal;

        internal Priority PriorityLevel
        {
            get { return MyPriorityLevel; }
            private set { MyPriorityLevel = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public WindParameter(uint groupID, int windID, float time,
            Priority priority = Priority.Normal)
        {
            // The optional priority defaults to Normal, matching the field initializer.
            GroupID = groupID;
            WindID = windID;
            Time = time;
            PriorityLevel = priority;
        }
    }
}
