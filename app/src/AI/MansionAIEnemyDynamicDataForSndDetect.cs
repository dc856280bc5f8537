/*
 * UserData holding an interval and, for each sound detection level, a rate that its description
 * says is taken as a share of the spawn interval.
 */
using System.Collections.Generic;

using via;
using via.attribute;

namespace app.AI
{
    /**
    @brief 出現間隔への減算値（音検知）
    脅威情報と脅威情報内に設定されている音検知パラメータから
    出現間隔への減算値を割り出すのに使用
    */
    public class MansionAIEnemyDynamicDataForSndDetect : UserData
    {
        /**
        @brief 減算インターバル時間
        */
        [DescriptionAttribute("減算インターバル時間")]
        public float IntervalSec = 5f;
        /**
        @brief 出現間隔への減算値割合（音検知レベルごとに変更する）
        */
        [DynamicDisplayNameAttribute("Level")]
        public class Param
        {
            [DescriptionAttribute("音検知レベル")]
            public DetectionParam.Level Level;
            [DescriptionAttribute("出現間隔への減算値 ※割合指定(セットされている値の割合で減算)")]
            [SliderAttribute(0, 1)]
            public float SpawnSecSubRate = 0f;
        }
        /// <summary>
        /// Nothing in this class prevents two entries for the same level.
        /// </summary>
        public List<Param> Params = new List<Param>();
    }
}
