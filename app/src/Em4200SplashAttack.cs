/*
 * Projectile-like splash hit. Setters configure speed, gravity, direction, growth factor and use
 * of the short timer, each under a lock on this object. Update grows a uniform scale by ScaleCoef
 * each frame up to 4, and moves the object along Velocity at a speed that decays 1% per frame,
 * plus a gravity term. Late update marks the object after the 10 s lifetime, after the 0.75 s
 * timer when enabled, or on a wall hit; the timer and wall cases also disable its collider
 * request. A marked object is destroyed on the following late update.
 */
using app.Collision;
using via;
using via.attribute;
using via.motion;

namespace app
{
    using _this = Em4200SplashAttack;

    [UpdateOrder(-80)]
    [MenuCategory("Behavior/Enemy/Em4200/")]
    public class Em4200SplashAttack : DoomsUpdater
    {
        public float timer;
        public float scale;

        private float Speed = 3.6f;
        private bool IsUseTimer = true;
        private vec3 Velocity = vec3.Zero;
        private float ScaleCoef = 1.0f;
        private float LifeTime = 10.0f;

        bool isMarkedDestroy;
        private float Gravity;
        HitController hitController;

        public void setSpeed(float speed)
        {
            lock (this)
            {
                this.Speed = speed;
            }
        }

        public void setGravity(float gravity)
        {
            lock (this)
            {
                this.Gravity = gravity;
            }
        }

        public void setVelocity(vec3 velocity)
        {
            lock (this)
            {
                this.Velocity = velocity;
            }
        }

        public void setScaleCoef(float coef)
        {
            lock (this)
            {
                this.ScaleCoef = coef;
            }
        }

        public void setEnableTimer(bool flag)
        {
            lock (this)
            {
                this.IsUseTimer = flag;
            }
        }

        /// <summary>
        /// A wall hit is reported by the controller's own wall state or by the wall query in its
        /// attack user data. With null user data, only the first counts.
        /// </summary>
        private bool isHitWall()
        {
            AttackUserData sUserData = this.hitController.getQueryData();
            return (this.hitController.Wall.IsActive) || (sUserData != null && sUserData.QueryWall.IsActive);
        }

        protected override void doAwake()
        {
            base.doAwake();

            this.hitController = this.GameObject.getComponent<HitController>();

            this.timer = 0.75f;
            this.scale = 1.0f;
            this.LifeTime = 10.0f;
            this.isMarkedDestroy = false;
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Scale compounds each frame. With ScaleCoef 1.1 it goes 1.1, 1.21, 1.33 and so on,
            // reaching the cap of 4 after about 15 frames. A coefficient below 1 shrinks it with
            // no lower bound.
            this.scale *= this.ScaleCoef;
            if (this.scale >= 4.0f)
            {
                this.scale = 4.0f;
            }
            this.GameObject.Transform.LocalScale = new vec3(this.scale, this.scale, this.scale);
            // Vertical offset is 0.5*Gravity*dt² for each frame on its own, and no vertical
            // velocity builds up between frames.
            this.GameObject.Transform.Position += Velocity * (Speed * Application.ElapsedSecond) + new vec3(0.0f, 0.5f * this.Gravity * (Application.ElapsedSecond*Application.ElapsedSecond), 0.0f);
            // Decay is per frame, not per second. After 60 frames Speed is about 0.547 of its
            // start value (0.99^60).
            this.Speed *= 0.99f;
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            if (this.isMarkedDestroy)
            {
                GameObject.destroy(this.GameObject);
            }
            else
            {
                this.LifeTime -= Application.ElapsedSecond;
                if (this.LifeTime <= 0f && !this.isMarkedDestroy)
                {
                    this.isMarkedDestroy = true;
                }
            }

            this.timer -= Application.ElapsedSecond;
            // && binds before ||, so a wall hit marks destruction even when the timer is disabled.
            // The timer keeps counting below zero, so once it expires this branch runs on every
            // later frame while the timer is enabled.
            if (this.IsUseTimer && this.timer <= 0f || isHitWall())
            {
                this.isMarkedDestroy = true;
                
                var sRequestSetCollider = this.GameObject.getComponent<via.physics.RequestSetCollider>();
                if (sRequestSetCollider != null)
                {
                    sRequestSetCollider.Enabled = false;
                }
            }
        }
    }
}
