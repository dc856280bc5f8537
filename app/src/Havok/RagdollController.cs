/*
 * Base for Havok ragdolls. At start it finds the Ragdoll component, turns its physics off, and
 * builds body-type, layer, transform, impulse and velocity modifiers bound to it. startRagdoll
 * turns physics on, sets the layer and body type, configures the keyframe and motor controllers,
 * and begins blending from animation to physics; update then advances that blend. Hits forwarded
 * by HavokController become an impulse or a velocity on one body, depending on the hit's Mode.
 * Most methods assume doStart found a Ragdoll; setEnable and reStart check for null.
 */
using via;
using via.attribute;
using via.havok;

namespace app.Havok
{
    public abstract class RagdollController : HavokController
    {
        protected Ragdoll Ragdoll;

        public LayerType Layer = LayerType.RagdollDead;
        /// <summary>
        /// Seconds to blend PhysicsBlend from 0 to 1. A value of zero or less switches straight to
        /// full physics.
        /// </summary>
        public float BlendPoseTimerMax;
        private bool IsBlendPose;

        /// <summary>
        /// Above zero, startRagdoll enables keyframe control at this strength on every body;
        /// otherwise keyframe control is turned off.
        /// </summary>
        public float KeyframeStrength;
        [DataMember] private bool IsStartRagdoll;
        [IgnoreDataMember] public bool IsDebugRagdoll;
        public bool IsSkipBodyType;

        protected BodyTypeModifier ModTypeAll;
        protected LayerModifier ModLayer;

        private BodyTransformModifier ModTransform;
        private BodyImpulseModifier ModImpulse;
        private BodyVelocityModifier ModVelocity;

        protected override void doStart()
        {
            base.doStart();

            Ragdoll = GameObject.getComponent<via.havok.Ragdoll>();
            if (Ragdoll == null)
            {
                return;
            }

            // Physics starts off, and initRagdoll relies on this state to detect the first
            // activation.
            Ragdoll.PhysicsActive = false;

            // Modifer
            ModTypeAll = new BodyTypeModifier();
            ModTypeAll.setupRagdoll(Ragdoll);

            // Modifer
            ModLayer = new LayerModifier();
            ModLayer.setupRagdoll(Ragdoll);

            // Modifer
            ModTransform = new BodyTransformModifier();
            ModTransform.setupRagdoll(Ragdoll);

            // Modifer
            ModImpulse = new BodyImpulseModifier();
            ModImpulse.setupRagdoll(Ragdoll);

            // Modifer
            ModVelocity = new BodyVelocityModifier();
            ModVelocity.setupRagdoll(Ragdoll);

            if (IsStartRagdoll)
            {
                startRagdoll();
            }
        }
        public override void update()
        {
            base.update();

            updateBlendPose();
        }

        public override void setEnable(bool flag)
        {
            if (Ragdoll == null)
            {
                return;
            }
            Ragdoll.Enabled = flag;
        }

        public override void doHitRay(Hit hit)
        {
            base.doHitRay(hit);

            setVector(hit);
        }
        public override void doHitSphere(Hit hit)
        {
            base.doHitSphere(hit);

            setVector(hit);
        }

        public override float getMass(int index)
        {
            return 1f;
        }

        public override vec3 getPosition(int index)
        {
            return vec3.Zero;
        }

        public virtual void reStart()
        {
            if (Ragdoll == null)
            {
                return;
            }

            // Turns physics and both controllers off. PhysicsBlend and the modifiers are not
            // touched.
            Ragdoll.PhysicsActive = false;
            Ragdoll.KeyframeControllerEnable = false;
            Ragdoll.MotorControllerEnable = false;
        }
        public virtual void startRagdoll()
        {
            initRagdoll((int)Layer, BodyTypeModifier.BodyType.Inertia);

            if (KeyframeStrength > 0f)
            {
                initKeyframe(true, KeyframeStrength);
            }
            else
            {
                initKeyframe(false, 0f);
            }

            initMotor(false, 0f);

            initBlendPose();
        }

        public void initLayer(int layerId)
        {
            ModLayer.LayerId = layerId;
            ModLayer.request();
        }
        protected void initRagdoll(int layerId, BodyTypeModifier.BodyType bodyType)
        {
            // Only the change from inactive to active physics re-snaps the bodies to the joint
            // pose. A call while physics is already running keeps the current body positions.
            bool restart = false;
            if (Ragdoll.PhysicsActive == false)
            {
                restart = true;
            }

            Ragdoll.PhysicsActive = true;

            // With IsSkipBodyType set, the bodies keep whatever type they already have; the
            // bodyType argument is ignored.
            if (IsSkipBodyType == false)
            {
                ModTypeAll.setBodyType(bodyType);
                ModTypeAll.request();
            }

            initLayer(layerId);

            if (restart)
            {
                initTransform();
            }
        }
        protected void initKeyframe(bool flag, float strength)
        {
            Ragdoll.KeyframeControllerEnable = flag;
            // Strength is written for body indices 0 to BodyNum-1. With zero bodies, only the
            // enable flag changes.
            for (uint i = 0; i < Ragdoll.BodyNum; i++)
            {
                Ragdoll.setKeyframeControllerStrength(i, strength);
            }
        }
        protected void initMotor(bool flag, float strength)
        {
            Ragdoll.MotorControllerEnable = flag;
            for (uint i = 0; i < Ragdoll.BodyNum; i++)
            {
                Ragdoll.setMotorControllerStrength(i, strength);
            }
        }
        protected void initTransform()
        {
            ModTransform.setToJoint();
            ModTransform.request();
        }
        protected void initBlendPose()
        {
            if (BlendPoseTimerMax > 0f)
            {
                IsBlendPose = true;
                Ragdoll.PhysicsBlend = 0f;
            }
            else
            {
                Ragdoll.PhysicsBlend = 1f;
            }
        }
        protected void updateBlendPose()
        {
            if (IsBlendPose == false)
            {
                return;
            }

            // Example: with BlendPoseTimerMax 0.5, each update adds 2 × frame time, so about 30
            // frames at 60 fps reach 1.
            Ragdoll.PhysicsBlend += 1f / BlendPoseTimerMax * Application.ElapsedSecond;

            // Clamps any overshoot to 1 and ends the blend.
            if (Ragdoll.PhysicsBlend >= 1f)
            {
                Ragdoll.PhysicsBlend = 1f;
                IsBlendPose = false;
            }
        }

        private void setVector(Hit attackHit)
        {
            // Mode 0 applies the hit vector as a linear impulse and mode 1 as a linear velocity,
            // each to the single body RigidBodyIndex. Any other mode does nothing.
            switch (attackHit.Mode)
            {
                case 0:
                    ModImpulse.setTargetIdCount(1);
                    ModImpulse.TargetId[0] = attackHit.RigidBodyIndex;
                    ModImpulse.setLinearImpulse(attackHit.Vector);
                    ModImpulse.request();

                    break;
                case 1:
                    ModVelocity.setTargetIdCount(1);
                    ModVelocity.TargetId[0] = attackHit.RigidBodyIndex;
                    ModVelocity.setLinearVelocity(attackHit.Vector);
                    ModVelocity.request();

                    break;
            }
        }
    }
}
