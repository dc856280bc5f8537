/*
 * AI brain for Em4200. Awake caches its status component and turns on portal position info for
 * navigation. Goal setup registers seven basic goals, using first-score selection for basic goals
 * and high-score selection for interrupt goals. Each target update clears the target if the enemy
 * is dead. Otherwise it may target the player when forced or when the hearing sensor holds a node,
 * then restarts navigation if a target exists and navigation is not in the Update state. Changing
 * target points the shared AITarget at the new object and starts or stops navigation to match.
 */
using via;
using via.attribute;
using app.AI;
using app.fsm;

namespace app
{
    using _this = Em4200Think;

    [MenuCategory("Behavior/Enemy/Em4200/")]
    public class Em4200Think : EnemyThinkBase
    {
        public string wayPointName = "";

        [DataMember] public bool isFigure = false;

        // player targeting
        [DataMember] public bool isForcePlayerTargeting = false;

        protected EnemyStatus enemyStatus { get; private set; }

        protected override float intervalLimitTime { get { return 3.0f; } }
        protected override float sideLimitAngle { get { return 0.75f; } }
        protected override float velocityScalarThreshold { get { return 0.01f; } }

        protected Em4200Status myStatus { get; private set; }
        /// <summary>
        /// A single AITarget is reused for every navigation start, and onChangeTarget keeps its
        /// object current.
        /// </summary>
        protected AITarget myAITarget = new AITarget();

        public Em4200BattleDirective battleDirective
        {
            get { return this.battleDirectiveBase as Em4200BattleDirective; }
        }

        protected override void setupGoals()
        {
            base.setupGoals();

            GoalUpdater.setup(this, null);
            GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            GoalUpdater.addBasicGoal(new Em4200.Goal.Appear());
            GoalUpdater.addBasicGoal(new Em4200.Goal.Wander());
            GoalUpdater.addBasicGoal(new Em4200.Goal.Fixed());
            GoalUpdater.addBasicGoal(new Em4200.Goal.Wait());
            GoalUpdater.addBasicGoal(new Em4200.Goal.Elevator());
            GoalUpdater.addBasicGoal(new Em4200.Goal.Discovery());
            GoalUpdater.addBasicGoal(new Em4200.Goal.UnDiscovery());
        }

        protected override void doAwake()
        {
            base.doAwake();

            this.myStatus = GameObject.getComponent<Em4200Status>();
            // The same component is also exposed under the base enemy status type.
            this.enemyStatus = this.myStatus;

            this.navigation.isUsePotalPosInfo = true;
        }

        protected override void onChangeTarget(GameObject newTarget, ReasonType reason = ReasonType.Outer)
        {
            base.onChangeTarget(newTarget, reason);

            this.myAITarget.TargetObj = newTarget;

            if (newTarget == null)
            {
                this.navigation.stop();
            }
            else
            {
                this.navigation.start(this.myAITarget);
            }
        }

        protected override void updateTarget()
        {
            base.updateTarget();

            // A dead enemy drops its target and skips sensing and navigation for this update.
            if (this.myStatus.IsDead)
            {
                setTarget(null);
                return;
            }

            if (this.isForcePlayerTargeting)
            {
                // When forcing and hearing both apply, setTarget is called twice for the player,
                // and the hearing reason comes last.
                setTarget(GameManager.getPlayer(), ReasonType.Specified);
            }

            if (this.hearingSensor != null && !this.hearingSensor.IsStop)
            {
                var hearingNode = this.hearingSensor.findNewestNode(null);
                if (hearingNode != null)
                {
                    setTarget(GameManager.getPlayer(), ReasonType.SensedHearing);
                }
            }

            // Navigation restarts on any result other than Update, using the shared AITarget.
            if (this.Target != null && this.navigation != null && this.navigation.result != AINavigationHelper.ResultType.Update)
            {
                this.navigation.start(this.myAITarget);
            }
        }

        public override void restart()
        {
            base.restart();

            if (this.hearingSensor)
            {
                // Clears stored hearing nodes so findNewestNode has nothing from before the
                // restart.
                this.hearingSensor.clear();
            }
        }
		/// <summary>
		/// Gives the straight-line distance to the target, or 0 with no target. With a valid path
		/// it returns the larger of the path distance and the straight distance. The exception is
		/// when the path ends within 0.1 of the target and points toward it, where it returns the
		/// straight distance.
		/// </summary>
		public override float getTargetDistance ()
		{
			float sDirect = (this.Target != null) ?
				MathEx.distance (this.GameObject.Transform.Position, Target.Transform.Position) :
				0.0f;
		
			if (this.navigation.currentPathInfo.valid) {
				float sNavigation = MathEx.length (this.navigation.finalDestination - Target.Transform.Position);
				vec3 sDamageDir = MathEx.normalize (Target.Transform.Position - GameObject.Transform.Position);
				float sDot = via.vector.dot (this.navigation.navigationVector, sDamageDir);
				// Example: with path 12, straight 10, destination 0.05 from the target and dot
				// 0.95, it returns 10. With dot 0.5 it returns 12.
				if (sDot >= 0.9f && sNavigation <= 0.1f) {
					return sDirect;
				}
				return via.math.max (this.navigation.currentPathInfo.distance, sDirect);
			} else {
				return sDirect;
			}
		}
    }
}
