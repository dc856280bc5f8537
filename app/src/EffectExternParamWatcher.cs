/*
 * Declares an empty behavior component with no fields or logic.
 */
namespace app
{
    public class EffectExternParamWatcher : via.Behavior
    {
    }
}
