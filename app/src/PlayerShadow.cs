/*
 * Each late update, poses this game object's joints to match the joints with the same hashes on
 * its parent Transform. Most joints copy local position and rotation directly. Shoulders take the
 * original local transform from a PlayerUpperVerticalRotate found in a parent, falling back to the
 * parent joint's local values. When that component has a positive transformRate, the upper arms
 * are aimed at the parent's forearms and the forearms copy world position and rotation; otherwise
 * the arms also copy local values. References are fetched in doStart, so lateUpdate depends on
 * doStart having run first.
 */
using System;
using via;
using via.attribute;

namespace app {
    /// <summary>追従して移動するオブジェクト用。親オブジェクトのトランスフォームコピー。</summary>
    [UpdateOrder(120)]
    [MenuCategory("Behavior/Player/")]
    public class PlayerShadow : DoomsBehavior {
        /// <summary>
        /// Joints whose local position and rotation are copied from the parent every frame; any
        /// hash missing on either side is skipped.
        /// </summary>
        private readonly UInt32[] LocalCopyJointHashes = {
            HumanJoint.Hash.root,
            HumanJoint.Hash.Hip,
            HumanJoint.Hash.L_Thigh,
            HumanJoint.Hash.L_Shin,
            HumanJoint.Hash.L_Foot,
            HumanJoint.Hash.L_Toe,
            HumanJoint.Hash.R_Thigh,
            HumanJoint.Hash.R_Shin,
            HumanJoint.Hash.R_Foot,
            HumanJoint.Hash.R_Toe,
            HumanJoint.Hash.Waist,
            HumanJoint.Hash.Stomach,
            HumanJoint.Hash.Chest,
            HumanJoint.Hash.Neck,
            HumanJoint.Hash.Head,
            HumanJoint.Hash.L_Hand,
            HumanJoint.Hash.L_IndexF1,
            HumanJoint.Hash.L_IndexF2,
            HumanJoint.Hash.L_IndexF3,
            HumanJoint.Hash.L_MiddleF1,
            HumanJoint.Hash.L_MiddleF2,
            HumanJoint.Hash.L_MiddleF3,
            HumanJoint.Hash.L_Palm,
            HumanJoint.Hash.L_PinkyF1,
            HumanJoint.Hash.L_PinkyF2,
            HumanJoint.Hash.L_PinkyF3,
            HumanJoint.Hash.L_RingF1,
            HumanJoint.Hash.L_RingF2,
            HumanJoint.Hash.L_RingF3,
            HumanJoint.Hash.L_Thumb1,
            HumanJoint.Hash.L_Thumb2,
            HumanJoint.Hash.L_Thumb3,
            HumanJoint.Hash.R_Hand,
            HumanJoint.Hash.R_IndexF1,
            HumanJoint.Hash.R_IndexF2,
            HumanJoint.Hash.R_IndexF3,
            HumanJoint.Hash.R_MiddleF1,
            HumanJoint.Hash.R_MiddleF2,
            HumanJoint.Hash.R_MiddleF3,
            HumanJoint.Hash.R_Palm,
            HumanJoint.Hash.R_PinkyF1,
            HumanJoint.Hash.R_PinkyF2,
            HumanJoint.Hash.R_PinkyF3,
            HumanJoint.Hash.R_RingF1,
            HumanJoint.Hash.R_RingF2,
            HumanJoint.Hash.R_RingF3,
            HumanJoint.Hash.R_Thumb1,
            HumanJoint.Hash.R_Thumb2,
            HumanJoint.Hash.R_Thumb3,
        };

        /// <summary>
        /// Shoulders copied from the original local values reported by UpperVerticalRotate when it
        /// provides them, instead of straight from the parent.
        /// </summary>
        private readonly UInt32[] ResetJointHashes = {
            HumanJoint.Hash.L_Shoulder,
            HumanJoint.Hash.R_Shoulder,
        };

        /// <summary>
        /// Forearms, copied in world space when the upper arms are re-aimed and in local space
        /// otherwise.
        /// </summary>
        private readonly UInt32[] WorldCopyJointHashes = {
            HumanJoint.Hash.L_Forearm,
            HumanJoint.Hash.R_Forearm,
        };

        /// <summary>
        /// May be null when no parent has the component; then the shoulders fall back to the parent
        /// joint and the arms use the local-copy branch.
        /// </summary>
        private PlayerUpperVerticalRotate UpperVerticalRotate;
        private Transform ParentTransform;
        private Transform Transform;


        protected override void doStart() {
            base.doStart();

            UpperVerticalRotate = Util.getComponentInParent<PlayerUpperVerticalRotate>(base.GameObject);
            Transform = base.GameObject.Transform;
            ParentTransform = Transform.Parent;
        }

        public override void lateUpdate() {
            foreach (var hash  in LocalCopyJointHashes)
                copyJointLocalTransform(hash);

            foreach (var hash in ResetJointHashes) {
                var joint = Transform.getJointByHash(hash);
                if (joint == null)
                    continue;

                var position = vec3.Zero;
                var rotation = Quaternion.Identity;
                // The fallback runs when there is no component or getOriginalLocalTransform
                // returns false; a shoulder missing on the parent then keeps its current pose.
                if (UpperVerticalRotate == null || !UpperVerticalRotate.getOriginalLocalTransform(hash, ref position, ref rotation)) {
                    var parentJoint = ParentTransform.getJointByHash(hash);
                    if (parentJoint == null)
                        continue;

                    position = parentJoint.LocalPosition;
                    rotation = parentJoint.LocalRotation;
                }
                joint.LocalPosition = position;
                joint.LocalRotation = rotation;
            }

            // Forearm world poses are written after both upper arms are rotated, so each forearm
            // ends at the world pose read from the parent's forearm at that point.
            if (UpperVerticalRotate != null && UpperVerticalRotate.transformRate > 0) {
                calcUpperArmRotation(HumanJoint.Hash.L_UpperArm, HumanJoint.Hash.L_Forearm, true);
                calcUpperArmRotation(HumanJoint.Hash.R_UpperArm, HumanJoint.Hash.R_Forearm, false);

                foreach (var hash  in WorldCopyJointHashes) {
                    var shadow = Transform.getJointByHash(hash);
                    if (shadow == null)
                        continue;
                    var parent = ParentTransform.getJointByHash(hash);
                    if (parent == null)
                        continue;
                    shadow.Position = parent.Position;
                    shadow.Rotation = parent.Rotation;
                }
            }
            else {
                copyJointLocalTransform(HumanJoint.Hash.L_UpperArm);
                copyJointLocalTransform(HumanJoint.Hash.R_UpperArm);

                foreach (var hash in WorldCopyJointHashes)
                    copyJointLocalTransform(hash);
            }
        }

        /// <summary>
        /// Sets the shadow upper arm's world rotation from a matrix built by MathEx.makeMatrixXY.
        /// The matrix's X input is the direction from the shadow upper arm to the parent's forearm,
        /// negated on the right side; its Y input is the parent forearm's Y axis, and its
        /// translation is zero. Nothing changes if either joint is missing.
        /// </summary>
        private void calcUpperArmRotation(UInt32 upper, UInt32 fore, bool isLeft) {
            var upperJoint = Transform.getJointByHash(upper);
            var foreJoint = ParentTransform.getJointByHash(fore);
            if (upperJoint == null || foreJoint == null)
                return;

            var foreDir = foreJoint.Position - upperJoint.Position;
            var foreY = foreJoint.AxisY;
            if (!isLeft)
                foreDir = -foreDir;
            var toUpperMatrix = MathEx.makeMatrixXY(foreDir, foreY, default(vec3));
            var upperRotation = quaternion.makeRotationMatrix(toUpperMatrix);
            upperJoint.Rotation = upperRotation;
        }

        /// <summary>
        /// Copies one joint's local position and rotation from the parent's joint with the same
        /// hash; it does nothing when either side lacks that joint.
        /// </summary>
        private void copyJointLocalTransform(UInt32 hash) {
            var joint = Transform.getJointByHash(hash);
            if (joint == null)
                return;
            var parentJoint = ParentTransform.getJointByHash(hash);
            if (parentJoint == null)
                return;
            joint.LocalPosition = parentJoint.LocalPosition;
            joint.LocalRotation = parentJoint.LocalRotation;
        }
    }
}
