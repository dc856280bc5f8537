/*
 * Abstract base for attention tuning values: level, distance range, limit angle, gaze time,
 * disable time after a look, and random time ranges. Each value lives in a serialized private
 * field and is reached through a lowercase property with a plain getter and setter, which is how
 * derived types such as the marker parameters copy them.
 */
using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// 注目パラメータ
    /// </summary>
    public abstract class AttentionParam
    {
        /// <summary>
        /// 注目度
        /// </summary>
        [DescriptionAttribute("注目度")]
        [DataMemberAttribute]
        private float Level =1;
        /// <summary>
        /// Default level is 1, and the setter stores any value without range checks.
        /// </summary>
        public float level
        {
            set { Level = value; }
            get { return Level; }
        }

        /// <summary>
        /// 注目最大距離
        /// </summary>
        [DescriptionAttribute("注目最大距離")]
        [DataMemberAttribute]
        private float DistanceMax = 5;
        /// <summary>
        /// The setters do not relate the two distances, so only the defaults of 0.5 and 5 guarantee
        /// min below max.
        /// </summary>
        public float distanceMax
        {
            set { DistanceMax = value; }
            get { return DistanceMax; }
        }

        /// <summary>
        /// 注目最少距離
        /// </summary>
        [DescriptionAttribute("注目最少距離")]
        [DataMemberAttribute]
        private float DistanceMin = 0.5f;
        public float distanceMin
        {
            set { DistanceMin = value; }
            get { return DistanceMin; }
        }

        /// <summary>
        /// 注目限界角度
        /// </summary>
        [DescriptionAttribute("注目限界角度")]
        [DataMemberAttribute]
        private float LimitAngle = 240;
        public float limitAngle
        {
            set { LimitAngle = value; }
            get { return LimitAngle; }
        }

        /// <summary>
        /// 注目時間
        /// </summary>
        [DescriptionAttribute("注目時間")]
        [DataMemberAttribute]
        private float Time = 3;
        public float time
        {
            set { Time = value; }
            get { return Time; }
        }

        /// <summary>
        /// 注目無効時間
        /// </summary>
        [DescriptionAttribute("一度見たあと無効にする時間")]
        [DataMemberAttribute]
        private float DisableTime = 10;
        public float disableTime
        {
            set { DisableTime = value; }
            get { return DisableTime; }
        }

        /// <summary>
        /// ランダムパラメータ
        /// </summary>
        [System.Serializable]
        public class RandomParam
        {
            /// <summary>
            /// All four random bounds default to 0, so the range stays zero unless data sets it.
            /// </summary>
            public float minTime = 0;
            public float maxTime = 0;
            public float minDisableTime = 0;
            public float maxDisableTime = 0;
        }

        [DataMemberAttribute]
        [DisplayNameAttribute("RandomParam")]
        [DescriptionAttribute("ランダム設定用パラメータ")]
        private RandomParam MyRandomParam = new RandomParam();
        /// <summary>
        /// RandomParam is a class, so copying it through this property shares one instance between
        /// both parameter objects.
        /// </summary>
        public RandomParam randomParam
        {
            set { MyRandomParam = value; }
            get { return MyRandomParam; }
        }
    }
}
