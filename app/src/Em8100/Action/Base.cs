/*
 * Em8100 actions get their shared component references and sequence-track queries from this base
 * class. setup resolves every component from the owner once, and derived actions such as Descend
 * and Grab read them in their Enter, Run and Exit handlers. The isSeq queries walk the sequence
 * tracks on a motion layer through foreachTrackObj, so Run handlers can react to timed sequence
 * flags frame by frame. Call setup before any handler runs.
 */
using via;
using via.physics;

namespace app.Em8100.Action
{
    /// <summary>
    /// Base of the Em8100 actions: the components of the enemy that the actions drive, looked up
    /// once at setup.
    /// </summary>
    public abstract class Base : EnemyCommandActionBase
    {
        /// <summary>
        /// All of these properties are assigned only in setup, so they keep their default values
        /// until setup has run.
        /// </summary>
        protected Em8100ActionController MyAction { get; private set; }

        protected Em8100Think MyThink { get; private set; }

        protected IEm8100Status MyStatus { get; private set; }

        protected Em8100OverrideActionController MyOverrideActionController { get; private set; }

        protected Em8100WeakController MyWeakController { get; private set; }

        protected MovementController MyMovementController { get; private set; }

        protected app.MotionManager MyMotionManager { get; private set; }

        protected SmoothAnimator MySmoothAnimator { get; private set; }

        protected ObjectEffectManager MyObjectEffectManager { get; private set; }

        protected Collision.HitController MyHitController { get; private set; }

        protected WwiseContainerApp MyWwiseContainerApp { get; private set; }

        protected RequestSetCollider MyRequestSetCollider { get; private set; }

        protected SequenceController MySequenceController { get; private set; }

        /// <summary>
        /// One instance is created with the action and handed to foreachTrackObj on every isSeqEnd
        /// call.
        /// </summary>
        private SequenceTrackObject.EnemyCommonTrack EnemyCommonTrack = new SequenceTrackObject.EnemyCommonTrack();

        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            MyAction = owner.getComponent<Em8100ActionController>();
            MyThink = owner.getComponent<Em8100Think>();
            // Unlike the other lookups, the status comes through Util.getCharacterStatus as the
            // IEm8100Status interface, not through getComponent.
            MyStatus = Util.getCharacterStatus<IEm8100Status>(owner);
            MyOverrideActionController = owner.getComponent<Em8100OverrideActionController>();
            MyWeakController = owner.getComponent<Em8100WeakController>();
            MyMovementController = owner.getComponent<MovementController>();
            MyMotionManager = owner.getComponent<app.MotionManager>();
            MySmoothAnimator = owner.getComponent<SmoothAnimator>();
            MyObjectEffectManager = owner.getComponent<ObjectEffectManager>();
            MyHitController = owner.getComponent<Collision.HitController>();
            MyWwiseContainerApp = owner.getComponent<WwiseContainerApp>();
            MyRequestSetCollider = owner.getComponent<RequestSetCollider>();
            MySequenceController = owner.getComponent<SequenceController>();
        }

        /// <summary>
        /// Whether the sequence on the layer has reached its end, as its common enemy track reports;
        /// false without a sequence controller.
        /// </summary>
        protected bool isSeqEnd(int layerIndex)
        {
            // Without a sequence controller there are no tracks to read, so the query answers
            // false.
            if (MySequenceController == null)
            {
                return false;
            }

            bool isSeqEnd = false;
            // The callback overwrites the result for each track visited, so the last track
            // decides. For example, if tracks report true and then false, the answer is false.
            MySequenceController.foreachTrackObj<SequenceTrackObject.EnemyCommonTrack>(layerIndex, EnemyCommonTrack, track =>
            {
                isSeqEnd = track.IsSeqEnd;
            });
            // Stays false when no EnemyCommonTrack is visited on the layer.
            return isSeqEnd;
        }
            /// <summary>
            /// Kept for the action's lifetime and passed to every isSeq query, like
            /// EnemyCommonTrack for isSeqEnd.
            /// </summary>
            private SequenceTrackObject.Em8100Track Em8100Track = new SequenceTrackObject.Em8100Track();

        /// <summary>
        /// Reads one flag of the Em8100 track on the layer: true while a set track has it on; false
        /// without a sequence controller.
        /// </summary>
        private bool isSeq(int layerIndex, System.Func<SequenceTrackObject.Em8100Track, bool> flag)
        {
            if (MySequenceController == null)
            {
                return false;
            }

            bool isSeq = false;
            MySequenceController.foreachTrackObj<SequenceTrackObject.Em8100Track>(layerIndex, Em8100Track, track =>
            {
                // Unlike isSeqEnd, the result here is an OR over the tracks. With tracks (set,
                // flag off) and (set, flag on), the result is true. A track that is not set never
                // counts, whatever its flag says.
                if (track.IsSet && flag(track))
                {
                    isSeq = true;
                }
            });
            return isSeq;
        }

        /// <summary>
        /// Each wrapper passes isSeq a lambda that picks one flag of the track. Descend's Run, for
        /// example, polls isSeqCollision once per frame to turn gravity back on.
        /// </summary>
        protected bool isSeqNearlyEnd(int layerIndex) { return isSeq(layerIndex, t => t.IsSeqNearlyEnd); }
        protected bool isSeqCombo(int layerIndex) { return isSeq(layerIndex, t => t.IsSeqCombo); }
        protected bool isSeqPosition(int layerIndex) { return isSeq(layerIndex, t => t.IsSeqPosition); }
        protected bool isSeqAngle(int layerIndex) { return isSeq(layerIndex, t => t.IsSeqAngle); }
        protected bool isSeqCollision(int layerIndex) { return isSeq(layerIndex, t => t.IsSeqCollision); }
        protected bool isSeqDamage(int layerIndex) { return isSeq(layerIndex, t => t.IsSeqDamage); }
        protected bool isSeqSplash(int layerIndex) { return isSeq(layerIndex, t => t.IsSeqSplash); }
    }
}
