using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Marks a point in the scene, typed as a drop point or a suspend point, which applicate claims
    /// and which becomes claimable again after a timer. applicate sets isApplicate and the timer
    /// under LockObject. doUpdate counts the timer down under the same lock and clears the flag
    /// once it reaches zero. landingPoint resolves the LandingPoint reference lazily and caches it.
    /// doStart resets all runtime state, so a restarted point begins unclaimed.
    /// </summary>
    public class Em4200ActionPoint : DoomsUpdater
    {
        public enum Type
        {
            DropPoint,  // 落下ポイント
            Suspend,    // the point an enemy goes to to suspend itself
        }

        // 使い終わったものを再利用するようになるまでの時間
        [DataMember]
        [DescriptionAttribute("再利用可能になるまでの時間")]
        private float IntervalTime = 5f;

        [DataMember]
        public Type type;

        [DataMember]
        [DescriptionAttribute("着地後の予測ポイント")]
        private GameObjectRef LandingPoint;

        public bool isApplicate { get; private set; }
        public float distanceToPlayer { get; private set; }
        private float intervalTimer { get; set; }
        private object LockObject = new object();

        protected app.AI.ThinkBase MyThink;

        private GameObject landingPointImpl;
        public GameObject landingPoint
        {
            get
            {
                // A resolved target is cached; an empty or unresolved reference returns null
                // without caching, so later reads try again.
                if (landingPointImpl != null)
                    return landingPointImpl;
                if (LandingPoint.IsEmpty || LandingPoint.Target == null)
                    return null;

                landingPointImpl = LandingPoint.Target;
                return landingPointImpl;
            }
        }

        // 適応させます
        public void applicate(float time = -1f)
        {
            lock (LockObject)
            {
                isApplicate = true;
                // Example with the default IntervalTime: applicate() gives 5, applicate(2) gives
                // 2, and applicate(0) gives 0, which clears the claim on the next update.
                intervalTimer = time < 0 ? IntervalTime : time;
                // distanceToPlayer is reset to -1 on every claim, the same value doStart uses.
                distanceToPlayer = -1;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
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

            // The timer keeps counting below zero and is never clamped; isApplicate is
            // cleared once it runs out.
            lock (LockObject)
            {
                intervalTimer -= Application.ElapsedSecond;
                // Example: after applicate() with the default 5 seconds, the flag clears on the
                // first update at which the elapsed seconds have added up to 5.
                if (isApplicate && intervalTimer <= 0f)
                    isApplicate = false;
            }
            if (!isApplicate)
            {
                var player = GameManager.getPlayer();
                if (player != null)
                {
                    if (landingPoint != null)
                    {
                    }
                }
            }
        }
    }
}
