using via.attribute;
using app.Collision;
using via;


namespace app
{
    /// <summary>
    /// Em0010のStrikeController.
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em0010/")]
    public class Em0010StrikeController : EnemyStrikeController
    {
    }
}
