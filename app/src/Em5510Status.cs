/*
 * Exposes Em5510's idle, death, battle and generate-forbid state by reading it from three sibling
 * components on the same game object, while the shared numeric handling stays in EnemyStatus.
 * doAwake runs the base setup and then looks those components up once. Every property after that
 * forwards to them, so the properties mean something only once doAwake has run. The nested
 * save-data class adds the current break state to the common enemy save record.
 */
using via;

using app;

namespace app
{
    /// <summary>
    /// Em5510は数値管理は共通化できるのでEnemyStatus を継承する
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Enemy/Em5510/")]
    public class Em5510Status : app.EnemyStatus, IEm5510Status, IEnemyStatus, ICharacterStatus
    {
        /// <summary>
        /// Set by doAwake and never reassigned here; the idle, death, battle and generate-forbid
        /// answers all come from these three references.
        /// </summary>
        private Em5510ActionController MyAction;
        private Em5510Think MyThink;
        private Em5510DamageController MyDamage;
        protected override bool IsIdleFromDerived
        {
            get
            {
                return this.MyAction.IsIdle;
            }
        }

        public override bool IsDead
        {
            get
            {
                return this.MyDamage.isDead;
            }
        }

        /// <summary>
        /// 戦闘中かを返却する（on or off）
        /// </summary>
        public bool IsBattle
        {
            get
            {
                return this.MyThink.isBattle;
            }
        }

        /// <summary>
        /// 攻撃可能を返却する（on or off）
        /// </summary>
        public bool IsAttackable
        {
            get
            {
                return false;
            }
        }
        // 生み出し禁止中かを返却する（on or off）
        public bool IsGenerateForbid
        {
            get
            {
                return this.MyAction.IsGenerateForbid;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            this.MyAction = this.GameObject.getComponent<Em5510ActionController>();
            this.MyThink = this.GameObject.getComponent<Em5510Think>();
            this.MyDamage = this.GameObject.getComponent<Em5510DamageController>();
        }

        /// <summary>
        /// Em5510のスポーンポイントとか、チュートリアルのEnemySetupで使用する、Save情報
        /// </summary>
        public class Em5510SaveDataClass : EnemyStatus.EnemySaveDataClass
        {
            // 状態
            public app.Em5510Think.BreakState CurrentBreakState;
        }
    }
}
