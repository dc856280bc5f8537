/*
 * A Behavior that hands each update to the base class and exposes an integer _Mode field.
 */
using via;
using via.attribute;

namespace app.test
{
    internal class DebugDraw : via.Behavior
    {
        public int _Mode;

        public override void update()
        {
            base.update();


        }
    }
}
