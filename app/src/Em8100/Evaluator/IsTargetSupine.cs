/*
 * True when a player exists, its character status resolves as IPlayerStatus and that status
 * reports supine. A missing player or status gives false.
 */
using app.AI;
using via;

namespace app.Em8100.Evaluator
{
    // ターゲットが仰向けであるか評価処理
    public class IsTargetSupine : ConditionBase
    {
        protected override bool condition()
        {
            var plGameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (plGameObject != null)
            {
                var plStatus = Util.getCharacterStatus<IPlayerStatus>(plGameObject);
                if (plStatus != null && plStatus.isSupine)
                    return true;
            }

            return false;
        }
    }
}
