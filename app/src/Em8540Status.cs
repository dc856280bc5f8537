/*
 * Em8540 status with nothing beyond EnemyStatus and its interface.
 */
using via;
using via.attribute;
using app;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8540/")]
    public class Em8540Status : EnemyStatus, IEm8540Status
    {
    }
}
