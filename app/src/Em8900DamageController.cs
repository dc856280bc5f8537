using via;
using via.attribute;
using app;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8900/")]
    public class Em8900DamageController : EnemyDamageController
    {
    }
}
