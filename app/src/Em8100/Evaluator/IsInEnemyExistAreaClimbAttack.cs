/*
 * Tests whether this enemy and the player share one enemy exist zone group. It needs a zone, an
 * ObjectManager instance and a player, and returns false if any is missing. The group holding this
 * object must then be non-null and the same reference as the group the zone finds nearest the
 * player.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // プレイヤーと同じエネミー存在エリア内か評価処理
    public class IsInEnemyExistAreaClimbAttack : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.EnemyExistZone == null)
                return false;

            if (SingletonBehavior<ObjectManager>.Instance == null)
                return false;

            var plGameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (plGameObject == null)
                return false;

            EnemyExistZoneGroup enemyExistZoneGroup = MyAction.EnemyExistZone.findEnemyExist(Context.GameObject);
            if (enemyExistZoneGroup != null)
            {
                EnemyExistZoneGroup nearlyExistZoneGroup = MyAction.EnemyExistZone.findNearlyEnemyExist(plGameObject);
                if (nearlyExistZoneGroup != null && nearlyExistZoneGroup == enemyExistZoneGroup)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
