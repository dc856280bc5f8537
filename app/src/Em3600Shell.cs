/*
 * Gives its game object a one-second life and a collider that stops after a hit: doAwake fetches
 * the collider-request and hit components and starts a count-up timer, then update turns the
 * collider off whenever any attack is listed and destroys the object once the timer has counted
 * up.
 */
namespace app
{
    using app.Collision;
    using via;
    using via.attribute;
    using via.physics;

    [UpdateOrder(-80)]
    public class Em3600Shell : DoomsBehavior
    {
        private RequestSetCollider MyRequestSetCollider;
        private HitController MyHitController;
        private TinyTimer VanishTimer = new TinyTimer();
        /// <summary>
        /// Seconds until the object destroys itself.
        /// </summary>
        private static readonly float VanishTime = 1f;

        protected override void doAwake()
        {
            this.MyRequestSetCollider = base.GameObject.getComponent<RequestSetCollider>();
            this.MyHitController = base.GameObject.getComponent<HitController>();
            this.VanishTimer.set(VanishTime, false, TinyTimer.Mode.Up);
        }

        protected override void doStart()
        {
        }

        public override void update()
        {
            if (this.MyHitController.getAttackListCount() > 0)
            {
                this.MyRequestSetCollider.Enabled = false;
            }
            if (this.VanishTimer.checkUpdate(false))
            {
                this.MyRequestSetCollider.Enabled = false;
                GameObject.destroy(base.GameObject);
            }
        }
    }
}
