/*
 * Strike controller for Em8950 that differs from its base only in returning false for
 * isNeedSatisfyBothHeight.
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
    public class Em8950StrikeController : EnemyStrikeController
    {
        protected override bool isNeedSatisfyBothHeight
        {
            get
            {
                return false;
            }
        }
    }
}
