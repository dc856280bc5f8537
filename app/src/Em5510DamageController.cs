
/*
 * Uses the shared enemy damage controller unchanged; its doAwake only calls the base.
 */
namespace app
{
    /// <summary>
    /// なんとならずに残った「あまり役に立たないクラス」
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Enemy/Em5510/")]
    public class Em5510DamageController : app.EnemyDamageController
    {
        protected override void doAwake()
        {
            base.doAwake();
        }
    }
}
