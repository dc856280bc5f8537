/*
 * Order component for Em8950 that caches the object's CommandActionController in doAwake and
 * forwards action requests to it, so doAwake must have run before requestAction is called.
 */
using System;
using via;
using via.attribute;
using via.timeline;
using via.navigation;
using via.render;
using app;
using app.Collision;
using app.AI;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8950/")]
    public class Em8950Order : EnemyOrder, IEm8950Order, IEnemyOrder, ICharacterOrder
    {
        protected override void doAwake()
        {
            base.doAwake();
            this.myCommandActionController = base.GameObject.getComponent<CommandActionController>();
        }

        public void requestAction(ActionCode actionCode)
        {
            this.myCommandActionController.requestCommandAction(actionCode);
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
        }

        [Serializable]
        public class Appear
        {
            /// <summary>
            /// Appear types used by Em8950ThinkAppearSet; Idle is the only value.
            /// </summary>
            public enum Type
            {
                Idle,
            }
        }

        private CommandActionController myCommandActionController;
    }
}
