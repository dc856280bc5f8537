/*
 * Drives a right-hand limb constraint that holds the hand on a grab point animated by the motion
 * system. setup stores the controller, reads the right-hand parameter, fetches MotionManager,
 * Motion and the R_Hand joint, and takes a rest offset from reference layer 2 before building or
 * reinitializing the LimbConstraint; any failure resets the fields to defaults. Each lateUpdate
 * advances the blend and, while it is above the minimum, re-aims the constraint at the HandAdd_O
 * joint on layer 3. Activation and deactivation flip the bStart and bEnd FSM flags on layer 3, and
 * doDelete forces bEnd before dropping references.
 */
using via;
using via.attribute;
using via.motion;

using static via.math;

namespace app.Em3000.IK
{
    internal class ProcessRightHand : ProcessBase
    {
        /// <summary>
        /// Hashes of names used in the motion system; they must match the joint and FSM variable
        /// names there.
        /// </summary>
        private static readonly    uint         HashRHand     = str.makeHash("R_Hand");
        /// <summary>
        /// HandAdd_O is looked up by hash on every late update, and its world matrix on layer 3
        /// becomes the grab target.
        /// </summary>
        private static readonly    uint         HashHandAdd   = via.str.makeHash("HandAdd_O");
        private static readonly    uint         HashBStart    = via.str.makeHash("bStart");
        private static readonly    uint         HashBEnd      = via.str.makeHash("bEnd");
        /// <summary>
        /// Layer 3 holds the grab motion, and layer 2 is read once for the rest pose offset.
        /// </summary>
        private const int LayerIndex = 3;
        private const int ReferenceLayerIndex = 2;
        /// <summary>
        /// The same Euler order is used for the setup offset and the per-frame offset, so both
        /// angle sets are in the same convention.
        /// </summary>
        private const via.math.RotationOrder OffsetRotationOrder = via.math.RotationOrder.ZXY;

        protected override bool IsConstraint { get { return MyController.Status.IsRightIKConstraint; } }

        private Em8000RightHandParameter        MyParameter;
        private MotionManager                   MyMotionManager;
        private Motion                          MyMotion;
        private Joint                           MyTargetJoint;

        internal override void lateUpdate()
        {
            // Skipped only when fully off and already at zero, so a fade-out still plays to its
            // end.
            if (!IsActive && MyTransition.Equals(TransitionMin))
            {
                return;
            }

            updateTransition();
            if (MyTransition.Equals(TransitionMin))
            {
                return;
            }

            // Em3000へのつかまり関連のコンストレイントからMotionのつかまり用APIを使用した方法に変更
            int wpId = MyController.ActionController.myMotion.getJointIndexByNameHash(HashHandAdd);
            // The joint index comes from the action controller's motion, but the matrix is read
            // from layer 3 specifically, so the target follows the grab layer.
            mat4 handAdd_O = MyController.ActionController.myMotion.Layer[LayerIndex].getWorldMatrix(wpId);
            // The target's world position is turned by the hand joint's current rotation before it
            // is used as the joint offset.
            var offsetPos = via.vector.transform(MathEx.getPosition(handAdd_O), MyTargetJoint.Rotation);
            var offsetRot3f = via.quaternion.eulerAngle(MathEx.getRotation(handAdd_O), OffsetRotationOrder);

            MyLimbConstraint.setJointOffset(MyTargetJoint, offsetPos, offsetRot3f);
            // The offset is set first so that the update at the current blend weight already uses
            // this frame's target.
            MyLimbConstraint.update(MyTransition);

        }

        internal override void doDelete()
        {
            base.doDelete();
            // MyMotionManager is null only when commonSetup was never reached or doDelete already
            // ran. deleteLimbConstraint leaves it set, so a setup that failed later than that
            // still sends bEnd here.
            if (MyMotionManager != null)
            {
                // Sets the end flag at teardown so the motion FSM leaves the grab state.
                MyMotionManager.setBoolToMotionFsmVariable(HashBEnd, true, LayerIndex, false);
            }
            MyParameter = null;
            MyMotionManager = null;
            MyMotion = null;
            MyTargetJoint = null;
        }

        protected override void setActiveProcess()
        {
            base.setActiveProcess();
            // Start and end are always set as opposite values, so the FSM never sees both set at
            // once.
            MyMotionManager.setBoolToMotionFsmVariable(HashBStart, true, LayerIndex, false);
            MyMotionManager.setBoolToMotionFsmVariable(HashBEnd, false, LayerIndex, false);
        }

        protected override void setDeactivateProcess()
        {
            base.setDeactivateProcess();
            // Mirrors setActiveProcess: start is cleared and end is raised, so the grab layer is
            // told to finish.
            MyMotionManager.setBoolToMotionFsmVariable(HashBStart, false, LayerIndex, false);
            MyMotionManager.setBoolToMotionFsmVariable(HashBEnd, true, LayerIndex, false);
        }

        /// <summary>
        /// Returns true only when the parameter exists and setupLimbConstraint leaves the process
        /// active. On every other path the state is reset and false is returned. The controller is
        /// stored first because isEnableSetup reads it.
        /// </summary>
        internal bool setup(Em8000HandIKController ikController)
        {
            MyController = ikController;

            if (isEnableSetup())
            {
                if (commonSetup(MyController.RightHandParameter))
                {
                    return true;
                }
            }
            else
            {
                via.debug.errorLine("[Em8000IKController][ProccessRightHand][setup]wrong input in switch( type)");
            }

            deleteLimbConstraint();
            return false;
        }

        private bool isEnableSetup()
        {
            if (MyController.RightHandParameter == null)
            {
                via.debug.errorLine("[Em8000IKController][ProccessRightHand][isEnableSetup]wrong input in switch( type)");
                return false;
            }

            return true;
        }

        private bool commonSetup(Em8000RightHandParameter param)
        {
            MyTransitionChangeTimeDefault = param.TransitionChangeTime;
            MyTransitionChangeTime = MyTransitionChangeTimeDefault;
            MyCharacterJointType      = param.CharacterJointType;

            // MotionManager is used without a null check; the object must have one.
            MyMotionManager = MyController.GameObject.getComponent<MotionManager>();
            MyMotion        = MyController.GameObject.getComponent<Motion>();
            MyTargetJoint   = MyController.GameObject.Transform.getJointByHash(HashRHand);

            // Em3000へのつかまり関連のコンストレイントからMotionのつかまり用APIを使用した方法に変更
            MyMotionManager.prepareForReference();
            vec3 offsetPos;
            Quaternion offsetRot;
            // The rest offset comes from reference layer 2, after prepareForReference, and becomes
            // the constraint's initial offset and angle. Per-frame offsets from lateUpdate replace
            // it later.
            MyMotionManager.calcWorldPosRot(HashRHand, ReferenceLayerIndex, out offsetPos, out offsetRot);
            vec3 offsetRot3f = via.quaternion.eulerAngle(offsetRot, OffsetRotationOrder);

            MyOffset = offsetPos;
            MyAngle = offsetRot3f;

            TransitionMax = param.TransitionMax;
            MyParameter = param;

            return setupLimbConstraint();
        }

        private bool setupLimbConstraint()
        {
            GameObject target = MyController.GameObject;

            // With no hand joint, setup fails and the caller resets everything.
            if (MyTargetJoint == null)
            {
                return false;
            }

            // Em3000へのつかまり関連のコンストレイントからMotionのつかまり用APIを使用した方法に変更
            if (MyLimbConstraint == null)
            {
                MyLimbConstraint = new Humanoid.LimbConstraint(target, MyCharacterJointType, MyTargetJoint, MyOffset, MyAngle);

                setActivation(true);
            }
            else
            {
                MyLimbConstraint.initialize(target, MyCharacterJointType, MyTargetJoint, MyOffset, MyAngle);
                setActivation(true);
            }
            // The result is whatever IsActive reports after setActivation(true), so setup fails if
            // activation does not take effect.
            return IsActive;
        }

        /// <summary>
        /// Resets everything setup may have filled to fixed defaults (0.1 change time, HandR, zero
        /// offset and angle, zero transition) and deactivates. MyMotionManager and MyMotion are
        /// left as they were.
        /// </summary>
        private void deleteLimbConstraint()
        {
            MyParameter = null;
            MyLimbConstraint = null;
            MyTargetJoint = null;
            MyTransitionChangeTimeDefault = 0.1f;
            MyTransitionChangeTime = MyTransitionChangeTimeDefault;
            MyCharacterJointType = Humanoid.LimbType.HandR;
            MyOffset = vec3.Zero;
            MyAngle = vec3.Zero;
            MyTransition = 0;
            // Restores the default blend maximum that commonSetup may have lowered.
            TransitionMax = 1.0f;

            setActivation(false);

        }
    }
}
