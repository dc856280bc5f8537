/*
 * Shared abstract root for common AI goals that run under ThinkBase.
 */
namespace app.AI.CommonGoal
{
    public abstract class Base : AIGoal<ThinkBase>
    {
        protected Base()
        {
        }
    }
}
