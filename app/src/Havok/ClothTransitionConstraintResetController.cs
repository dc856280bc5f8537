/*
 * Drives a cloth constraint modifier from sequence tracks. On awake it walks up the transform
 * chain from this object to find the nearest SequenceController. Each update it builds one
 * ClothTransitionConstraintModifier, bound to the object's Cloth, the first time the cloth is
 * valid and physics-ready. It then visits the controller's HavokClothResetTrack objects and, for
 * each one with positive weight, sets the modifier's mode and queues it on the cloth. Without a
 * controller or a usable cloth, update does nothing.
 */
using via;
using via.attribute;
using via.havok;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]
    public class ClothTransitionConstraintResetController : DoomsUpdater
    {
        private ClothTransitionConstraintModifier _reset;
        private SequenceController SequenceController;

        public string ConstraintName;
        private HavokClothResetTrack Track = new HavokClothResetTrack();

        protected override void doAwake()
        {
            base.doAwake();

            var transform = GameObject.Transform;
            if (transform == null)
            {
                return;
            }

            // The walk starts at this object's own transform, so a SequenceController here wins
            // over one on an ancestor. If none is found the field stays null, and doUpdate returns
            // early on every frame.
            for (; transform != null; transform = transform.Parent)
            {
                SequenceController = transform.GameObject.getComponent<SequenceController>();
                if (SequenceController != null)
                {
                    return;
                }
            }
        }

        protected override void doUpdate()
        {
            if (SequenceController == null)
            {
                return;
            }

            var cloth = GameObject.getComponent<via.havok.Cloth>();
            if (cloth != null && cloth.Valid && cloth.PhysicsValid)
            {
                // The modifier is built only once and then reused. ConstraintName is read only at
                // that moment, so later changes to the field have no effect on it.
                if (_reset == null)
                {
                    _reset = new ClothTransitionConstraintModifier();
                    _reset.setConstraintNameCount(1);
                    _reset.ConstraintName[0] = ConstraintName;
                    _reset.setupCloth(cloth);
                    _reset.setMode(ClothTransitionConstraintModifier.Mode.Constraint);
                }
            }
            else
            {
                return;
            }

            // Track objects with zero or negative weight are skipped. Each visited track re-queues
            // the same modifier, with its mode set from that track.
            SequenceController.foreachTrackObjAtAllLayers<HavokClothResetTrack>(Track, obj => {
                if (obj.Weight <= 0f)
                {
                    return;
                }

                // A true isReset queues the modifier in ResetPosition mode, otherwise in
                // Constraint mode. The mode is always set before addTaskModifier is called.
                if (obj.isReset)
                {
                    _reset.setMode(ClothTransitionConstraintModifier.Mode.ResetPosition);
                    cloth.addTaskModifier(_reset);
                }
                else
                if (obj.isReset == false)
                {
                    _reset.setMode(ClothTransitionConstraintModifier.Mode.Constraint);
                    cloth.addTaskModifier(_reset);
                }
            });
        }
    }
}
