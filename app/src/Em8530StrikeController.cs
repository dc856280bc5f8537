using via;
using via.motion;
using via.attribute;
namespace app
{
    /// <summary>
    /// 8530エネミーのストライク。
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em8530/")]
    public class Em8530StrikeController : EnemyStrikeController
    {
    }
}
