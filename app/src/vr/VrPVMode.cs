/*
 * Declares a VR behavior at update order 120 whose late update does nothing.
 */
using via;
using via.attribute;
using via.render;
using app.vr;

namespace app.vr
{
    [UpdateOrder(120)]
    public class VrPVMode : VrBehavior
    {
        public override void lateUpdate()
        {
        }
    }
}
