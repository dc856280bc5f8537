/*
 * Handles damage for Em3000 on top of the enemy damage controller, and changes behavior only while
 * the think component is in one of the three Em8000 battle modes. doAwake caches the status,
 * action controller and think component, which doDamage and calcDamage then read, so both rely on
 * doAwake having run first. In those modes a hit also sets a flag on the Em8000 action status when
 * the attacker carries a stretcher or corpsebag component. Damage values then come from the Em8010
 * core when one is set.
 */
using via;
using app;
using app.Collision;

namespace app.Em3000
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em3000/")]
    public class Em3000DamageController : EnemyDamageController
    {
        /// <summary>
        /// 即死判定を行うかを返す
        /// </summary>
        public override bool isEnableDie
        {
            get
            {
                // Falls back to true, allowing instant death, when the action controller on this
                // object is not an Em3000ActionController.
                Em3000ActionController l_Em3000EnemyActionController = enemyActionController as Em3000ActionController;
                if (l_Em3000EnemyActionController == null)
                {
                    return true;
                }
                return l_Em3000EnemyActionController.isEnableDie;
            }
        }

        protected IEm3000Status MyStatus;

        // AI.
        Em3000ActionController MyAction;
        Em3000Think MyThink;

        protected override void doAwake()
        {
            base.doAwake();

            MyStatus = Util.getCharacterStatus<IEm3000Status>(GameObject);

            MyAction = GameObject.getComponent<Em3000ActionController>();
            MyThink = GameObject.getComponent<Em3000Think>();
        }

        protected override void doDamage(DamageController.DamageRecord record)
        {
            base.doDamage(record);

            // Base damage processing has already run for every mode. Only the Em8000 modes add the
            // attacker checks.
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Em8000Hand:
                case Em3000Think.Mode.Em8000Axe:
                case Em3000Think.Mode.Em8000Scissors:


                    GameObject objAttackOwner = record.DamageInfo != null ? record.DamageInfo.attackOwner : null;
                    if (objAttackOwner != null)
                    {
                        // Both helpers run for the same owner, so an owner carrying both
                        // components sets both flags.
                        this.doDamageByStretcher(objAttackOwner);
                        this.doDamageByCorpsebag(objAttackOwner);
                    }


                    break;
            }
        }

        /// <summary>
        /// 担架に攻撃を当てた時の処理。
        /// </summary>
        /// <param name="objAttackOwner">アタックオーナー。</param>
        private void doDamageByStretcher(via.GameObject objAttackOwner)
        {
            Stretcher l_Stretcher = objAttackOwner != null ? objAttackOwner.getComponent<Stretcher>() : null;
            // Sets the flag only when the owner has a Stretcher and the Em8000 status exists. This
            // class never sets it back to false.
            if (l_Stretcher != null && MyAction.Em8000ActionStatus != null)
            {
                MyAction.Em8000ActionStatus.IsHittedStretcher = true;
            }
        }

        /// <summary>
        /// コープスバックに当てた時の処理。
        /// </summary>
        /// <param name="objAttackOwner">アタックオーナー。</param>
        private void doDamageByCorpsebag(via.GameObject objAttackOwner)
        {
            Em8000Corpsebag l_Corpsebag = objAttackOwner != null ? objAttackOwner.getComponent<Em8000Corpsebag>() : null;
            if (l_Corpsebag != null && MyAction.Em8000ActionStatus != null)
            {
                MyAction.Em8000ActionStatus.IsHittedCorpsebag = true;
            }
        }

        protected override void doDie(DamageController.DamageRecord record)
        {
            base.doDie(record);
        }

        protected override float calcDamage(HitController.DamageInfo info)
        {
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Em8000Hand:
                case Em3000Think.Mode.Em8000Axe:
                case Em3000Think.Mode.Em8000Scissors:

                    // Without an Em8010 core, the break falls through to the base calculation,
                    // which is the same path every other mode takes.
                    if (this.MyAction.Em8010Core != null)
                    {
                        return this.MyAction.Em8010Core.calcDamage(info);
                    }

                    break;



            }

            return base.calcDamage(info);
        }
    }
}
