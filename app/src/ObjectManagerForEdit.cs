/*
 * Empty singleton behavior, updated at order -120, with no members of its own.
 */
using via.attribute;

namespace app
{
[MenuCategory("Behavior/System/")]
[UpdateOrder(-120)]
public class ObjectManagerForEdit : SingletonBehavior<ObjectManagerForEdit>
{
}
}
