/*
 * Holds a placed point of a given Type together with a timed "in use" flag and an optional landing
 * point. applicate sets isApplicate and loads a countdown in seconds. doUpdate subtracts the
 * frame's elapsed time under the same lock and clears the flag once the countdown reaches zero or
 * less. doStart resets the flag, the countdown and the cached landing point. landingPoint resolves
 * the serialized reference on first use and caches it.
 */
using via;
using via.attribute;

namespace app
{
    public class Em4000ActionPoint : DoomsUpdater
    {
        public enum Type
        {
            ClimbWall40,                    // 40～78cm
            ClimbWall79,                    // 79cm
            ClimbWall80,                    // 80～118cm
            ClimbWall119,                   // 119cm
            ClimbOver80,                    // 80～118cm
            ClimbOver119,                   // 119cm
            ClimbOver150,                   // 120～150cm
            WarpTo,                         // ワープ目的地への経由地点
        }

        /// <summary>
        /// 種類
        /// </summary>
        [DataMember]
        public Type type;

        /// <summary>
        /// 再利用可能になるまでの時間
        /// </summary>
        [DataMember, Description("再利用可能になるまでの時間")] 
        private float IntervalTime = 5f;

        /// <summary>
        /// 着地後の予測ポイント
        /// </summary>
        [DataMember, Description("着地後の予測ポイント")] 
        private via.GameObjectRef LandingPoint;

        /// <summary>
        /// Remaining seconds before isApplicate is cleared; it keeps decreasing below zero while
        /// inactive, and applicate overwrites it.
        /// </summary>
        private float intervalTimer { get; set; }
        private GameObject landingPointImpl;

        /// <summary>
        /// Guards the flag and timer pair written by applicate. doUpdate also takes this lock.
        /// </summary>
        private object LockObject = new object();

        public bool isApplicate { get; private set; }

        public GameObject landingPoint
        {
            get
            {
                // Only a non-null target is cached, so an empty or unresolved reference is tried
                // again on every read.
                if (landingPointImpl != null)
                {
                    return landingPointImpl;
                }

                if (LandingPoint.IsEmpty || LandingPoint.Target == null)
                {
                    return null;
                }

                landingPointImpl = LandingPoint.Target;
                return landingPointImpl;
            }
        }

        /// <summary>
        /// 有効化する
        /// </summary>
        public void applicate(float time = -1f)
        {
            lock (LockObject)
            {
                isApplicate = true;
                // A negative argument selects IntervalTime; for example applicate() gives 5
                // seconds, and applicate(0) clears the flag on the next update.
                intervalTimer = (time < 0f) ? IntervalTime : time;
            }
        }

        /// <summary>
        /// ゲーム開始時に呼ばれるScript
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            isApplicate = false;
            intervalTimer = 0f;
            // Clearing the cache makes the landing point resolve again after a restart.
            landingPointImpl = null;
        }

        /// <summary>
        /// 1フレームごとに行われるUpdate
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();

            lock (LockObject)
            {
                this.intervalTimer -= via.Application.ElapsedSecond;

                // With 0.5 second frames, applicate(2) leaves isApplicate true for three updates
                // and clears it on the fourth.
                if (this.intervalTimer <= 0f)
                {
                    isApplicate = false;
                }
            }
        }
    }
}
