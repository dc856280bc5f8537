/*
 * Base for rigid-body Havok objects. On awake it takes the object's RigidBody and creates a
 * colliders accessor. On start it caches each body's mass, enables the terrain and effect
 * collision layers according to the flags, and optionally sets aggressive deactivation, then calls
 * the setupModifier and startActivate hooks. update also advances the colliders accessor. Helpers
 * let subclasses play a landing effect from the attacking weapon and filter hits by whether the
 * player owns the attack.
 */
using via;
using via.attribute;
using via.havok;
using System;

namespace app.Havok
{
    public abstract class RigidBodyController : HavokController
    {
        protected RigidBody RigidBody;

        public bool IsActiveCollisionTerrain;
        public bool IsActiveCollisionEffect;

        public Collision.MaterialId MaterialId;
        [DataMember] protected bool IsStartActivate;
        [IgnoreDataMember] public bool IsDebugActivate;
        [IgnoreDataMember] public float[] Mass;

        [Description("早めにDeactivateされる(ただし綺麗に倒れなくもなる)")]
        public bool IsEarlyDeactivate = true;
        [Description("")] public bool IsSkipHitRay;
        [Description("")] public bool IsSkipHitSphere;
        [Description("")] public bool IsSkipOnContact;
        [Description("")] public bool IsSkipHitFromPlayer;
        [Description("")] public bool IsOnlyHitFromPlayer;
        [Description("剛体の接触で相手を壊せる")] public bool IsBreakOnContact;

        public bool IsDynamic { get; protected set; }
        public bool IsBreak { get; protected set; }
        protected app.Collision.CollidersAccessor CollidersAccessor;

        protected override void doAwake()
        {
            base.doAwake();

            RigidBody = GameObject.getComponent<RigidBody>();
            CollidersAccessor = new Collision.CollidersAccessor();
        }
        protected override void doStart()
        {
            base.doStart();

            // doStart assumes doAwake found a RigidBody. Mass is sized to BodyNum and uses the
            // same indices as the bodies.
            Mass = new float[RigidBody.BodyNum];
            for (uint i = 0; i < RigidBody.BodyNum; i++)
            {
                Mass[i] = RigidBody.getMass(i);
            }

            CollidersAccessor.initialize(GameObject);
            CollidersAccessor.setLayerEnable(Collision.CollisionTaskLayer.LayerTerrain, IsActiveCollisionTerrain);
            CollidersAccessor.setLayerEnable(Collision.CollisionTaskLayer.LayerEffect, IsActiveCollisionEffect);
            if (IsEarlyDeactivate)
            {
                for (uint i = 0; i < RigidBody.BodyNum; i++)
                {
                    RigidBody.EnableAggressiveDeactivation(i, 100f, 300f);
                }
            }

            // Hook order: modifiers are set up before the optional start activation runs.
            setupModifier();

            if (IsStartActivate)
            {
                startActivate();
            }
        }
        public override void update()
        {
            base.update();

            CollidersAccessor.update();
        }

        /// <summary>
        /// Reads the live mass from the RigidBody, not the cached Mass array, and returns 0 when
        /// there is no RigidBody.
        /// </summary>
        public override float getMass(int index)
        {
            if (RigidBody == null)
            {
                return 0f;
            }

            return RigidBody.getMass((uint)index);
        }

        public override vec3 getPosition(int index)
        {
            if (RigidBody == null)
            {
                return vec3.Zero;
            }

            return RigidBody.getBodyPosition((uint)index);
        }

        public virtual void setupModifier()
        {
            
        }
        public virtual void startActivate()
        {
            
        }

        protected void callEffect(GameObject attackGameObj, vec3 pos, vec3 dir, vec3 norm)
        {
            // An invalid attacker ends the call before any component lookup.
            if (attackGameObj.Valid == false)
            {
                return;
            }
            // A Weapon on the attacker is used directly; otherwise a bullet's ownerWeapon is used.
            // If there is no weapon, or the weapon has no EPVExpertObjectLanding, no effect is
            // requested.
            var weapon = attackGameObj.getComponent<Weapon>();
            if (weapon == null)
            {
                var bullet = attackGameObj.getComponent<BulletBase>();
                if (bullet != null)
                {
                    weapon = bullet.ownerWeapon;
                }
            }
            if (weapon != null)
            {
                var effector = weapon.GameObject.getComponent<EPVExpertObjectLanding>();
                if (effector != null)
                {
                    effector.request(attackGameObj, GameObject, pos, dir, norm, MaterialId.Index);
                }
            }
        }

        protected bool isHitStartCommon(Hit attackHit)
        {
            // IsSkipHitFromPlayer takes precedence: when it is set, only attacks not owned by the
            // player pass, and IsOnlyHitFromPlayer is never checked. With neither flag set, every
            // hit passes.
            if (IsSkipHitFromPlayer)
            {
                GameObject playerObj = GameManager.getPlayer();
                if (Collision.HitController.getAttackOwner(attackHit.AttackGameObject) == playerObj)
                {
                    return false;
                }
                return true;
            }
            else if (IsOnlyHitFromPlayer)
            {
                GameObject playerObj = GameManager.getPlayer();
                if (Collision.HitController.getAttackOwner(attackHit.AttackGameObject) == playerObj)
                {
                    return true;
                }
                return false;
            }

            return true;
        }
    }
}
