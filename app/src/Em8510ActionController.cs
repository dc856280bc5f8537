/*
 * Em8510's action controller. Awake registers five command actions (Idle, Attack, Damage, Dead and
 * Appear), caches the status and scale, and starts with damage reactions forbidden. Spawn
 * refreshes the scale and clears the appeared flag so the Appear goal runs again. Damage plays the
 * Damage action, and no dead action is requested. Drawing is refused while no command action
 * number is set.
 */
using System;
using via;
using via.attribute;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;
using app.Collision;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8510/")]
    public class Em8510ActionController : EnemyActionController
    {
        protected Em8510Status MyStatus;
        bool IsForbidDamageReaction;
        public vec3 originalScale { get; private set; }
        public override bool isForbidDamageReaction { get { return IsForbidDamageReaction; } set { IsForbidDamageReaction = value; } }
        protected override void doAwake()
        {
            base.doAwake();

            MyCommandActionContainer.add<Em8510.Action.Idle>();
            MyCommandActionContainer.add<Em8510.Action.Attack>();
            MyCommandActionContainer.add<Em8510.Action.Damage>();
            MyCommandActionContainer.add<Em8510.Action.Dead>();
            MyCommandActionContainer.add<Em8510.Action.Appear>();

            MyStatus = GameObject.getCharacterStatus<Em8510Status>();
            originalScale = GameObject.Transform.LocalScale;

            // Starts forbidden; GroupTentacle's termination is the shown place that sets it to
            // false.
            IsForbidDamageReaction = true;
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        public override void spawn(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
        {
            base.spawn(info, option);
            // Scale is taken from the spawn info's object, not from this object, and replaces the
            // value captured at awake.
            originalScale = info.GameObject.Transform.LocalScale;
            MyStatus.isAppeared = false;
        }

        public override bool finishDead(bool needChangeDeadbody = true, bool needOccludedCheck = true)
        {
            return base.finishDead(needChangeDeadbody, needOccludedCheck);
        }

        public void requestManualBlockAttack()
        {
            // The request id is the blockAttack entry of CollisionDef.EmManual, cast to uint.
            hitController.addManualRequest((uint)CollisionDef.EmManual.blockAttack);
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            myCommandActionController.requestCommandAction(new ActionCode((int)Em8510.Action.ActionNo.Damage));
            // The Damage action is requested first and the pending damage is then discarded, so
            // one hit leads to one request.
            forgetDamage();
        }

        protected override void requestDeadAction()
        {
        }

        protected override bool isPossibleEnableDrawSelf()
        {
            bool ExistDrawSelf = base.isPossibleEnableDrawSelf();

            // With currentActionNo at -1, drawing is refused even when the base allows it.
            if(ExistDrawSelf && myCommandActionController.currentActionNo == -1)
            {
                return false;
            }

            return ExistDrawSelf;
        }
    }
}
