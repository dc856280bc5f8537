/*
 * Load receiver for one background compartment, keyed by UniqueId. When it has a load target it
 * registers with EnvActivateManager on awake and unregisters on destroy. Standby requests go to
 * AsyncLoadManager's standby wait list, and leaving standby is refused while the culling
 * controller still wants this ID activated. Its colliders can be switched off by several
 * requesters at once through a counter.
 */
using System;
using via;
using via.attribute;
using via.physics;

namespace app
{
    public class EnvLoadReceiver : AsyncLoadReceiver
    {
        [ReadOnly(true)] public uint UniqueId = 0;

        private Colliders Collision;
        private int requestCount = 0;

        public Boolean isStandbyHit { get; set; }


        public override void awake()
        {
            base.awake();

            if (LoadTarget != null)
            {
                SingletonBehavior<EnvActivateManager>.Instance.addRequestList(this);
            }
            Collision = GameObject.getComponent<Colliders>();
        }

        public override void onDestroy()
        {
            base.onDestroy();

            if (LoadTarget != null)
            {
                SingletonBehavior<EnvActivateManager>.Instance.removeRequestList(this);
            }
        }


        /// <summary>
        /// Returns false when there is no load target. Leaving standby fails, and the receiver
        /// stays on the wait list, while isExistActivateEnvSceneList reports this ID, which it also
        /// does whenever the controller exists with culling disabled. isStandbyHit still records
        /// the requested flag.
        /// </summary>
        public override bool requestStandby(bool flag)
        {
            if(LoadTarget == null)
            {
                return false;
            }

            bool result = true;
            if (flag)
            {
                SingletonBehavior<AsyncLoadManager>.Instance.addStandbyWaitList(this);
            }
            else
            {
                if (!EnvCullingController.isExistActivateEnvSceneList(UniqueId))
                {
                    SingletonBehavior<AsyncLoadManager>.Instance.removeStandbyWaitList(this);
                }
                else
                {
                    result = false;
                }
            }

            isStandbyHit = flag;
            return result;
        }


        /// <summary>
        /// Only Secondary priority requests have any effect, adding or removing this receiver in
        /// EnvActivateManager's list; the result is false in every case.
        /// </summary>
        public override bool requestActive(bool flag, AsyncLoadManager.PriorityEnum priotity = AsyncLoadManager.PriorityEnum.Primary)
        {

            if (priotity == AsyncLoadManager.PriorityEnum.Secondary)
            {
                if (LoadTarget == null)
                {
                    return false;
                }

                if (flag) {
                    SingletonBehavior<EnvActivateManager>.Instance.addRequestList(this);
                } else {
                    SingletonBehavior<EnvActivateManager>.Instance.removeRequestList(this);
                }
            }
            return false;
        }


        public void requestCollidersEnable(bool flag)
        {
            if (Collision == null)
            {
                return;
            }

            // Example: two disable requests raise the count to 2, so the colliders stay off after
            // the first enable (count 1) and come back on at the second (count 0).
            if (flag)
            {
                this.requestCount--;
                // 存在しない要求をすると0以下に落ちるので、その抑止
                if (this.requestCount <= 0)
                {
                    this.requestCount = 0;
                    Collision.Enabled = true;
                }
            } else if (!flag)
            {
                this.requestCount++;
                Collision.Enabled = false;
            }
        }
    }
}
