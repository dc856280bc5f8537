/*
 * Em8550 order component: it caches the action controller on awake and defers to the base on
 * appear. Its Appear.Type enum is the type argument of Em8550ThinkAppearSet.
 */
using System;
using via;
using via.attribute;
using app;
using app.AI;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8550/")]
    public class Em8550Order : EnemyOrder, IEm8550Order
    {
        private Em8550ActionController MyAction;

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em8550ActionController>();
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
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
