/*
 * Em8510's order component. It caches the action controller at awake and forwards each appear to
 * it with appear type 0, whatever the appear set holds.
 */
using System;
using via.attribute;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;
using app.AI;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8510/")]
    public class Em8510Order : EnemyOrder, IEm8510Order
    {
        [Serializable]
        public class Appear
        {
            public enum Type
            {
                Idle,
            }
        }

        Em8510ActionController MyAction;

        protected override void doAwake()
        {
            base.doAwake();

            MyAction = GameObject.getComponent<Em8510ActionController>();
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);

            MyAction.onAppear(0);
        }
    }
}
