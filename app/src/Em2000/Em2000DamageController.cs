/*
 * Adds logging and a damage event to the enemy damage controller and lets the Em2000 action
 * controller decide whether dying is allowed. Components are cached in doAwake, and each update
 * copies the status's charType into CharType.
 */
using System;

namespace app.Em2000
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em2000/")]
    public class Em2000DamageController : EnemyDamageController
    {
		public override bool isEnableDie
		{
			get
			{
                Em2000ActionController action = this.enemyActionController as Em2000ActionController;
                // Without an Em2000ActionController the enemy can always die.
                if((action == null) || (action == default(via.Component)))
                {
                    return true;
                }
				return action.isEnableDie;
			}
		}

		private MotionManager MotionManager;
        private IEm2000Status MyStatus;

        protected override void doAwake()
        {
            base.doAwake();

            this.MotionManager = this.GameObject.getComponent<MotionManager>();
			MyStatus = Util.getCharacterStatus<IEm2000Status>(this.GameObject);
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            
            this.CharType = MyStatus.charType;
        }

        protected override void doDamage(DamageController.DamageRecord record)
        {
            app.Collision.HitController.DamageInfo info = record.DamageInfo;
            // This is logged before base.doDamage runs, so the health shown is the value before
            // that call.
            via.debug.infoLine("Damaged Enemy: " + info.AttackUserData.Name + "(" + info.Damage + ")  HP(" + this.health + "/" + this.maxHealth + ")");

            base.doDamage(record);
            if(DoDamageHandler != null)
            {
                DoDamageHandler(record.DamageInfo);
            }
        }

        protected override void doDie(DamageController.DamageRecord record)
        {
            app.Collision.HitController.DamageInfo info = record.DamageInfo;
            via.debug.infoLine("Killed Enemy: " + info.AttackUserData.Name + "(" + info.Damage + ")");

            base.doDie(record);
        }

        /// <summary>
        /// Starts with an empty handler, so the null check at raise time passes even when nothing
        /// has subscribed.
        /// </summary>
        public event Action<app.Collision.HitController.DamageInfo> DoDamageHandler = (param0) => { };
    }
}
