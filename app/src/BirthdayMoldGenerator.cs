/*
 * Turns an enemy spawner on and off by player presence. Player contact or the gate's EnterA
 * resumes generation for the spawn info found through SpawnInfo, and player separation or EnterB
 * suspends it. Overlap resumes only when generation is not already on. Without an
 * EnemyGeneratorManager or spawn info, both requests do nothing.
 */
using via;
using via.attribute;
using via.physics;
using via.render;

namespace app
{
    public class BirthdayMoldGenerator : Behavior, IColliders
    {
        [DescriptionAttribute("生成元情報")]
        public GameObjectRef SpawnInfo;

        private GateSet GateSetRef;
        private EnemySpawnInfo mySpawnInfo;

        /// <summary>
        /// Set by each successful resume and cleared by each successful suspend; only onOverlapping
        /// reads it.
        /// </summary>
        private bool isGenerate;

        public override void awake()
        {
            this.setupReference();
        }

        public override void onDestroy()
        {
            // Removes the gate handlers added in setupReference and drops the gate reference.
            if (GateSetRef == null) return;

            GateSetRef.EnterA = null;
            GateSetRef.EnterB = null;
            GateSetRef = null;
        }

        public void onContact(CollisionInfo collisionInfo)
        {
            if (collisionInfo.CollidableB.GameObject.Tag != "Player") return;

            this.requestResume();
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
            // There is no tag check here, so overlap with any collidable resumes a suspended
            // generator.
            if (isGenerate == false)
            {
                this.requestResume();
            }
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            if (collisionInfo.CollidableB.GameObject.Tag != "Player") return;

            this.requestSuspend();
        }

        private void setupReference()
        {
            if (SpawnInfo.IsEmpty == false)
            {
                GameObject SpawnObj = SpawnInfo.Target;
                if (SpawnObj != null)
                {
                    this.mySpawnInfo = SpawnObj.getComponent<EnemySpawnInfo>();
                }
            }

            this.GateSetRef = GameObject.getComponent<GateSet>();
            if (this.GateSetRef != null)
            {
                this.GateSetRef.EnterA += this.requestResume;
                this.GateSetRef.EnterB += this.requestSuspend;
            }
        }

        /// <summary>
        /// The optional argument lets this method serve as a gate handler and also be called
        /// directly from the collision callbacks.
        /// </summary>
        private void requestResume(GateEventArgs arg = null)
        {
            if (SingletonBehavior<EnemyGeneratorManager>.Instance == null || this.mySpawnInfo == null) return;

            SingletonBehavior<EnemyGeneratorManager>.Instance.requestResume(this.mySpawnInfo, false);

            this.isGenerate = true;
        }

        private void requestSuspend(GateEventArgs arg = null)
        {
            if (SingletonBehavior<EnemyGeneratorManager>.Instance == null || this.mySpawnInfo == null) return;

            SingletonBehavior<EnemyGeneratorManager>.Instance.requestSuspend(this.mySpawnInfo);

            this.isGenerate = false;
        }
    }
}
