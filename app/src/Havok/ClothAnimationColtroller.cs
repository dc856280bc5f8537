/*
 * Each frame before the Havok step, this decides whether the cloth on this object follows
 * animation or simulation, and it pushes that choice and the skeleton-blend settings into the
 * Cloth component. doAwake searches upward from this object's own transform for the nearest
 * SequenceController and, in a separate walk, for the nearest Motion. onUpdateBeforeHavok needs
 * the sequence controller and a valid, physics-valid Cloth, and it builds one
 * ClothTransitionConstraintModifier the first time both exist. The mode starts as Simulation.
 * Motion layer physics flags can override it, and any weighted animation track overrides it again.
 * updateAnimation then compares the result with last frame's mode, and the skeleton blend tracks
 * are applied after that.
 */
using System;
using via.attribute;
using via.havok;
using via.motion;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]    
    public class ClothAnimationColtroller : DoomsBehavior, IHavokCollider
    {
        /// <summary>
        /// Mode applied on the previous call; updateAnimation compares against it to detect a
        /// switch between Simulation and AnimationEvent.
        /// </summary>
        private HavokClothAnimationTrack.Mode _AnimationModeOld;
        /// <summary>
        /// Created lazily in onUpdateBeforeHavok once the cloth is valid, and reused afterwards;
        /// updateAnimation dereferences it, so it is only reached after that setup has run.
        /// </summary>
        private ClothTransitionConstraintModifier _reset;
        /// <summary>
        /// Handed to foreachTrackObjAtAllLayers; the callback then receives animation track objects
        /// carrying Weight and mode.
        /// </summary>
        private HavokClothAnimationTrack AnimationTrack = new HavokClothAnimationTrack();
        /// <summary>
        /// Handed to foreachTrackObjAtAllLayers; each skeleton blend track object it yields goes to
        /// updateSkeletonBlend.
        /// </summary>
        private HavokClothSkeletonBlendTrack SkeletonBlendTrack = new HavokClothSkeletonBlendTrack();
        private SequenceController SequenceController;
        private Motion Motion;
        /// <summary>
        /// Copied into the modifier's single ConstraintName slot when the modifier is built;
        /// changing it afterwards does not reach an already built modifier.
        /// </summary>
        public String ConstraintName;

        /// <summary>
        /// Single-bit values 1, 2, 4 and 8 so they can be OR-combined in GroupFlag; for example,
        /// Group0|Group2 is 5, which matches node flags of 4 because 5 &amp; 4 is not zero.
        /// </summary>
        public enum PhysicsGroup
        {
            None = 0,
            Group0 = 1 << 0,
            Group1 = 1 << 1,
            Group2 = 1 << 2,
            Group3 = 1 << 3
        }

        /// <summary>
        /// Mask tested against each motion node's PhysicsGroupFlags; with None (0) the test never
        /// passes, so motion layers can only yield Simulation.
        /// </summary>
        public PhysicsGroup GroupFlag;

        protected override void doAwake()
        {
            base.doAwake();

            var g = base.GameObject;
            var t = g.Transform;

            // Without a transform, both lookups are skipped and SequenceController stays null,
            // which makes onUpdateBeforeHavok return immediately.
            if (t == null)
                return;

            // The walk starts at this object itself, so a SequenceController here wins over one on
            // an ancestor; it stops at the first one found.
            for (var parentTransform = t; parentTransform != null; parentTransform = parentTransform.Parent)
            {
                SequenceController = parentTransform.GameObject.getComponent<SequenceController>();
                if (SequenceController != null)
                    break;
            }

            var transform = base.GameObject.Transform;
            if (transform == null)
                return;

            // Independent of the walk above, so Motion and SequenceController may come from
            // different ancestors.
            for (var parentTransform = transform; parentTransform != null; parentTransform = parentTransform.Parent)
            {
                Motion = parentTransform.GameObject.getComponent<Motion>();
                if (Motion != null)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs once per skeleton blend track object; when several have positive weight, each
        /// writes in turn and the last one visited wins. A mode outside the four handled values
        /// only updates the blend value.
        /// </summary>
        private void updateSkeletonBlend(HavokClothSkeletonBlendTrack obj)
        {
            var cloth = base.GameObject.getComponent<Cloth>();

            if (obj.Weight <= 0.0f)
                return;

            var mode = obj.mode;
            cloth.SkeletonBufferToCurrentBlend = obj.blend;

            if (mode == HavokClothSkeletonBlendTrack.Mode.None)
            {
                cloth.setSkeletonBlendStatus(Cloth.SkeletonBlendStatus.Off);
            }
            else if (mode == HavokClothSkeletonBlendTrack.Mode.AnimationToCurrent)
            {
                cloth.setSkeletonBlendStatus(Cloth.SkeletonBlendStatus.AnimationToCurrent);
            }
            else if (mode == HavokClothSkeletonBlendTrack.Mode.SimulationToCurrent)
            {
                cloth.setSkeletonBlendStatus(Cloth.SkeletonBlendStatus.SimulationToCurrent);
            }
            else if (mode == HavokClothSkeletonBlendTrack.Mode.BindToCurrent)
            {
                cloth.setSkeletonBlendStatus(Cloth.SkeletonBlendStatus.BindToCurrent);
            }
        }

        /// <summary>
        /// AnimationEvent and Animation both put the modifier in AnimationEvent mode, and
        /// Simulation uses FromAnimationRig; the modifier is added to the cloth again on every call
        /// for these three modes. An animation status change happens only on a real transition:
        /// Simulation to AnimationEvent gives ToAnimationEvent, and AnimationEvent to Simulation
        /// gives FromAnimationEvent. Moves into or out of Animation trigger neither.
        /// </summary>
        private void updateAnimation(HavokClothAnimationTrack.Mode mode)
        {
            var cloth = base.GameObject.getComponent<Cloth>();
            if (mode == HavokClothAnimationTrack.Mode.AnimationEvent)
            {
                if (_AnimationModeOld == HavokClothAnimationTrack.Mode.Simulation)
                {
                    cloth.setAnimationStatus(Cloth.AnimationStatus.ToAnimationEvent);
                }
                _reset.setMode(ClothTransitionConstraintModifier.Mode.AnimationEvent);
                cloth.addTaskModifier(_reset);
            }
            else if (mode == HavokClothAnimationTrack.Mode.Animation)
            {
                _reset.setMode(ClothTransitionConstraintModifier.Mode.AnimationEvent);
                cloth.addTaskModifier(_reset);
            }
            else if (mode == HavokClothAnimationTrack.Mode.Simulation)
            {
                if (_AnimationModeOld == HavokClothAnimationTrack.Mode.AnimationEvent)
                {
                    cloth.setAnimationStatus(Cloth.AnimationStatus.FromAnimationEvent);
                }
                _reset.setMode(ClothTransitionConstraintModifier.Mode.FromAnimationRig);
                cloth.addTaskModifier(_reset);
            }

            // Recorded for every mode, including ones not handled above, so the next transition
            // test compares against this call.
            _AnimationModeOld = mode;
        }

        public void onUpdateBeforeHavok()
        {
            if (SequenceController == null)
                return;

            var cloth = base.GameObject.getComponent<Cloth>();
            if (cloth != null && cloth.Valid && cloth.PhysicsValid)
            {
                // One-time setup: one constraint name, bound to this cloth, started in Offline
                // mode and requested before any per-frame mode is applied.
                if (_reset == null)
                {
                    _reset = new ClothTransitionConstraintModifier();
                    _reset.setConstraintNameCount(1);
                    _reset.ConstraintName[0] = ConstraintName;
                    _reset.setupCloth(cloth);
                    _reset.setMode(ClothTransitionConstraintModifier.Mode.Offline);
                    _reset.request();
                }
            }
            else
            {
                // An invalid cloth leaves before any mode work, so _AnimationModeOld keeps its
                // value from the last valid frame.
                return;
            }

            // Stays Simulation when there is no Motion, no layer has a highest-weight node, and no
            // animation track has positive weight.
            var mode = HavokClothAnimationTrack.Mode.Simulation;

            if (Motion != null)
            {
                // Each layer that has a node overwrites mode, so the last such layer decides; if
                // layer 0 matches the mask and layer 1 does not, the result is Simulation.
                for (var i = 0; i < Motion.getLayerCount(); ++i)
                {
                    var layer = Motion.Layer[i];
                    var node = layer.HighestWeightMotionNode;
                    if (node != null)
                    {
                        var physicsGroupFlags = node.PhysicsGroupFlags;

                        if ((physicsGroupFlags & (int)GroupFlag) != 0)
                        {
                            mode = HavokClothAnimationTrack.Mode.AnimationEvent;
                        }
                        else
                        {
                            mode = HavokClothAnimationTrack.Mode.Simulation;
                        }
                    }
                }
            }

            // Any animation track object with positive weight overrides the motion-derived mode,
            // and the last one visited wins.
            SequenceController.foreachTrackObjAtAllLayers(AnimationTrack, (obj) =>
            {
                if (obj.Weight <= 0.0f)
                    return;

                mode = obj.mode;
            });

            updateAnimation(mode);

            // Skeleton blend is applied after the animation mode has been pushed for this frame.
            SequenceController.foreachTrackObjAtAllLayers(SkeletonBlendTrack, (obj) =>
            {
                updateSkeletonBlend(obj);
            });
        }

        /// <summary>
        /// The IHavokCollider callbacks are implemented as no-ops.
        /// </summary>
        public void onHavokContact(HavokContactEvent contactEvent)
        { }

        public void onHavokSeparate(HavokSeparateEvent separateEvent)
        { }

        public void onHavokOverlapping(HavokOverlappingEvent overlappingEvent)
        { }

        public void onHavokContactSolve(HavokContactSolveEvent ev)
        { }
    }
}
