/*
 * Base behaviour for Havok objects: it receives ray hits, sphere hits and contact events and
 * forwards them to virtual hooks. Hits are ignored until doStart has run. A hit whose BreakType is
 * Remove only flags the object, and the next update destroys it if the subclass set
 * IsEnableRemove. Other hits reach doHitRay or doHitSphere at most once per 0.5 s cooldown, which
 * update counts down. Contact events set a flag that update turns into one doOnContact call.
 */
using via;
using via.attribute;
using via.havok;
using System;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]
    public abstract class HavokController : DoomsBehavior, IHavokCollider
    {
        /// <summary>
        /// Hit cooldown in seconds. While it is above zero, hitRay and hitSphere drop hits. Update
        /// lowers it by the frame time, so it can end slightly below zero.
        /// </summary>
        private float Timer;
        private bool IsInitialize;
        protected bool OnContact;
        protected bool IsEnableRemove;
        private bool Remove;

        public Func<float, vec3, GameObject, GameObject, vec3> ImpulseHandler;
        public Func<float, vec3, GameObject, GameObject, vec3> VelocityHandler;

        protected override void doAwake()
        {
            base.doAwake();
        }
        protected override void doStart()
        {
            base.doStart();

            var mesh = GameObject.getComponent<via.render.Mesh>();
            if (mesh != null)
            {
                mesh.DecalReciveMode = via.render.DecalReciveMode.DecalForHavok;
            }

            IsInitialize = true;
        }
        public override void update()
        {
            // Destruction is deferred to update. If IsEnableRemove is false, Remove stays set but
            // the object is not destroyed here.
            if (IsEnableRemove && Remove == true)
            {
                GameObject.destroy(GameObject);
                return;
            }

            if (Timer > 0f)
            {
                Timer -= Application.ElapsedSecond;
            }

            // Several contact events in one frame collapse into a single doOnContact call, because
            // each of them only sets this flag.
            if (OnContact)
            {
                doOnContact();
                OnContact = false;
            }
        }

        public virtual void setEnable(bool flag)
        {
            
        }
        public void hitRay(Hit hit)
        {
            if (IsInitialize == false)
            {
                return;
            }

            if (hit.BreakType == BreakType.Remove)
            {
                Remove = true;
                return;
            }

            // Example: a hit at time 0 sets Timer to 0.5. A second hit 0.3 s later sees Timer at
            // about 0.2 and is dropped, not queued.
            if (Timer > 0f)
            {
                return;
            }
            doHitRay(hit);
            Timer = 0.5f;
        }
        public void hitSphere(Hit hit)
        {
            if (IsInitialize == false)
            {
                return;
            }

            if (hit.BreakType == BreakType.Remove)
            {
                Remove = true;
                return;
            }

            if (Timer > 0f)
            {
                return;
            }
            doHitSphere(hit);
            Timer = 0.5f;
        }

        public virtual void doHitRay(Hit hit)
        {
            
        }
        public virtual void doHitSphere(Hit hit)
        {
            
        }
        public virtual void doOnContact()
        {
            
        }
        public virtual void doOnHavokContact(HavokContactEvent ev)
        {
            // Only raises the flag; the reaction itself runs later, in update, not inside the
            // contact callback.
            OnContact = true;
            return;
        }

        public virtual float getMass(int index)
        {
            return 1f;
        }

        public virtual vec3 getPosition(int index)
        {
            return vec3.Zero;
        }

        public void onUpdateBeforeHavok()
        {

        }

        public void onHavokContact(HavokContactEvent ev)
        {
            doOnHavokContact(ev);
        }

        public void onHavokSeparate(HavokSeparateEvent ev)
        {

        }

        public void onHavokOverlapping(HavokOverlappingEvent ev)
        {

        }

        public void onHavokContactSolve(HavokContactSolveEvent ev)
        {

        }
    }
}
