/*
 * Destroys its own game object when requestDelete is called; it does nothing else.
 */
using via;
using via.attribute;
using via.timeline;
using via.motion;


namespace app
{
    public class Chapter3StartSetControl : via.Behavior
    {
        public void requestDelete()
        {
            GameObject.destroy( GameObject );
        }
    }
}
