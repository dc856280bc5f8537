using SystemEx;
using app;
using app.AI;
using app.AI.Wander;
using app.Character;
using app.Collision;
using app.Data;
using app.Net;
using app.Net.EventStruct;
using app.status;
using app.solid;
using app.navigation;
using app.SoundControl;
using app.AI.CommonGoal;
using app.AI.EnemyUtil;
using app.AI.CommonEvaluator;
using app.Collision.MeshCollider;
using vib;
using ItemID = app.Character.app.item.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 離れる
    /// </summary>
    public class Leave : Base
    {
        /// <summary>
        /// Only runs while the player is in the safe zone. Otherwise leaving is pointless and the
        /// goal is skipped.
        /// </summary>
        public override bool precondition()
        {
            if(!MyAction.IsPLSafeZone)
            {
                return false;
            }
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // The rest order is sent only if the object exposes IEm3000Order. Without it nothing
            // happens, and the goal still reports done.
            IEm3000Order origin = Util.getCharacterOrder<IEm3000Order>(this.gameObject);
            if (origin != null)
            {
                Em3000ThinkOrderSet orderSet = new Em3000ThinkOrderSet(ThinkOrder.Chapter3Battle1_Rest);
                origin.requestThinkOrder(orderSet);
            }
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
