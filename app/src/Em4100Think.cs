/*
 * Runs Em4100's AI. It registers its goals, caches its status in doAwake and chooses the player as
 * target when targeting is forced or a sound is heard. A dead Em4100 clears its target, and
 * restart empties the hearing sensor so that nodes heard before a reset cannot set the target
 * again.
 */
namespace app {
	using app.AI;
	using app.Em4100;
	using via;
	using via.attribute;

	[MenuCategory("Behavior/Enemy/Em4100/")]
	public class Em4100Think : EnemyThinkBase
	{
		public string wayPointName = "";
		protected AITarget myAITarget = new AITarget();
		[DataMember]
		public bool isFigure;
		[DataMember]
		public bool isForcePlayerTargeting;

		public Em4100BattleDirective battleDirective
		{
			get
			{
				EnemyDirective battleDirectiveBase = base.battleDirectiveBase;
				return ((battleDirectiveBase != null) ? (battleDirectiveBase as Em4100BattleDirective) : null);
			}
		}

		protected Em4100Status myStatus { get; private set; }

		protected override void setupGoals()
		{
			base.setupGoals();
			GoalUpdater.setup(this, null);
			// Basic goals are arbitrated with FirstScore and interrupt goals with HighScore; the
			// basic goals are added below in a fixed order.
			GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
			GoalUpdater.addBasicGoal(new Em4100.Goal.Appear());
			GoalUpdater.addBasicGoal(new Em4100.Goal.Wander());
			GoalUpdater.addBasicGoal(new Em4100.Goal.Discovery());
			GoalUpdater.addBasicGoal(new Em4100.Goal.UnDiscovery());
		}

		protected override void doAwake()
		{
			base.doAwake();
			this.myStatus = base.GameObject.getComponent<Em4100Status>();
			this.navigation.isUsePotalPosInfo = true;
		}

		protected override void updateTarget()
		{
			base.updateTarget();
			// A dead Em4100 drops its target with reason Outer and skips both player checks.
			if (this.myStatus.IsDead)
			{
				base.setTarget(null, EnemyThinkBase.ReasonType.Outer);
			}
			else
			{
				// Forced targeting and hearing both target the player. When both apply, setTarget
				// runs twice and the later call leaves SensedHearing as the reason.
				if (this.isForcePlayerTargeting)
				{
					base.setTarget(GameManager.getPlayer(), EnemyThinkBase.ReasonType.Specified);
				}
				// Hearing counts only while the sensor exists, is not stopped and returns a newest
				// node.
				if ((base.hearingSensor != null) && (!base.hearingSensor.IsStop && (base.hearingSensor.findNewestNode(null) != null)))
				{
					base.setTarget(GameManager.getPlayer(), EnemyThinkBase.ReasonType.SensedHearing);
				}
			}
		}

		public override void restart()
		{
			base.restart();
			if (base.hearingSensor)
			{
				base.hearingSensor.clear();
			}
		}
	}
}
