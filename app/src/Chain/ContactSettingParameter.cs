using System;
using via;
using via.attribute;

namespace app.Chain
{
    /// <summary>
    /// 衝突状態のパラメータクラス
    /// </summary>
    public class ContactSettingParameter
    {
        /// <summary>
        /// 衝突レベル
        /// </summary>
        public enum ContactLevel
        {
            /// <summary>
            /// 小さい衝突
            /// </summary>
            Small = 0,

            /// <summary>
            /// 中位な衝突
            /// </summary>
            Middle,

            /// <summary>
            /// 大きい衝突
            /// </summary>
            Large,

            /// <summary>
            /// 設定してはいけない数値.
            /// </summary>
            MAX,
        }

        /// <summary>
        /// 衝突レベル(DLDS)
        /// </summary>
        [DataMember]
        [DisplayName("ContactLevel:衝突レベル")]
        private ContactLevel MyContactLevel = 0;

        /// <summary>
        /// 衝突レベル
        /// </summary>
        public ContactLevel Level
        {
            get { return MyContactLevel; }
        }

        /// <summary>
        /// めり込み閾値(DLDS)
        /// </summary>
        [DataMember]
        [DisplayName("【削除予定】CaveThreashould:めり込み閾値")]
        private float MyCaveThreashould = 0.0f;

        /// <summary>
        /// めり込み閾値
        /// </summary>
        [Obsolete]
        public float CaveThreashould
        {
            get { return MyCaveThreashould; }
        }

        /// <summary>
        /// 衝突速度閾値(DLDS)
        /// </summary>
        [DataMember]
        [DisplayName("ContactSpeedThreashould:衝突速度閾値")]
        private float MyContactSpeedThreashould = 0.0f;

        /// <summary>
        /// 衝突速度閾値
        /// </summary>
        public float ContactSpeedThreashould
        {
            get { return MyContactSpeedThreashould; }
        }

        /// <summary>
        /// 衝突間隔時間
        /// </summary>
        [DataMember]
        [DisplayName("IntervalTime")]
        private float MyIntervalTime;

        /// <summary>
        /// 衝突間隔時間
        /// </summary>
        public float IntervalTime
        {
            get { return MyIntervalTime; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ContactSettingParameter()
        {
            // NOP
        }
    }
}
