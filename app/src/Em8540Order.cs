/*
 * Em8540 order component: it caches the action controller on awake and forwards an appear type to
 * it when the enemy appears. Its Appear.Type enum is also the type argument of
 * Em8540ThinkAppearSet.
 */
using System;
using via;
using via.attribute;
using app;
using app.AI;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8540/")]
    public class Em8540Order : EnemyOrder, IEm8540Order
    {
        private Em8540ActionController MyAction;

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em8540ActionController>();
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
            // The incoming appear set is not read here; the Idle value, cast to int, is always
            // passed on.
            MyAction.onAppear((int)Appear.Type.Idle);
        }

        [System.Serializable]
        public class Appear
        {
            public enum Type
            {
                Idle,
            }
        }
    }
}
