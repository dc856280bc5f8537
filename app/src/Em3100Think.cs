/*
 * Drives the Em3100 enemy's AI on top of EnemyThinkBase: it holds the current think state,
 * registers the goals that GoalUpdater arbitrates between, and picks targets from the vision and
 * hearing sensors. In the FF and FFLast states, a player seen while crouching inside the
 * PlayerExistZone of the "Em3100Zone" object is not taken as a vision target, though hearing can
 * still pick that player up. Sensor shutdown follows the event action controller and the
 * DLC_SensorOFF state. Em3100WwiseStateList reads currentThinkType and Target from this component
 * each frame.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Em3100.Goal;
using via;
using via.attribute;
using via.navigation;

namespace app {
    [MenuCategory("Behavior/Enemy/Em3100/")] public class Em3100Think : EnemyThinkBase {
        /// <summary>
        /// Serialized think state; FF, FFLast and DLC_SensorOFF change how targets are sensed and
        /// whether the sensors may stop.
        /// </summary>
        [DataMember] private app.Em3100.ThinkState CurrentThinkType;
        private Em3100Status MyStatus;
        private PlayerExistZone VisionThroughZone;
        private IPlayerStatus CurrentPlayerStatus;

        #region Field
        public app.Em3100.ThinkState currentThinkType {
            get {
                return CurrentThinkType;
            }
            set {
                CurrentThinkType = value;
            }
        }

        public Em3100Directive currentDirective {
            get {
                // Null whenever the base directive is not an Em3100Directive, since the value
                // comes from an as-cast.
                Em3100Directive em3100Directive = base.battleDirectiveBase as Em3100Directive;
                return em3100Directive;
            }
        }

        public app.DoorPush useDoor {
            get;
            set;
        }

        public app.AI.CommonGoal.MoveToTarget.MoveInfo moveTargetInfo {
            get;
            set;
        }

        public Em3100SpawnManager spawnManager {
            get;
            set;
        }
        #endregion

        protected override void doAwake() {
            base.doAwake();
            MyStatus = base.GameObject.getComponent<Em3100Status>();
        }

        protected override void doStart() {
            base.doStart();
            base.navigation.isUsePotalPosInfo = true;
        }

        protected override bool canStopVisionSensor() {
            // The vision sensor may stop while an event action runs, unless the status allows
            // vision during events, and at any time in DLC_SensorOFF; MyStatus is fetched in
            // doAwake.
            return (base.eventActionController.isActive && !MyStatus.isEnableVisionSensorInEvent) || CurrentThinkType == Em3100.ThinkState.DLC_SensorOFF;
        }

        protected override bool canStopHearingSensor() {
            // Same rule as canStopVisionSensor, but using the hearing flag of the status.
            return (base.eventActionController.isActive && !MyStatus.isEnableHearingSensorInEvent) || CurrentThinkType == Em3100.ThinkState.DLC_SensorOFF;
        }

        protected override void updateTarget() {
            // Vision is checked first, then hearing, and each setTarget call is skipped when that
            // object is already _Target. Example: in FF, a crouching player inside the zone makes
            // IsVisionThrough true, so no vision target is set, yet a heard sound posted by the
            // same player still sets it with reason SensedHearing.
            bool IsVisionThrough = false;
            if (visionSensor != null) {
                AI.VisionNode visionNode = visionSensor.findNewestNode();
                if (visionNode != null && visionNode.IsSensed && visionNode.Target.Tag == "Player") {
                    if (CurrentThinkType == Em3100.ThinkState.FF || CurrentThinkType == Em3100.ThinkState.FFLast) {
                        IsVisionThrough = this.IsTargetVisionThrough(visionNode.Target);
                        // In FF and FFLast the vision sensor is cleared after each sensed player
                        // node, so a later frame needs a fresh sighting, which is checked again
                        // against crouch and zone.
                        visionSensor.clear();
                    }
                    if (!IsVisionThrough && _Target != visionNode.Target) {
                        setTarget(visionNode.Target, EnemyThinkBase.ReasonType.SensedVision);
                    }
                }
            }
            if (hearingSensor != null) {
                AI.HearingNode hearingNode = hearingSensor.findNewestNode(null);
                if (hearingNode != null && hearingNode.PostedEventInfo.Target.Tag == "Player") {
                    // Only the node just read is removed, and it is removed even when the target
                    // stays the same.
                    hearingSensor.clear(hearingNode);
                    if (_Target != hearingNode.PostedEventInfo.Target) {
                        setTarget(hearingNode.PostedEventInfo.Target, EnemyThinkBase.ReasonType.SensedHearing);
                    }
                }
            }
        }

        /// <summary>
        /// Passes straight to the base; reason defaults to Outer for callers outside the sensors.
        /// </summary>
        public override void setTarget(via.GameObject target, EnemyThinkBase.ReasonType reason = EnemyThinkBase.ReasonType.Outer) {
            base.setTarget(target, reason);
        }

        protected override void setupGoals() {
            base.setupGoals();
            // setup runs before the selection modes and goals are set; basic goals are chosen with
            // FirstScore and interrupt goals with HighScore.
            GoalUpdater.setup(this, null);
            // Setting Goal
            GoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            //// 通常
            GoalUpdater.addBasicGoal(new Em3100.Goal.PatrolChase());
            GoalUpdater.addBasicGoal(new Em3100.Goal.Discovery());
            GoalUpdater.addBasicGoal(new Em3100.Goal.UnDiscovery());
            //// 割り込み
            GoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;
            GoalUpdater.addInterruptGoal(new Em3100.Goal.OverLook());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.WalkOverLook_L());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.WalkOverLook_R());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.WalkLookBack_L());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.WalkLookBack_R());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.WalkLookBackTurn());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.DoorOpenLookBack());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.Cough());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.SetHair());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.Fret());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.WalkFret());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.OrderTurn());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.OrderDLCTestAction());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.OrderSearchPLGotoTarget());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.BattleInsectBath());
            GoalUpdater.addInterruptGoal(new Em3100.Goal.BugHoleDeadAction());
        }

        #region Goal用関数
        public override app.AI.CommonGoal.MoveToTarget getMoveToGoal(uint type = 0) {
            // Every move goal uses the Walk action, with type as the second ActionCode value, so
            // getMoveToGoal(2) gives ActionCode(Walk, 2).
            Em3100.Goal.MoveToTarget moveToTarget = new Em3100.Goal.MoveToTarget();
            moveToTarget.moveActionCode = new ActionCode((int)Em3100.Action.ActionNo.Walk, (int)type);
            return moveToTarget;
        }
        #endregion

        /// <summary>
        /// True only when ObjectManager exists, the zone object and its PlayerExistZone are found,
        /// the player's IPlayerStatus is found, the player is crouching, and the zone reports the
        /// target inside; any missing piece gives false. The zone and the player status are cached
        /// after the first successful lookup, so later calls skip the search.
        /// </summary>
        private bool IsTargetVisionThrough(GameObject target) {
            if (SingletonBehavior<ObjectManager>.Instance == null) {
                return false;
            }
            if (this.VisionThroughZone == null) {
                via.GameObject gameObject = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Etc, "Em3100Zone"), null);
                if (gameObject == null) {
                    return false;
                }
                this.VisionThroughZone = gameObject.getComponent<PlayerExistZone>();
                if (this.VisionThroughZone == null) {
                    return false;
                }
            }
            if (this.CurrentPlayerStatus == null) {
                via.GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                // The player is tested through its bool conversion; with no player the status
                // stays null and the lookup is tried again on the next call.
                if (player) {
                    this.CurrentPlayerStatus = Util.getInterface<IPlayerStatus>(player);
                }
                // まだnullならreturn false;
                if (this.CurrentPlayerStatus == null) {
                    return false;
                }
            }
            // A standing player is never hidden, even inside the zone.
            if (this.CurrentPlayerStatus.isCrouch == false) {
                return false;
            }
            // The zone is asked about the sensed target, not about the cached player object.
            PlayerExistZoneGroup playerExistZoneGroup = this.VisionThroughZone.findPlayerExist(target);
            return playerExistZoneGroup != null;
        }
    }
}
