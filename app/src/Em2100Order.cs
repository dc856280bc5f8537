/*
 * On activation, clears pending event actions when update is being switched on for an object whose
 * Update flag is still false.
 */
using via;

namespace app
{
    public class Em2100Order : EnemyOrder, IEnemyOrder, ICharacterOrder
    {
        // ゲーム中に再始動する場合に呼ぶ
        public void restart()
        {
        }
        public override void onActivate(bool isUpdate, bool isDraw)
        {
            base.onActivate(isUpdate, isDraw);
            if (!GameObject.Update)
            {
                if (isUpdate)
                {
                    clearEventAction();
                }
            }
        }
    }
}
