/*
 * Drives Em4000's AI: it registers its goals, picks a target and keeps navigation aimed at it.
 * Targets come from forced targeting, hearing, or player distance in the Extra state. A target
 * change in the Wanderer state with a non-null Target sends a Default appear and think state
 * through the order component. getTargetDistance gives the distance the AI reasons with. It uses
 * the path length when a valid path does not run straight to the target.
 */
using System;
using app.AI;
using app.Em4000;
using via;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em4000/")]
	public class Em4000Think : EnemyThinkBase
	{
		public string wayPointName = "";

		[DataMember]
		public bool isFigure;

		[DataMember]
		public bool isForcePlayerTargeting;

		protected AITarget myAITarget = new AITarget();

		protected EnemyStatus enemyStatus { get; private set; }

		protected EnemyOrder enemyOrder { get; private set; }

		protected override float intervalLimitTime
		{
			get
			{
				return 3f;
			}
		}

		protected override float sideLimitAngle
		{
			get
			{
				return 0.75f;
			}
		}

		protected override float velocityScalarThreshold
		{
			get
			{
				return 0.01f;
			}
		}

		/// <summary>
		/// Null when the base battle directive is not an Em4000BattleDirective; updateTarget reads
		/// it in the Extra state.
		/// </summary>
		public Em4000BattleDirective battleDirective
		{
			get
			{
				return this.battleDirectiveBase as Em4000BattleDirective;
			}
		}

		protected Em4000Status myStatus { get; private set; }

		/// <summary>
		/// Basic goals are chosen in FirstScore mode and interrupt goals in HighScore mode. The
		/// nine basic goals are registered in the order shown.
		/// </summary>
		protected override void setupGoals()
		{
			base.setupGoals();
			this.GoalUpdater.setup(this, null);
			this.GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			this.GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.Appear());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.Wander());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.Release());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.Mimicry());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.Return());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.ExtraWait());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.Destination());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.Discovery());
			this.GoalUpdater.addBasicGoal(new app.Em4000.Goal.UnDiscovery());
		}

		/// <summary>
		/// Both status properties refer to one Em4000Status component, which updateTarget reads for
		/// IsDead, so the object must carry one.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			this.myStatus = base.GameObject.getComponent<Em4000Status>();
			this.enemyStatus = this.myStatus;
			this.enemyOrder = base.GameObject.getComponent<Em4000Order>();
			this.navigation.isUsePotalPosInfo = true;
		}

		/// <summary>
		/// Aims navigation at an object without changing Target. myAITarget is shared with
		/// onChangeTarget, so a later target change overwrites this destination.
		/// </summary>
		public void startDestination(GameObject target)
		{
			this.myAITarget.TargetObj = target;
			this.navigation.start(this.myAITarget);
		}

		/// <summary>
		/// A new target replaces any destination set by startDestination, and a null target stops
		/// navigation.
		/// </summary>
		protected override void onChangeTarget(GameObject newTarget, EnemyThinkBase.ReasonType reason = EnemyThinkBase.ReasonType.Outer)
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
			if (this.thinkState.isState<app.Em4000.ThinkStateSet.Type>(app.Em4000.ThinkStateSet.Type.Wanderer) && this.Target != null && this.enemyOrder != null)
			{
				this.enemyOrder.setThinkAppear(new app.Em4000.ThinkAppearSet
				{
					AppearType = app.Em4000.ThinkAppearSet.Type.Default
				}, new app.Em4000.ThinkStateSet
				{
					ThinkState = app.Em4000.ThinkStateSet.Type.Default
				});
			}
		}

		/// <summary>
		/// Death clears the target and returns early. Otherwise forced targeting, hearing and
		/// Extra-state range are checked in turn, each setting the player, so the last one that
		/// applies decides the reason.
		/// </summary>
		protected override void updateTarget()
		{
			base.updateTarget();
			if (this.myStatus.IsDead)
			{
				base.setTarget(null, EnemyThinkBase.ReasonType.Outer);
				return;
			}
			if (this.isForcePlayerTargeting)
			{
				base.setTarget(GameManager.getPlayer(), EnemyThinkBase.ReasonType.Specified);
			}
			if (this.hearingSensor != null && !this.hearingSensor.IsStop && this.hearingSensor.findNewestNode(null) != null)
			{
				base.setTarget(GameManager.getPlayer(), EnemyThinkBase.ReasonType.SensedHearing);
			}
			// Compares squared XZ distance with the squared range to avoid a square root; for
			// example, rangeOverIn.y of 3 gives 9. This needs a non-null battleDirective and a
			// player.
			if (this.thinkState.isState<app.Em4000.ThinkStateSet.Type>(app.Em4000.ThinkStateSet.Type.Extra) && MathEx.distanceXZSq(GameManager.getPlayer().Transform.Position, base.GameObject.Transform.Position) <= MathEx.sq(this.battleDirective.extraBiteTry.rangeOverIn.y))
			{
				base.setTarget(GameManager.getPlayer(), EnemyThinkBase.ReasonType.Specified);
			}
			// Restarts navigation whenever its result is not Update, so a finished or failed
			// search is retried on each target update while a target exists.
			if (this.Target != null && this.navigation != null && this.navigation.result != AINavigationHelper.ResultType.Update)
			{
				this.navigation.start(this.myAITarget);
			}
		}

		/// <summary>
		/// Clears the heard nodes so updateTarget does not pick up sounds from before the restart.
		/// </summary>
		public override void restart()
		{
			base.restart();
			if (this.hearingSensor)
			{
				this.hearingSensor.clear();
			}
		}

		public override float getTargetDistance()
		{
			// Starts from the straight distance to Target, or 0 with none. It is replaced by the
			// distance to the navigation target object when one is set.
			float distance = (this.Target != null) ? MathEx.distance(base.GameObject.Transform.Position, this.Target.Transform.Position) : 0f;
			if (this.navigation.aiTarget != null && this.navigation.aiTarget.TargetObj != null)
			{
				distance = MathEx.distance(base.GameObject.Transform.Position, this.navigation.aiTarget.TargetObj.Transform.Position);
			}
			// Uses the navigation target object's position, else its TargetPos, else zero with no
			// navigation target.
			vec3 targetPos = default(vec3);
			if (this.navigation.aiTarget != null)
			{
				if (this.navigation.aiTarget.TargetObj)
				{
					targetPos = this.navigation.aiTarget.TargetObj.Transform.Position;
				}
				else
				{
					targetPos = this.navigation.aiTarget.TargetPos;
				}
			}
			// With a valid path, the straight distance is kept only when the path heads toward the
			// target and ends within 0.1 of it. A dot of 0.9 is about 26 degrees. Otherwise the
			// longer of path length and straight distance wins; for example, a path of 12 and a
			// straight distance of 8 gives 12.
			if (this.navigation.currentPathInfo.valid)
			{
				float destinationToTarget = MathEx.length(this.navigation.finalDestination - targetPos);
				vec3 normalize = MathEx.normalize(targetPos - base.GameObject.Transform.Position);
				float headingDot = vector.dot(this.navigation.navigationVector, normalize);
				if (headingDot >= 0.9f && destinationToTarget <= 0.1f)
				{
					return distance;
				}
				return math.max(this.navigation.currentPathInfo.distance, distance);
			}
			return distance;
		}
	}
}
