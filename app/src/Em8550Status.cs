/*
 * Em8550 status with nothing beyond EnemyStatus and its interface.
 */
using via;
using via.attribute;
using app;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8550/")]
    public class Em8550Status : EnemyStatus, IEm8550Status
    {
    }
}
