using System;
using via;
using via.attribute;
using app;
using app.AI;

namespace app
{
    /// <summary>
    /// Adds nothing to the base order besides the Appear type.
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em8900/")]
    public class Em8900Order : EnemyOrder, IEm8900Order
    {
        protected override void doAwake()
        {
            base.doAwake();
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
