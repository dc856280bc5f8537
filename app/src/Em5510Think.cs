/*
 * Em5510's think component. It holds the think mode, the break state and the battle flag, and it
 * exposes the battle directive typed as Em5510UserData; goals read all of these through their
 * Context. setupGoals builds the top-level goal set: Passive, Discovery and UnDiscovery as basic
 * goals under FirstScore, and Dead as an interrupt goal.
 */
using via;

using app.AI;
using app;

namespace app
{
    /// <summary>
    /// ゲームデザイン側が AI設定である[Game/MainGame/AI/EM/Em5510.user] の設定値とやり取りし
    /// るスクリプト。
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Enemy/Em5510/")]
    public class Em5510Think : app.EnemyThinkBase
    {
        public enum BreakState
        {
            None,               // 未BREAK
            FirstBreak,         // 1回目のBREAK
            SecondBreak         // 2回目のBREAK
        }
        /// <summary>
        /// Em5510の考え方を切り替える
        /// </summary>
        public enum ThinkMode
        {
            Normal,                     // 通常（プレイヤーを感知したら生み出す）
            NoThink,                    // 何もしない
            Passive                     // 受動（指定ダメージごとに生み出す）
        }

        /// <summary>
        /// A data member, so the mode can be set in data. Goal preconditions compare against it on
        /// every evaluation, so a change at runtime switches goals.
        /// </summary>
        [via.attribute.DataMember()]
        private ThinkMode myThinkMode = ThinkMode.Normal;
        private BreakState myBreakState = BreakState.None;
        public ThinkMode thinkMode
        {
            get
            {
                return this.myThinkMode;
            }
            set
            {
                this.myThinkMode = value;
            }
        }
        public app.Em5510Think.BreakState currentBreakState
        {
            get
            {
                return this.myBreakState;
            }
            set
            {
                this.myBreakState = value;
            }
        }
        /// <summary>
        /// 戦闘中かどうか
        /// true：戦闘中、false：待機中
        /// </summary>
        public bool isBattle { get; set; } = false;


        /// <summary>
        /// 解析の簡略化
        /// </summary>
        public Em5510UserData currentBattleDirective
        {
            get
            {
                // Null when the directive is missing or is not Em5510UserData. Goals read its
                // parameters without a null check.
                Em5510UserData userData = this.battleDirectiveBase as Em5510UserData;
                if (userData != null)
                {
                    return userData;
                }
                return null;
            }
        }


        /// <summary>
        /// 初期化・情報取得
        /// </summary>
        protected override void doAwake()
        {
            // 基底
            base.doAwake();
        }
        protected override void doStart()
        {
            // 基底
            base.doStart();
        }

        /// <summary>
        /// Goalの構築
        /// </summary>
        protected override void setupGoals()
        {
            // 基底
            base.setupGoals();

            //////////////////////////////////
            // Goalの作成
            //////////////////////////////////
            this.GoalUpdater.setup(this, null);

            this.GoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;

            // Goalの積み重ね
            this.GoalUpdater.addBasicGoal(new app.Em5510.Goal.Passive());
            this.GoalUpdater.addBasicGoal(new app.Em5510.Goal.Discovery());
            this.GoalUpdater.addBasicGoal(new app.Em5510.Goal.UnDiscovery());
            this.GoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            // Dead is the only interrupt goal, kept apart from the three behavior goals.
            this.GoalUpdater.addInterruptGoal(new app.Em5510.Goal.Dead());
            return;

        }
    }
}
