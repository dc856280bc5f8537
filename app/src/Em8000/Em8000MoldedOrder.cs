/*
 * Sends warp orders to a Molded enemy found through the corpsebag manager and tracks the warp
 * destination picked by the action-point manager. doStart resolves both managers by name,
 * requestWarp builds an Em4000 warp order with two callbacks, and those callbacks share
 * MyWarpPoint to re-pick the target and report it as selected once the warp finishes.
 */
using app.Em3000;
using app.Em4000;
using System;
using via;

namespace app.Em8000
{
    public class Em8000MoldedOrder : DoomsBehavior
    {
        /// <summary>
        /// Both managers are looked up once in doStart; requestWarp and getAliveMoldedNum use them
        /// without null checks, so they need doStart to have found both objects.
        /// </summary>
        private Em8000CorpsebagManager MyCorpsebagManager = null;
        private Em8000ActionPointManager MyActionPointManager = null;
        /// <summary>
        /// Last chosen warp destination, written by requestWarp and the decide callback and read by
        /// the completion callback.
        /// </summary>
        private GameObject MyWarpPoint = null;
        
        protected override void doStart()
        {
            base.doStart();

            var corpsebagManagerObj = SingletonBehavior<ObjectManager>.Instance != null ? SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000CorpsebagManager")) : null;
            if(corpsebagManagerObj != null)
            {
                MyCorpsebagManager = corpsebagManagerObj.getComponent<Em8000CorpsebagManager>();
            }
            
            var actionPointManagerObj = SingletonBehavior<ObjectManager>.Instance != null ? SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000ActionPointManager")) : null;
            if(actionPointManagerObj != null)
            {
                MyActionPointManager = actionPointManagerObj.getComponent<Em8000ActionPointManager>();
            }
            
            if(MyCorpsebagManager == null || MyActionPointManager == null)
            {
                via.debug.errorLine($"[{this.ToString()}]Object Not Found !!");
                return;
            }
        }

        //Moldedにワープ指示を出す
        public bool requestWarp()
        {
            // With no alive spawn the method returns false and sends no order.
            var spawnInfo = MyCorpsebagManager.getAliveSpawnInfo(true);
            if(spawnInfo == null)
            {
                return false;
            }

            var warpPoint = MyActionPointManager.getEm4000WarpPoint();
            if(warpPoint == null)
            {
                return false;
            }
            MyWarpPoint = warpPoint.GameObject;

            // The order carries the initial destination, and the decide handler may replace it
            // before the warp runs.
            var order = new Em4000Order.OrderWork()
            {
                Type = Em4000Order.OrderWork.EnType.Warp,
                warpToPoint = MyWarpPoint,
                CompletedWarpHandler = handler_CompletedWarpHandler,
                DecideWarpPointHandler = handler_DecideWarpPointHandler,
            };

            spawnInfo.requestOrder(order);

            return true;
        }

        public uint getAliveMoldedNum()
        {
            return MyCorpsebagManager.getAliveSpawnInfoNum();
        }

        private void handler_CompletedWarpHandler(GameObject obj)
        {
            if (MyWarpPoint == null)
            {
                return;
            }

            // The destination is the one last stored, so a target re-picked by the decide handler
            // is the one reported as selected.
            var warpPoint = MyWarpPoint.getComponent<Em8000ActionPoint>();
            MyActionPointManager.callSelected(warpPoint);
        }

        private GameObject handler_DecideWarpPointHandler(GameObject obj)
        {
            // If no warp point is available now, the previous destination is kept and returned.
            var warpPoint = MyActionPointManager.getEm4000WarpPoint();
            MyWarpPoint = warpPoint != null ? warpPoint.GameObject : MyWarpPoint;
            return MyWarpPoint;
        }
    }
}
