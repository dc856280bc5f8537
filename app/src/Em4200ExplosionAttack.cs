/*
 * Short-lived explosion hit volume. Late update counts two timers down by frame time. The collider
 * request is disabled after half a second, and the object is marked after one second. Destruction
 * happens on the next late update after marking. UpdateOrder -80 sets where it runs among the
 * updaters.
 */
using app.Collision;
using via;
using via.attribute;
using via.physics;
using via.motion;

namespace app
{
    using _this = Em4200ExplosionAttack;

    [UpdateOrder(-80)]
    [MenuCategory("Behavior/Enemy/Em4200/")]
	public class Em4200ExplosionAttack : DoomsUpdater
	{
        float LifeTime = 1.0f;
        float ColliderLifeTime = 0.5f;

        bool isMarkedDestroy;
        HitController hitController;
        RequestSetCollider requestSetCollider;

        protected override void doAwake()
        {
            base.doAwake();

            this.hitController = this.GameObject.getComponent<HitController>();
            this.requestSetCollider = this.GameObject.getComponent<RequestSetCollider>();

            // Timers are set here to the same values as the field initializers.
            this.LifeTime = 1.0f;
            this.ColliderLifeTime = 0.5f;
            this.isMarkedDestroy = false;
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // Destruction is deferred one frame after marking, so the object lasts slightly longer
            // than LifeTime.
            if (this.isMarkedDestroy)
            {
                GameObject.destroy(this.GameObject);
                return;
            }

            this.ColliderLifeTime -= Application.ElapsedSecond;
            // At 60 fps the collider turns off after about 30 frames. The Enabled check keeps the
            // write from repeating on later frames.
            if (this.ColliderLifeTime <= 0f
            && !this.isMarkedDestroy
            && this.requestSetCollider != null
            && this.requestSetCollider.Enabled)
            {
                this.requestSetCollider.Enabled = false;
            }

            this.LifeTime -= Application.ElapsedSecond;
            if (this.LifeTime <= 0f && !this.isMarkedDestroy)
            {
                this.isMarkedDestroy = true;
            }
        }
	}
}
