/*
 * Enemy think behavior that picks its target on each update and steers navigation toward it.
 * updateTarget clears the target when the enemy is dead, and otherwise targets the player when
 * targeting is forced or when the hearing sensor holds a node. onChangeTarget then starts or stops
 * navigation. getTargetDistance reports the path distance while a route is in use, and the
 * straight-line distance once the enemy is closing in.
 */
using app.AI;
using via;
using via.attribute;

namespace app {

[MenuCategory("Behavior/Enemy/")]
public class MoldedThink : EnemyThinkBase {
    public string wayPointName = "";
    [DataMemberAttribute]
    public bool isFigure = false;
    [DataMemberAttribute]
    public bool isForcePlayerTargeting = false;

    /// <summary>
    /// One AITarget is reused for every target; onChangeTarget rewrites its TargetObj before
    /// passing it to navigation.start.
    /// </summary>
    protected AITarget myAITarget = new AITarget();
    protected EnemyStatus enemyStatus { get; private set; }

    protected override float intervalLimitTime { get { return 3.0f; } }
    protected override float sideLimitAngle { get { return 0.75f; } }
    protected override float velocityScalarThreshold { get { return 0.01f; } }

    override protected void setupGoals() {
        base.setupGoals();
        this.GoalUpdater.setup(this, null);
        this.GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
        this.GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
    }

    override protected void onChangeTarget(GameObject newTarget, ReasonType reason = ReasonType.Outer) {
        base.onChangeTarget(newTarget, reason);
        this.myAITarget.TargetObj = newTarget;
        // A null target, for example after death, stops navigation instead of starting it.
        if (newTarget == null) {
            this.navigation.stop();
        }
        else {
            this.navigation.start(this.myAITarget);
        }
    }
    override protected void doAwake() {
        base.doAwake();
        // updateTarget reads enemyStatus, so doAwake must run before it.
        this.enemyStatus = this.GameObject.getComponent<EnemyStatus>();
    }




    override protected void updateTarget() {
        base.updateTarget();

        // Death takes precedence: the target is cleared and both player checks are skipped.
        if (this.enemyStatus.IsDead) {
            this.setTarget(null, ReasonType.Outer);
            return;
        }

        // 指定コードからの強制ロックオン
        if (this.isForcePlayerTargeting) {
            this.setTarget(GameManager.getPlayer(), ReasonType.Specified);
        }

        // 聞き耳センサーに反応していたら対象にする
        if (this.hearingSensor != null && this.hearingSensor.findNewestNode(null) != null)
        {
            this.setTarget(GameManager.getPlayer(), ReasonType.SensedHearing);
        }
    }

    public override void restart() {
        base.restart();

        // センサーの情報を消去（再出現をした時に、前の生成で通知をした時の情報をクリアしているのっぽい）
        if (this.hearingSensor) {
            this.hearingSensor.clear();
        }
    }

    public override float getTargetDistance()
    {
        // Zero when there is no target.
        float distanceFlat = this.Target != null ? MathEx.distance(this.GameObject.Transform.Position, this.Target.Transform.Position) : 0;
        if (this.navigation.currentPathInfo.valid)
        {
            // もしターゲットに近づいていたら（wayPointを進み、さらに直線距離がある程度近かったら）経路を使ったDistanceは使わない
            float wayPointDistance = MathEx.length(this.navigation.finalDestination - this.Target.Transform.Position);
            vec3 toTargetVec = MathEx.normalize(this.Target.Transform.Position - this.GameObject.Transform.Position);
            float dot = vector.dot(this.navigation.navigationVector, toTargetVec);

            // Straight-line distance is used only when the enemy is heading toward the target (dot
            // at least 0.9) and the path ends within 0.1 of it. Example: with a path distance of
            // 12 and a straight-line distance of 8, any other case returns 12.
            if (dot >= 0.9f && wayPointDistance <= 0.1f)
            {
                return distanceFlat;
            }
            else
            {
                // The result is never shorter than the straight-line distance.
                return math.max(this.navigation.currentPathInfo.distance, distanceFlat);
            }
        }

        return distanceFlat;
    }
}
}
