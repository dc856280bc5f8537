/*
 * True when an enemy exist zone is assigned and it finds a zone group holding this game object. A
 * missing zone or no match gives false.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // エネミー存在エリア内か評価処理
    public class IsInEnemyExistArea : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.EnemyExistZone == null)
                return false;

            if (MyAction.EnemyExistZone.findEnemyExist(Context.GameObject) != null)
                return true;

            return false;
        }
    }
}
