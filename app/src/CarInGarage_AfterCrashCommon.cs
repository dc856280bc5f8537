/*
 * Sets up the after-crash phase: onStart caches components from the car, the enemy and the player
 * into fields, starts the car's oil leak and hooks the enemy's event-motion notification. The rest
 * of this partial class shares these fields, so onStart must run before they are read.
 */
namespace app
{
    public partial class CarInGarage
    {
        private partial class AfterCrashCommon : Action
        {
            ObjectEffectManager ObjEffMgr;
            ObjectEffectManager EnemyObjEffMgr;

            CreatedEffectContainer FireEffect;
            CreatedEffectContainer EnemyFireEffect;
            CreatedEffectContainer FireAfterExplosionEffect;

            via.motion.Motion EnemyMotion;
            GameEventActionController EnemyEventActionController;
            IPlayerStatus PlayerStatus;

            StampController StampCtrl;
            StampTimelineController[] StampTimelines;

            /// <summary>
            /// Wait is the starting routine.
            /// </summary>
            Routine CurrentRoutine = Routine.Wait;
            bool IsGetOutEvent = false;

            protected override void onStart()
            {
                base.onStart();

                ObjEffMgr = CarObj.getComponent<ObjectEffectManager>();
                // The oil leak is requested only when the car has an ObjectEffectManager;
                // otherwise Car.LeakOilEffect keeps its earlier value.
                if (ObjEffMgr != null)
                {
                    Car.LeakOilEffect = ObjEffMgr.requestEffect(CarEffect.LeakOil);
                }
                // If the car has hit the player, the player is released before the after-crash
                // effects continue.
                if (Car.IsHitPlayer)
                {
                    Car.notifyReleasePlayer();
                }

                Car.setSmoke(false);

                EnemyMotion = Car.Enemy.getComponent<via.motion.Motion>();
                EnemyObjEffMgr = Car.Enemy.getComponent<ObjectEffectManager>();

                {
                    StampCtrl = Car.Enemy.getComponent<StampController>();
                    // The timelines are collected from the enemy and all its children, while
                    // StampCtrl comes from the enemy object alone.
                    StampTimelines = Util.getComponentsInGameObjectOrChildren<StampTimelineController>(Car.Enemy);
                }

                // The as cast leaves PlayerStatus null when the component found is not an
                // IPlayerStatus.
                PlayerStatus = Car.Player.getComponent(typeof(IPlayerStatus)) as IPlayerStatus;

                // There is no null check, so the enemy needs this controller before the
                // subscription below.
                EnemyEventActionController = Car.Enemy.getSameComponent<GameEventActionController>();
                // Subscribed here with no matching unsubscribe in onStart, so starting this action
                // again adds the handler again.
                EnemyEventActionController.StartEventMotionHandler += EnemyEventActionController_StartEventMotionHandler;

                // The flag is reset on every start, so a value from an earlier run does not carry
                // over.
                IsGetOutEvent = false;
            }
        }
    }
}
