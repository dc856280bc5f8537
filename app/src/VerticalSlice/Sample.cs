/*
 * A minimal Behavior that runs the base start and update and logs one line from each, so update
 * logs every time it is called.
 */
using via;
using via.attribute;

namespace VerticalSlice
{
    public class Sample : Behavior
    {
        public override void start()
        {
            base.start();
            debug.infoLine("Sample.start()");
        }

        public override void update()
        {           
            base.update();
            debug.infoLine("Sample.update()");
        }
    }
}
