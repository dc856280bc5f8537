using via;
using via.attribute;
using via.timeline;
using via.navigation;
using via.render;
using app.CharacterEditor;
using app;
using app.ropeway;
using app.ropeway.weapon;
using app.ropeway.survivor;
using app.ropeway.gui;
using app.ropeway.enemy;
using app.ropeway.camera;
using app.ropeway.collision;
using app.Collision;
using app.AI;
using static app.AI.GoalArbitrator;
using app.CharacterThink;
using app.testenemy;
using app.Hit;
using app.Message;
using app.GeneralAI;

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
            this.MyAction = base.GameObject.getComponent<Em8950ActionController>();
        }

        private Em8950ActionController MyAction;
    }
}
