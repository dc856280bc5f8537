/*
 * Manages smoke effects for a gun. doStart keeps the elements whose target ID matches the owner,
 * but only when the owner has a WeaponGun. play restarts those elements on their joints, killing
 * any still running, and finish lets the running ones end. play, finish and update share the
 * container list under LockObj; update nulls finished entries, and doOnDestroy hands every
 * remaining container to the effect system.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.effect;
using via.motion;

namespace app
{
    /// <summary>
    /// 筒から空気を吹き出させるときのエフェクトを管理するクラス
    /// </summary>
    [Browsable(false)]
    public class EPVExpertGunSmoke : EPVExpert<EPVExpertGunSmokeData>
    {
        private List<EPVExpertGunSmokeData.GunSmokeElement> PlayElements = new List<EPVExpertGunSmokeData.GunSmokeElement>();
        private List<CreatedEffectContainer> Containers = new List<CreatedEffectContainer>();
        private Weapon OwnerWeapon = null;
        private object LockObj = new object();

        public void play()
        {
            // There is nothing to play when doStart found no WeaponGun or no matching element.
            if (0 == PlayElements.Count)
            {
                return;
            }
            lock (this.LockObj)
            {
                foreach (CreatedEffectContainer container in Containers)
                {
                    if (null != container && false == container.isFinished)
                    {
                        // Unfinished effects from the previous play are killed at once, before the
                        // new ones start.
                        container.killAll();
                    }
                }
                Containers.Clear();
                foreach (EPVExpertGunSmokeData.GunSmokeElement element in PlayElements)
                {
                    // Each element's offset is passed as the position, with the owner as parent
                    // and the element's joint name.
                    CreatedEffectContainer container = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(this.owner, element, element.offset, Quaternion.Identity, this.owner, element.jointName);
                    Containers.Add(container);
                }
            }
        }

        public void finish()
        {
            lock (this.LockObj)
            {
                foreach (CreatedEffectContainer container in Containers)
                {
                    if (null != container && false == container.isFinished)
                    {
                        // Unlike play, which kills, finish calls finishAll on the unfinished
                        // containers.
                        container.finishAll();
                    }
                }
                Containers.Clear();
            }
        }

        protected override void doStart()
        {
            base.doStart();
            OwnerWeapon = owner.getComponent<WeaponGun>();
            if (null != OwnerWeapon)
            {
                for (uint i = 0; i < this.getDataNum(); i++)
                {
                    EPVExpertGunSmokeData data = this.getData(i);
                    foreach (var element in data)
                    {
                        if (EffectHelper.targetID.isTarget(element.targetId, this.owner, typeof(EPVExpertGunSmokeData)))
                        {
                            PlayElements.Add(element);
                        }
                    }
                }
            }
        }
        
        public override void update()
        {
            base.update();
            lock (this.LockObj)
            {
                for (int i = 0; i < Containers.Count; i++)
                {
                    CreatedEffectContainer container = Containers[i];
                    if (null != container)
                    {
                        if (true == container.isFinished)
                        {
                            // Slots are set to null rather than removed, keeping indices stable
                            // during the loop; the list is cleared on the next play or finish.
                            Containers[i] = null;
                        }
                    }
                }
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            foreach (CreatedEffectContainer container in Containers)
            {
                if (null != container)
                {
                    container.onDestroyForEffectSystem();
                }
            }
        }
    }
}
