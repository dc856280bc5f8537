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
    public class Em8950StrikeController : EnemyStrikeController
    {
        /// <summary>
        /// Returning false means a hit does not have to satisfy both height checks.
        /// </summary>
        protected override bool isNeedSatisfyBothHeight
        {
            get
            {
                return false;
            }
        }
    }
}
