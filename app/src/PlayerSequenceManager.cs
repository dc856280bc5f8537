/*
 * Caches flags that the sequence track objects of the SequenceController on the same game object
 * expose, such as move, aim, attack, game-over, jog, turn and laser-sight states. Each public
 * property first calls an update method for its track group, then returns the cached value. That
 * method rebuilds the group's values only when the group's dirty flag is set, by OR-ing the flag
 * across every matching track object the controller visits. The Motion component's expression
 * callback marks every group dirty after each motion update, so the controller is queried at most
 * once per group between motion updates. Components are gathered in doAwake, the callback is
 * registered in doStart and it is unregistered in doOnDestroy.
 */
using via;
using via.attribute;
using via.motion;
using app.SequenceTrackObject;

namespace app {
    [UpdateOrder(-20)]
    [MenuCategory("Behavior/Player/")]
    public class PlayerSequenceManager : DoomsBehavior {

        /// <summary>
        /// Per-group instances handed to SequenceController.foreachTrackObj alongside each
        /// callback; each update method passes the instance of its own track type.
        /// </summary>
        private PlayerMovementTrack PlayerMovementTrack = new PlayerMovementTrack();
        private PlayerActionTrack PlayerActionTrack = new PlayerActionTrack();
        private PlayerDeadTrack PlayerDeadTrack = new PlayerDeadTrack();
        private PlayerJogTrack PlayerJogTrack = new PlayerJogTrack();
        private PlayerTurnTrack PlayerTurnTrack = new PlayerTurnTrack();
        private PlayerLaserSightTrack PlayerLaserSightTrack = new PlayerLaserSightTrack();

        /// <summary>
        /// All flags start true, so the first read of any property queries the controller even
        /// before the first motion update has fired.
        /// </summary>
        private bool IsMovementTrackDirty = true;
        private bool IsActionTrackDirty = true;
        private bool IsDeadTrackDirty = true;
        private bool IsJogTrackDirty = true;
        private bool IsTurnTrackDirty = true;
        private bool IsLaserSightTrackDirty = true;

        /// <summary>
        /// Source of the expression callback that drives dirtyAll; null when the game object has no
        /// Motion, in which case no callback is registered and the flags stay as their first read
        /// left them.
        /// </summary>
        private Motion Motion;
        /// <summary>
        /// Null means no callback is registered; set only when doStart finds a Motion and cleared
        /// again on destroy, so unregistration happens at most once.
        /// </summary>
        private int? RegisterID = null;

        /// <summary>
        /// When null, every update method leaves its group's flags false.
        /// </summary>
        private SequenceController SequenceController;

        /// <summary>
        /// All public properties follow one pattern: refresh the group if dirty, then return the
        /// cached field, so repeated reads between motion updates return the same value without
        /// re-querying the controller.
        /// </summary>
        public bool isMoveAccepted {
            get {
                updateMovementTrack();
                return IsMoveAccepted;
            }
        }
        public bool isMoveCancelAccepted {
            get {
                updateMovementTrack();
                return IsMoveCancelAccepted;
            }
        }
        public bool isLandAccepted {
            get {
                updateMovementTrack();
                return IsLandAccepted;
            }
        }
        public bool isAimAccepted {
            get {
                updateActionTrack();
                return IsAimAccepted;
            }
        }
        public bool isAimCancelAccepted {
            get {
                updateActionTrack();
                return IsAimCancelAccepted;
            }
        }
        public bool isGuardAccepted {
            get {
                updateActionTrack();
                return IsGuardAccepted;
            }
        }
        public bool isGuardCancelAccepted {
            get {
                updateActionTrack();
                return IsGuardCancelAccepted;
            }
        }
        public bool isAttackPreceded {
            get {
                updateActionTrack();
                return IsAttackPreceded;
            }
        }
        public bool isAttackAccepted {
            get {
                updateActionTrack();
                return IsAttackAccepted;
            }
        }
        public bool isReloadCompleted {
            get {
                updateActionTrack();
                return IsReloadCompleted;
            }
        }
        public bool isUseItemCompleted {
            get {
                updateActionTrack();
                return IsUseItemCompleted;
            }
        }
        public bool isGameOverStart {
            get {
                updateDeadTrack();
                return IsGameOverStart;
            }
        }
        public bool isGameOverEnd {
            get {
                updateDeadTrack();
                return IsGameOverEnd;
            }
        }
        public bool isJogEndL {
            get {
                updateJogTrack();
                return IsJogEndL;
            }
        }
        public bool isTurnEnd {
            get {
                updateTurnTrack();
                return IsTurnEnd;
            }
        }
        public bool isLaserSightActive {
            get {
                updateLaserSightTrack();
                return IsLaserSightActive;
            }
        }

        /// <summary>
        /// Backing values, reset to false at each refresh and then OR-ed with every visited track
        /// object's value.
        /// </summary>
        private bool IsMoveAccepted;
        private bool IsMoveCancelAccepted;
        private bool IsLandAccepted;

        private bool IsAimAccepted;
        private bool IsAimCancelAccepted;
        private bool IsGuardAccepted;
        private bool IsGuardCancelAccepted;
        private bool IsAttackPreceded;
        private bool IsAttackAccepted;
        private bool IsReloadCompleted;
        private bool IsUseItemCompleted;

        private bool IsGameOverStart;
        private bool IsGameOverEnd;

        private bool IsJogEndL;

        private bool IsTurnEnd;

        private bool IsLaserSightActive;


        /// <summary>
        /// Components are fetched here so that doStart can already find Motion when it registers
        /// the callback.
        /// </summary>
        protected override void doAwake() {
            base.doAwake();

            gatherComponents();
        }

        protected override void doStart() {
            base.doStart();

            if (Motion != null)
                RegisterID = Motion.registerExpression(onMotionUpdated, 0);
        }

        /// <summary>
        /// Unregistering happens before releaseComponents, because releaseComponents clears the
        /// Motion reference that unregisterExpression is called on.
        /// </summary>
        protected override void doOnDestroy() {
            base.doOnDestroy();

            if (Motion != null && RegisterID.HasValue) {
                Motion.unregisterExpression(RegisterID.Value);
                RegisterID = null;
            }

            releaseComponents();
        }

        private void onMotionUpdated(GameObject gameObject, ExpressionUpdate expressionUpdate) {
            // Only AfterUpdate invalidates the cache; any other ExpressionUpdate value is ignored.
            switch (expressionUpdate) {
            case ExpressionUpdate.AfterUpdate:
                dirtyAll();
                break;
            }
        }


        private void gatherComponents() {
            Motion = base.GameObject.getComponent<Motion>();
            SequenceController = base.GameObject.getComponent<SequenceController>();
        }

        private void releaseComponents() {
            Motion = null;
            SequenceController = null;
        }


        /// <summary>
        /// Marks groups only; nothing is recomputed until a property of that group is read.
        /// </summary>
        private void dirtyAll() {
            IsMovementTrackDirty = true;
            IsActionTrackDirty = true;
            IsDeadTrackDirty = true;
            IsJogTrackDirty = true;
            IsTurnTrackDirty = true;
            IsLaserSightTrackDirty = true;
        }

        /// <summary>
        /// Example: if the controller visits two movement track objects and only the second reports
        /// isMoveAccepted true, the result is true; if it visits none, all three flags stay false.
        /// </summary>
        private void updateMovementTrack() {
            if (!IsMovementTrackDirty)
                return;
            // The flag is cleared before querying, so when SequenceController is null the false
            // values still stay cached until the next dirtyAll.
            IsMovementTrackDirty = false;

            IsMoveAccepted = false;
            IsMoveCancelAccepted = false;
            IsLandAccepted = false;

            if (SequenceController != null)
                SequenceController.foreachTrackObj<PlayerMovementTrack>(0, PlayerMovementTrack, (track) => {
                    IsMoveAccepted |= track.isMoveAccepted;
                    IsMoveCancelAccepted |= track.isMoveCancelAccepted;
                    IsLandAccepted |= track.isLandAccepted;
                });
        }

        /// <summary>
        /// The action group refreshes all eight flags together, so reading any one action property
        /// refreshes the rest as well.
        /// </summary>
        private void updateActionTrack() {
            if (!IsActionTrackDirty)
                return;
            IsActionTrackDirty = false;

            IsAimAccepted = false;
            IsAimCancelAccepted = false;
            IsGuardAccepted = false;
            IsGuardCancelAccepted = false;
            IsAttackPreceded = false;
            IsAttackAccepted = false;
            IsReloadCompleted = false;
            IsUseItemCompleted = false;

            if (SequenceController != null)
                SequenceController.foreachTrackObj<PlayerActionTrack>(1, PlayerActionTrack, (track) => {
                    IsAimAccepted |= track.isAimAccepted;
                    IsAimCancelAccepted |= track.isAimCancelAccepted;
                    IsGuardAccepted |= track.isGuardAccepted;
                    IsGuardCancelAccepted |= track.isGuardCancelAccepted;
                    IsAttackPreceded |= track.isAttackPreceded;
                    IsAttackAccepted |= track.isAttackAccepted;
                    IsReloadCompleted |= track.isReloadCompleted;
                    IsUseItemCompleted |= track.isUseItemCompleted;
                });
        }

        /// <summary>
        /// Unlike the other groups, this one uses foreachTrackObjAtAllLayers, which takes no
        /// integer argument.
        /// </summary>
        private void updateDeadTrack() {
            if (!IsDeadTrackDirty)
                return;
            IsDeadTrackDirty = false;

            IsGameOverStart = false;
            IsGameOverEnd = false;

            if (SequenceController != null)
                SequenceController.foreachTrackObjAtAllLayers<PlayerDeadTrack>(PlayerDeadTrack, (track) => {
                    IsGameOverStart |= track.isGameOverStart;
                    IsGameOverEnd |= track.isGameOverEnd;
                });
        }

        /// <summary>
        /// Gives the flag for the jog group, refreshed on the same dirty-flag rule as the other
        /// groups.
        /// </summary>
        private void updateJogTrack() {
            if (!IsJogTrackDirty)
                return;
            IsJogTrackDirty = false;

            IsJogEndL = false;

            if (SequenceController != null)
                SequenceController.foreachTrackObj<PlayerJogTrack>(0, PlayerJogTrack, (track) => {
                    IsJogEndL |= track.isJogEndL;
                });
        }

        /// <summary>
        /// The turn group follows the same lazy refresh and also passes 0 as the first argument.
        /// </summary>
        private void updateTurnTrack() {
            if (!IsTurnTrackDirty)
                return;
            IsTurnTrackDirty = false;

            IsTurnEnd = false;

            if (SequenceController != null)
                SequenceController.foreachTrackObj<PlayerTurnTrack>(0, PlayerTurnTrack, (track) => {
                    IsTurnEnd |= track.isTurnEnd;
                });
        }

        /// <summary>
        /// The laser-sight group follows the same lazy refresh with 1 as the first argument.
        /// </summary>
        private void updateLaserSightTrack() {
            if (!IsLaserSightTrackDirty)
                return;
            IsLaserSightTrackDirty = false;

            IsLaserSightActive = false;

            if (SequenceController != null)
                SequenceController.foreachTrackObj<PlayerLaserSightTrack>(1, PlayerLaserSightTrack, (track) => {
                    IsLaserSightActive |= track.isLaserSightActive;
                });
        }
    }
}
