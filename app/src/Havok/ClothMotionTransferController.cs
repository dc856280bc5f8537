/*
 * Keeps a ClothMotionTransferModifier on this object's cloth in step with motion-transfer tracks
 * from the nearest SequenceController above it. Without a SequenceController, a modifier assigned
 * to _mod from outside is bound and added to the cloth once. With one, the modifier is created
 * lazily. Each weighted track object's settings are then copied field by field, and the modifier
 * is re-added only when at least one value changed.
 */
using app;
using via.attribute;
using via.havok;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]
    public class ClothMotionTransferController : DoomsUpdater
    {
        /// <summary>
        /// Public so a modifier can be supplied from outside; the no-sequence path uses it only
        /// when it is non-null.
        /// </summary>
        public ClothMotionTransferModifier _mod;

        private HavokClothMotionTransferTrack Track = new HavokClothMotionTransferTrack();
        private SequenceController SequenceController;
        /// <summary>
        /// Set after the one-time no-sequence setup so the modifier is not added again; nothing
        /// resets it.
        /// </summary>
        private bool _excuted;

        protected override void doAwake()
        {
            base.doAwake();

            var transform = base.GameObject.Transform;
            if (transform == null)
                return;

            // The search starts at the parent, so a SequenceController on this same object is not
            // considered.
            for (var parentTransform = transform.Parent; parentTransform != null; parentTransform = parentTransform.Parent)
            {
                SequenceController = parentTransform.GameObject.getComponent<SequenceController>();
                if (SequenceController != null)
                    return;
            }
        }

        protected override void doUpdate()
        {
            var cloth = base.GameObject.getComponent<Cloth>();
            if (SequenceController == null)
            {

                if (cloth != null && cloth.Valid && cloth.PhysicsValid)
                {
                    // シーケンスを持っていない場合の設定を行う
                    if (_mod != null && !_excuted)
                    {
                        _mod.setupCloth(cloth);
                        cloth.addTaskModifier(_mod);
                        _excuted = true;
                    }
                }
                return;
            }

            if (cloth != null && cloth.Valid && cloth.PhysicsValid)
            {
                // A modifier already present in _mod is used as it is, without setupCloth being
                // called on this path.
                if (_mod == null)
                {
                    _mod = new ClothMotionTransferModifier();
                    _mod.setupCloth(cloth);
                }
            }
            else
            {
                return;
            }

            SequenceController.foreachTrackObjAtAllLayers(Track, (obj) =>
            {
                // Track objects with zero or negative weight leave the modifier untouched.
                if (obj.Weight <= 0.0f)
                    return;

                // Set when any single field differs; for example, a change only to
                // MaxRotationSpeed still re-adds the modifier.
                var changes = false;

                if (_mod.UseDefault != obj.UseDefault)
                {
                    _mod.UseDefault = obj.UseDefault;
                    changes = true;
                }

                if (_mod.Enable != obj.Enable)
                {
                    _mod.Enable = obj.Enable;
                    changes = true;
                }

                if (_mod.EnableTranslation != obj.EnableTranslation)
                {
                    _mod.EnableTranslation = obj.EnableTranslation;
                    changes = true;
                }

                if (_mod.MinTranslationSpeed != obj.MinTranslationSpeed)
                {
                    _mod.MinTranslationSpeed = obj.MinTranslationSpeed;
                    changes = true;
                }

                if (_mod.MaxTranslationSpeed != obj.MaxTranslationSpeed)
                {
                    _mod.MaxTranslationSpeed = obj.MaxTranslationSpeed;
                    changes = true;
                }

                if (_mod.MinTranslationBlend != obj.MinTranslationBlend)
                {
                    _mod.MinTranslationBlend = obj.MinTranslationBlend;
                    changes = true;
                }

                if (_mod.MaxTranslationBlend != obj.MaxTranslationBlend)
                {
                    _mod.MaxTranslationBlend = obj.MaxTranslationBlend;
                    changes = true;
                }

                /* --- Rotation --- */
                if (_mod.EnableRotation != obj.EnableRotation)
                {
                    _mod.EnableRotation = obj.EnableRotation;
                    changes = true;
                }

                if (_mod.MinRotationSpeed != obj.MinRotationSpeed)
                {
                    _mod.MinRotationSpeed = obj.MinRotationSpeed;
                    changes = true;
                }

                if (_mod.MaxRotationSpeed != obj.MaxRotationSpeed)
                {
                    _mod.MaxRotationSpeed = obj.MaxRotationSpeed;
                    changes = true;
                }

                if (_mod.MinRotationBlend != obj.MinRotationBlend)
                {
                    _mod.MinRotationBlend = obj.MinRotationBlend;
                    changes = true;
                }

                if (_mod.MaxRotationBlend != obj.MaxRotationBlend)
                {
                    _mod.MaxRotationBlend = obj.MaxRotationBlend;
                    changes = true;
                }

                // With no differences, addTaskModifier is skipped. With several weighted tracks,
                // each one that changes a value triggers its own add.
                if (!changes)
                    return;

                // cloth is the component fetched at the top of doUpdate, captured by the lambda.
                cloth.addTaskModifier(_mod);
            });
        }
    }
}
