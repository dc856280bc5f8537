using via;
using via.attribute;
namespace app
{
    /// <summary>
    /// 8530エネミーのステータス。
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em8530/")]
    public class Em8530Status : EnemyStatus, IEm8530Status
    {
    }
}
