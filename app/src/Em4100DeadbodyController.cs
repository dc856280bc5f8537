/*
 * Declares an Em4100 dead-body controller that adds nothing to EnemyDeadbodyController.
 */
namespace app
{
    public class Em4100DeadbodyController : EnemyDeadbodyController
    {
    }
}
