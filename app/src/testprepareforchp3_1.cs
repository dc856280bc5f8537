/*
 * At start, if OldCar has a target, hides it through Util.setActive and disables its Colliders
 * component. awake and update do nothing.
 */
using app;
using app.Collision;
using via;
using via.attribute;
using via.motion;
using via.render;

namespace app
{
    public class TestPrepareForChp3_1 : via.Behavior
    {
        [DataMember]
        private via.GameObjectRef OldCar;

        public override void awake()
        {
        }

        public override void start()
        {
            if (OldCar.Target != null)
            {
                app.Util.setActive(OldCar.Target, false);
                // The colliders are disabled separately, and this step is skipped when the target
                // has no Colliders component.
                via.physics.Colliders component = OldCar.Target.getComponent<via.physics.Colliders>();
                if (component != null)
                {
                    component.Enabled = false;
                }
            }
        }

        public override void update()
        {
        }
    }
}
