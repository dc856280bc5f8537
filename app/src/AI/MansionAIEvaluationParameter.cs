/*
 * Editor-facing parameter sets for AI evaluation. They cover visibility, angle and distance
 * limits, zone checks for an enemy, and a destruction-check target. They hold data and defaults
 * only.
 */
using System.Collections.Generic;

using via;
using via.attribute;

namespace app.AI
{
    public class MansionAIEvaluationParameter
    {
        public enum VisibleType
        {
            None = 0,
            Visible = 1,
            Invisible = 2,
        }

        public float AngleY;
        public bool Enable = true;
        public VisibleType VisibleCondition = VisibleType.Visible;
        /// <summary>
        /// By default the distance window runs from 0.5 to 4, with RangeY at 120.
        /// </summary>
        public float DistanceMin = 0.5f;
        public float DistanceMax = 4f;
        public float RangeY = 120f;
        [DescriptionAttribute("条件成立していないときにスリープする距離")]
        public float DissatisfySleepDistance = 2f;
    }

    public class EnemyMansionAIEvaluationParameter
    {
        public bool Enable;
        [DescriptionAttribute("プレイヤーが敵と同じゾーンにいないか")]
        public bool CheckIsNotInSameZone;
        [DescriptionAttribute("ターゲットがこのゾーン以内にいるか（NoCheckの場合はチェックしない）")]
        [TextEnumSelectorAttribute("ZoneNames")]
        public string CheckInZone = string.Empty;
        /// <summary>
        /// This list is excluded from data-member serialization and hidden from browsing. It
        /// supplies the choices that the TextEnumSelector on CheckInZone shows.
        /// </summary>
        [IgnoreDataMemberAttribute]
        [BrowsableAttribute(false)]
        public List<string> ZoneNames = new List<string>();
    }

    public class CheckDestructMansionAIEvaluationParameter
    {
        public bool Enable;
        [DescriptionAttribute("対象オブジェクト")]
        public ObjectID TargetID = new ObjectID();
    }
}
