/*
 * Base for enemy conditions. setup runs the base setup, exposes Context as EnemyThinkBase (null
 * for another type), and caches EnemyStatus from Context's game object.
 */
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
    public class EnemyConditionBase : ConditionBase
    {
        public EnemyThinkBase enemyThink
        {
            get;
            private set;
        }
        public EnemyStatus enemyStatus
        {
            get;
            private set;
        }
        public override void setup()
        {
            base.setup();
            enemyThink = Context as EnemyThinkBase;
            enemyStatus = this.Context.GameObject.getComponent<EnemyStatus>();
        }
    }
}
