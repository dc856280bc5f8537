/*
 * Subclass of OverrideAction that adds no members of its own.
 */
using via;
using via.attribute;

namespace app
{
    public class EnemyOverrideActionBase : OverrideAction
    {
    }
}
