/*
 * Goal that adds no sub-goals of its own and returns true from processOwn on every call.
 */
using via.attribute;

namespace app.Em8100.Goal
{
    public class UnDiscovery : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
