/*
 * Component for a point where this enemy can act, such as a climb spot; Climb reads its type to
 * choose the motion variation. applicate marks the point as in use and starts a cooldown. doUpdate
 * counts the cooldown down by elapsed seconds and clears isApplicate when it reaches zero. The
 * landing point reference is resolved lazily and cached, and doStart resets all of this runtime
 * state.
 */
using via;
using via.attribute;

namespace app 
{
    /// <summary>
    /// 行動のポイント情報
    /// </summary>
    public class Em4100ActionPoint : DoomsUpdater
    {
        public enum Type {
            ClimbWall40,//40度建物登り
            ClimbWall79,//79度建物登り
            ClimbWall80,//80度建物登り
            ClimbWall119,//119度建物登り
            ClimbOver80,//80度建物登り
            ClimbOver119,//119度建物登り
            Climb2Fto1F,//1Fに降りる
            Climb1Fto2F,//2Fに登る
            Climb2Fto2F
        }

        [DataMember]
        public Type type;
        [DataMember, Description("再利用可能になるまでの時間")]
        private float IntervalTime = 5.0f;
        /// <summary>
        /// Guards the three fields set together in applicate(). doUpdate also takes this lock.
        /// </summary>
        private object LockObject = new object();
        private float intervalTimer 
        { 
            get; 
            set; 
        }
        public bool isApplicate 
        { 
            get; 
            private set; 
        }
        protected app.AI.ThinkBase MyThink;
        public float distanceToPlayer 
        { 
            get; 
            private set; 
        }
        [DataMember, Description("着地後の予測ポイント")]
        GameObjectRef LandingPoint;
        private GameObject landingPointImpl = null;
        /// <summary>
        /// Resolves LandingPoint once and caches the target. While the reference is empty or has no
        /// target, it returns null and tries again on the next access.
        /// </summary>
        public GameObject landingPoint{get{
            if(landingPointImpl != null) return landingPointImpl;
            if(LandingPoint.IsEmpty || LandingPoint.Target == null) return null;
            landingPointImpl = LandingPoint.Target;
            return landingPointImpl;
        }}
        /// <summary>
        /// 挙動を適応する。
        /// </summary>
        /// <param name="time">再利用可能になるまでの時間。負数の場合は IntervalTime を使う。</param>
        public void applicate(float time = -1)
        {
            lock (LockObject)
            {
                isApplicate = true;
                // For example, applicate() uses the default 5 seconds, applicate(2) gives 2
                // seconds, and applicate(0) gives 0, which the next doUpdate turns into
                // isApplicate false.
                intervalTimer = time < 0 ? IntervalTime : time;
                // distanceToPlayer is reset to -1 here and in doStart; no other code in this class
                // assigns it.
                distanceToPlayer = -1;
            }
        }
        protected override void doAwake()
        {
            base.doAwake();
            // Looks up the ThinkBase on this same GameObject once, at awake.
            MyThink = GameObject.getComponent<app.AI.ThinkBase>();
        }
        protected override void doStart()
        {
            base.doStart();
            isApplicate = false;
            intervalTimer = 0;
            landingPointImpl = null;
            distanceToPlayer = -1;
        }
        protected override void doUpdate()
        {
            base.doUpdate();
            lock (LockObject)
            {
                // The timer keeps falling below zero after it expires; only whether it is at or
                // below zero matters. For example, a 5-second cooldown at 0.5 s per update clears
                // isApplicate on the 10th update.
                intervalTimer -= Application.ElapsedSecond;
                if (intervalTimer <= 0)
                {
                    isApplicate = false;
                }
            }
            if(isApplicate == false)
            {
                GameObject player = GameManager.getPlayer();
                if(player != null){
                    if(landingPoint != null){
                    }
                }
            }
        }
    }
}
