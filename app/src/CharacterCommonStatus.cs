/*
 * Collects a character's status from sibling components on its game object into read-only queries
 * about health, the current action, grappling, motion and damage reactions. Component references
 * are cached in doAwake, except the event action controller, which is looked up in doStart, so
 * queries that depend on it return false before Start. Most queries fall back to a default when
 * their source component is missing, but the health queries read the damage controller directly.
 * On every lateUpdate two damage-reaction flags are copied from the sequence controller's
 * highest-weight damage track, and isEnableDamageReaction chooses between them.
 */
namespace app
{
    public class CharacterCommonStatus : DoomsBehavior
    {
        protected ObjectLabel Label;

        protected CommandActionController CommandAction;

        protected DamageController DamageController;

        protected SequenceController SequenceController;

        protected EventActionController EventActionController;

        protected GameEventActionController GameEventActionController;

        protected MotionManager MotionManager;

        private StampController Stamp;

        /// <summary>
        /// Passed to the sequence controller on every lateUpdate together with the callback that
        /// copies the damage-reaction flags.
        /// </summary>
        private app.SequenceTrackObject.DamageTrack DamageTrack = new app.SequenceTrackObject.DamageTrack();

        public virtual bool IsActionCancelable
        {
            get { return (this.SequenceController != null) && this.SequenceController.IsActionCancelable; }
        }

        /// <summary>
        /// True only when an event action controller exists, its active target behavior is a
        /// GrappleBase and that behavior reports isGrapple; any missing link yields false.
        /// </summary>
        public bool IsGrapple
        {
            get
            {
                if (this.EventActionController != null) {
                    GrappleBase grapple = this.EventActionController.getActiveTargetBhv<GrappleBase>();
                    if (grapple != null) {
                        return grapple.isGrapple;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Also requires the motion manager to be running an external task, so a grapple without
        /// one reports false.
        /// </summary>
        public bool IsGrappleMotion
        {
            get
            {
                if (!this.isSetMotionExternalTask) {
                    return false;
                }
                return this.IsGrapple;
            }
        }

        public bool isSetMotionExternalTask
        {
            get { return (this.MotionManager != null) && this.MotionManager.isSetExternalTask; }
        }

        public bool isEventActionActive
        {
            get { return (this.EventActionController != null) && this.EventActionController.isActive; }
        }

        public virtual bool IsDamage
        {
            get { return false; }
        }

        public virtual bool IsDamageAction
        {
            get { return false; }
        }

        public virtual bool IsDead
        {
            get { return this.isHealthZero; }
        }

        public virtual bool IsDeadAction
        {
            get { return false; }
        }

        /// <summary>
        /// During an active event action that is not a grapple, only the permit flag counts;
        /// otherwise reactions are on unless forbidden. For example, with an active non-grapple
        /// event, permit false and forbid false, the result is false, while the same flags outside
        /// any event give true.
        /// </summary>
        public virtual bool isEnableDamageReaction
        {
            get
            {
                if ((this.EventActionController != null) && this.EventActionController.isActive && !this.IsGrapple) {
                    return this.isPermitEventDamageReaction;
                }
                return !this.isForbidDamageReaction;
            }
        }

        /// <summary>
        /// Unlike the other queries, this and the next three read DamageController without a null
        /// check, so the object needs one; IsDead also goes through isHealthZero.
        /// </summary>
        public float maxHealth
        {
            get { return this.DamageController.maxHealth; }
        }

        public float health
        {
            get { return this.DamageController.health; }
        }

        public float normalizedHealth
        {
            get { return this.DamageController.normalizedHealth; }
        }

        public bool isHealthZero
        {
            get { return this.DamageController.isDead; }
        }

        public virtual int baseLayer
        {
            get { return 0; }
        }

        public virtual bool isInWaterArea
        {
            get { return false; }
        }

        public virtual float maxEnterWaterAreaHeight
        {
            get { return 0f; }
        }

        public virtual bool isSpoutRisotto
        {
            get { return false; }
        }

        /// <summary>
        /// A character without a stamp controller is always ready to save.
        /// </summary>
        public virtual bool isReadyToSave
        {
            get { return (this.Stamp == null) || this.Stamp.isReadyToSave; }
        }

        /// <summary>
        /// Both flags are set only by the lateUpdate callback and stay false until it first runs.
        /// </summary>
        protected bool isForbidDamageReaction { get; private set; }

        protected bool isPermitEventDamageReaction { get; private set; }

        public bool IsCurrentAction(int actionNo)
        {
            return (this.CommandAction != null) && (this.CommandAction.isCurrentAction(actionNo));
        }

        public bool IsCurrentAction(app.ActionCode code)
        {
            return (this.CommandAction != null) && (this.CommandAction.isCurrentAction(code));
        }

        /// <summary>
        /// Unlike IsCurrentAction, this defaults to permissive: no command controller or no current
        /// action means any next action is allowed.
        /// </summary>
        public bool IsActionPermittedToNext(int nextActionNo)
        {
            return (this.CommandAction == null) || (this.CommandAction.currentAction == null) || (this.CommandAction.currentAction.isPermitToNext(nextActionNo));
        }

        public bool IsActionPermittedToNext(app.ActionCode next)
        {
            return (this.CommandAction == null) || (this.CommandAction.currentAction == null) || (this.CommandAction.currentAction.isPermitToNext(next));
        }

        protected override void doAwake()
        {
            base.doAwake();
            this.Label = this.GameObject.getComponent<ObjectLabel>();
            this.CommandAction = this.GameObject.getComponent<CommandActionController>();
            this.DamageController = this.GameObject.getComponent<DamageController>();
            this.SequenceController = this.GameObject.getComponent<SequenceController>();
            this.MotionManager = this.GameObject.getComponent<MotionManager>();
            this.Stamp = this.GameObject.getComponent<StampController>();
            // A missing game event action controller is created here, so this field is filled
            // after Awake even when the other lookups may return null.
            this.GameEventActionController = this.GameObject.getSameComponent<GameEventActionController>();
            if (this.GameEventActionController == null) {
                this.GameEventActionController = this.GameObject.createComponent<GameEventActionController>();
            }
            return;
        }

        protected override void doStart()
        {
            base.doStart();
            this.EventActionController = this.GameObject.getComponent<EventActionController>();
            return;
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            // Without a sequence controller, or when the callback is not invoked, the flags keep
            // their previous values.
            if (this.SequenceController != null) {
                this.SequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.DamageTrack>(0, this.DamageTrack, (app.SequenceTrackObject.DamageTrack track) => {
                    this.isForbidDamageReaction = track.IsForbidDamageReaction;
                    this.isPermitEventDamageReaction = track.IsPermitEventDamageReaction;
                });
            }
            return;
        }

        public CharacterCommonStatus()
        {
            return;
        }
    }
}
