/*
 * Serves the current EnemyRankParameter from the serialized RankParameterHolder through a
 * singleton behavior at update order 120.
 */
using via;
using via.attribute;
using via.behavior;

namespace app
{
    [UpdateOrder(120)]
    [Description("BattleRankManager")]
    [MenuCategory("Behavior/System/")]
    public class BattleRankManager : SingletonBehavior<BattleRankManager>
    {
        [DataMember]
        [Description("ランク別のRankParameter")]
        private EnemyRankParameterHolder RankParameterHolder;
        public EnemyRankParameter rankParameter
        {
            get
            {
                return RankParameterHolder.currentRankParameter;
            }
        }
    }
}
