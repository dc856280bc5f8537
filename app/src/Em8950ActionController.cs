/*
 * Action controller for Em8950 that registers its command actions, reports attack frames and maps
 * hit reactions. Resist hits only add a small damage blend through the optional
 * Em8950OverrideActionController. Large damage requests the Damage action and resets the Large
 * resist, while other damage is forgotten. Both the resist and damage paths also request a
 * weak-point effect when resist part User00 was hit.
 */
using app;
using app.Collision;
using app.Em8950;
using app.Em8950.Action;
using via.attribute;

namespace app
{
    /// <summary>
    /// エネミーの行動を制御します。
    /// </summary>
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8950/")]
    public class Em8950ActionController : EnemyActionController
    {
        /// <summary>
        /// Optional component; every use is null-checked. It is restarted in doStart and given
        /// damage blends in requestResistAction.
        /// </summary>
        private Em8950OverrideActionController MyOverrideActionController;

        /// <summary>
        /// 攻撃中かどうかを返します（コリジョンフレーム中）。
        /// </summary>
        public bool isAttack
        {
            // True only when the current command action is an Em8950.Action.Base that is active
            // and in the ATTACK category. A missing controller, no current action or another
            // action type all give false.
            get
            {
                if (this.myCommandActionController == null)
                {
                    return false;
                }
                if (this.myCommandActionController.currentAction == null)
                {
                    return false;
                }

                Em8950.Action.Base Action = this.myCommandActionController.currentAction as Em8950.Action.Base;
                if (Action == null)
                {
                    return false;
                }

                //攻撃アクションの条件判定ロジック
                //コリジョンオープンクローズと攻撃カテゴリのタグ
                if (Action.isActive && Action.Category == (uint)Em8950.Action.Category.ATTACK)
                {
                    return true;
                }

                return false;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            // Registers the nine Em8950 actions that this controller's command actions are drawn
            // from, including the Damage action requested below.
            this.MyCommandActionContainer.add<Em8950.Action.Dead>();
            this.MyCommandActionContainer.add<Em8950.Action.Damage>();
            this.MyCommandActionContainer.add<Em8950.Action.BiteAttackGrapple>();
            this.MyCommandActionContainer.add<Em8950.Action.BiteAttack>();
            this.MyCommandActionContainer.add<Em8950.Action.Idle_Move>();
            this.MyCommandActionContainer.add<Em8950.Action.Idle_Offense>();
            this.MyCommandActionContainer.add<Em8950.Action.MoveForward>();
            this.MyCommandActionContainer.add<Em8950.Action.MoveForward_L>();
            this.MyCommandActionContainer.add<Em8950.Action.MoveForward_R>();

            this.MyOverrideActionController = this.GameObject.getComponent<Em8950OverrideActionController>();
        }

        protected override void doStart()
        {
            base.doStart();

            // The override controller is fetched in doAwake and restarted here only when it was
            // found.
            if (this.MyOverrideActionController != null)
            {
                this.MyOverrideActionController.restart();
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        protected override void requestResistAction(ResistResultSet resultSet)
        {
            // Small hits play an additive damage blend with 40 as the first argument, when the
            // optional override controller is there, and the enemy does not change action.
            if (this.MyOverrideActionController != null)
            {
                MyOverrideActionController.setAddBlendAction(40, (int)Em8950.Param.ActionID.DAMAGE_SMALL);
            }
            checkRequestWeakPointEffect(resultSet);
            this.forgetDamage();
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            checkRequestWeakPointEffect(resultSet);

            // Only Large resist results start the Damage action, after which the Large resist
            // state is reset; any other type just forgets the damage.
            if (resultSet.resistType == EnemyResistParameter.EnemyResistType.Large)
            {
                this.myCommandActionController.requestCommandAction(new ActionCode((int)Em8950.Action.ActionNo.Damage));
                this.enemyResistController.reset(EnemyResistParameter.EnemyResistType.Large, false);
            }
            else
            {
                this.forgetDamage();
            }
        }

        /// <summary>
        /// Left empty, so no dead action is requested here.
        /// </summary>
        protected override void requestDeadAction()
        {
            
        }

        /// <summary>
        /// Does nothing without an objectEffectManager; otherwise only a hit on resist part User00
        /// requests the VIRUS_EAR effect on this object.
        /// </summary>
        private void checkRequestWeakPointEffect(ResistResultSet resultSet)
        {
            if (this.objectEffectManager == null)
            {
                return;
            }
            if (resultSet.resistParts == EnemyResistParameter.EnemyResistParts.User00)
            {
                this.objectEffectManager.requestEffect(new EffectID(OEMKind.ThisObject, (uint)Em8950.Param.OEMType.VIRUS_EAR));
            }
        }
    }
}
