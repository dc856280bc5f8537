/*
 * A charged projectile. During Charge it grows over chargeTime and detaches from its parent at
 * 80%. It then travels horizontally toward targetPosition for another chargeTime and is destroyed
 * in late update once it finishes.
 */
using via;
using via.attribute;
using via.render;
using via.render.layer;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8500/")]
    [UpdateOrderAttribute(-80)]
    public class Em8500ProjectileAttack : DoomsUpdater
    {
        public enum State
        {
            Charge, Move, Finish
        }

        public float chargeTime = 1.0f;
        public float moveSpeed = 10.0f;
        public float maxScale = 0.5f;

        TinyTimer Timer = new TinyTimer();

        State CurrentState;
        vec3 TargetPosition;
        vec3 MoveDirection;
        vec3 DetachedParentScale = vec3.One;

        public bool isFinished { get { return CurrentState == State.Finish; } }
        /// <summary>
        /// Read only at the moment the charge ends, so it can be set at any time before then.
        /// </summary>
        public vec3 targetPosition { get { return TargetPosition; } set { TargetPosition = value; } }

        /// <summary>
        /// The charge timer takes chargeTime as it is at awake. Move later rereads the field, so a
        /// change after awake affects only the move phase.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            
            CurrentState = State.Charge;
            Timer.set(chargeTime);
            updateScale();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            switch (CurrentState)
            {
                case State.Charge:
                    updateScale();

                    // At 80% of the charge it detaches from its parent. The parent's scale is
                    // kept and applied to the growing scale so the size does not jump once the
                    // parent stops scaling it.
                    if (GameObject.Transform.Parent != null && Timer.timerRatio >= 0.8f)
                    {
                        // The parent's scale is read before unparenting, because afterwards the
                        // parent is no longer reachable from this transform.
                        vec3 NowScale = GameObject.Transform.Parent.LocalScale;
                        GameObject.Transform.Parent = null;
                        DetachedParentScale = NowScale;
                        updateScale();
                    }

                    if(Timer.checkUpdate())
                    {
                        Timer.set(chargeTime);
                        CurrentState = State.Move;
                        // Direction is fixed once, from the position at charge end, with y zeroed
                        // so flight stays level. For example, target (4,5,3) from (1,2,-1) gives
                        // (3,0,4), which normalizes to (0.6,0,0.8).
                        MoveDirection = TargetPosition - GameObject.Transform.Position;
                        MoveDirection.y = 0.0f;
                        MoveDirection = MathEx.normalize(MoveDirection);
                    }
                    break;
                case State.Move:
                    // Finish is set on the last move frame, but the position still advances that
                    // frame. Destruction waits for doLateUpdate, so the flight covers about
                    // moveSpeed × chargeTime, which is 10 units with the defaults.
                    if(Timer.checkUpdate())
                    {
                        CurrentState = State.Finish;
                    }

                    GameObject.Transform.Position += MoveDirection * moveSpeed * Application.ElapsedSecond;

                    break;
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            if (CurrentState == State.Finish)
            {
                GameObject.destroy(GameObject);
            }
        }

        void updateScale()
        {
            // The timer ratio is floored at 0.1 and scaled by maxScale. For example, ratio 0.5
            // with maxScale 0.5 gives 0.25. That value is multiplied per axis by
            // DetachedParentScale, which stays one until the object detaches.
            float s = math.max(Timer.timerRatio, 0.1f) * maxScale;
            GameObject.Transform.LocalScale = new vec3(DetachedParentScale.x * s, DetachedParentScale.y * s, DetachedParentScale.z * s);
        }
    }
}
