/*
 * Destroys its own game object during late update once its destroy flag is set. Awake clears the
 * flag, and update only defers to the base updater.
 */
using app.Collision;
using via;
using via.attribute;
using via.motion;

namespace app
{
    using _this = Em4200Boil;

    [MenuCategory("Behavior/Enemy/Em4200/")]
    public class Em4200Boil : DoomsUpdater
    {
        bool isMarkedDestroy;

        protected override void doAwake()
        {
            base.doAwake();

            this.isMarkedDestroy = false;
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // The check runs after the base late update, so the base class still gets this frame's
            // late update before the object is removed.
            if (this.isMarkedDestroy)
            {
                GameObject.destroy(this.GameObject);
                return;
            }
        }
    }
}
