/*
 * Tells the player's IPlayerOrder to light a candle. If the ObjectManager singleton, the player or
 * its IPlayerOrder is missing, it returns without doing anything.
 */
using via;
using via.fsm;
using app;

namespace app
{
    public class SwitchCandleSate : Action
    {
        public override void start(ActionArg arg)
        {
            if (SingletonBehavior<ObjectManager>.Instance == null)
            {
                return;
            }

            var objMng = SingletonBehavior<ObjectManager>.Instance;
            var pl = objMng.getPlayer();
            if (pl != null)
            {
                var plOrder = Util.getCharacterOrder<IPlayerOrder>(pl);
                if (plOrder != null)
                {
                    plOrder.notifyLightCandle();
                }
            }
        }
    }
}
