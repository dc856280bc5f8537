/*
 * Stim item: always usable, and on use it raises the player's stimulant level and then applies
 * health damage; it fails when the user has no player order.
 */
using via;

namespace app
{
    /// <summary>
    /// スティムアンプル
    /// </summary>
    public class WeaponStimulantAppend : DoomsBehavior, IWeaponItemUsable
    {
        /// <summary>
        /// 使用可能か
        /// </summary>
        public bool isUsable(GameObject user)
        {
            return true;
        }

        /// <summary>
        /// 使用
        /// </summary>
        public bool use(GameObject user)
        {
            IPlayerOrder playerOrder = Util.getCharacterOrder<IPlayerOrder>(user);
            if (playerOrder != null)
            {
                //Stimulantレベルを上げる
                playerOrder.increaseStimulantLevel();

                //ダメージを受ける
                playerOrder.recoveryHealthAll(-1);

                return true;
            }
            return false;
        }
    }
}
