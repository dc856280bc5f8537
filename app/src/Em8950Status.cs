/*
 * Answers IsAttack for this enemy by forwarding to the Em8950ActionController taken from the same
 * object during doAwake. Before doAwake runs, the stored reference is still null and IsAttack
 * reads false.
 */
using via;
using via.attribute;
using via.timeline;
using via.navigation;
using via.render;
using app;
using app.Collision;
using app.AI;
using static app.AI.GoalArbitrator;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8950/")]
    public class Em8950Status : EnemyStatus, IEm8950Status, IEnemyStatus, ICharacterStatus
    {
        /// <summary>
        /// False when no action controller was found on the object.
        /// </summary>
        public override bool IsAttack
        {
            get
            {
                return this.MyAction != null && this.MyAction.isAttack;
            }
        }
        
        protected override void doAwake()
        {
            base.doAwake();
            // Looked up once here, not on each read.
            this.MyAction = base.GameObject.getComponent<Em8950ActionController>();
        }

        private Em8950ActionController MyAction;
    }
}
