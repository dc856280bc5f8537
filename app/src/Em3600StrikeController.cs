/*
 * Adds Em3600 reactions to hits on top of the base strike handling. When a strike lands on the
 * player, unless isCurrentAction(0x12, 0) holds, it raises the think component's attack-interval
 * threshold by an amount chosen from mode, guard and action. It then restarts the interval timers
 * that match the current action. Bite and sneak attacks also start a blood-mask rate on the head
 * material. An accepted grapple marks the grapple hit on the status, and a grapple transition is
 * allowed only for a grapple attack against a target that did not guard.
 */
namespace app
{
    using via.attribute;

    [MenuCategory("Behavior/Enemy/Em3600/")]
    public class Em3600StrikeController : EnemyStrikeController
    {
        private IEm3600Status MyStatus;
        private Em3600Think MyThink;
        private Em3600ActionController MyAction;
        private static readonly string BiteAttack = "BiteAttack";
        private static readonly string SneakAttack = "SneakAttack";
        private static readonly string MaterialName = "em3600_face";
        private static readonly string VariableName = "BloodMask_Rate_0";
        private MaterialRateController MyHeadMaterialRateController;

        protected override void doAwake()
        {
            base.doAwake();
            this.MyStatus = Util.getCharacterStatus<Em3600Status>(base.GameObject);
            this.MyThink = base.GameObject.getComponent<Em3600Think>();
            this.MyAction = base.GameObject.getComponent<Em3600ActionController>();
            this.MyHeadMaterialRateController = Util.getComponentInChildren<MaterialRateController>(base.GameObject);
        }

        protected override void doAcceptGrapple(app.StrikeController.StrikeRecord record)
        {
            base.doAcceptGrapple(record);
            // Goes through the status setter, which stores into the action controller's
            // IsGrappleAttackHit.
            this.MyStatus.IsGrappleAttackHit = true;
        }

        protected override void doStrikePlayer(app.StrikeController.StrikeRecord record)
        {
            base.doStrikePlayer(record);
            if(!this.MyAction.myCommandActionController.isCurrentAction(0x12, 0))
            {
                // Normal-mode parameters are used unless think reports Last mode. Priority: a
                // guarded hit uses GuardHitThresholdAdd, else action 0x13 or action 0x12 with type
                // 5 uses GrappleHitThresholdAdd, else AttackHitThresholdAdd.
                Em3600Directive.AttackHitIntervalParam attackHitInterval = this.MyThink.currentDirective.NormalModeParam.AttackHitInterval;
                if(this.MyThink.currentMode == Em3600Think.Mode.Last)
                {
                    attackHitInterval = this.MyThink.currentDirective.LastModeParam.AttackHitInterval;
                }
                float attackHitThresholdAdd = attackHitInterval.AttackHitThresholdAdd;
                IPlayerStatus myTargetStatus = this.MyThink.myTargetStatus;
                if(myTargetStatus.isGuardSuccess)
                {
                    attackHitThresholdAdd = attackHitInterval.GuardHitThresholdAdd;
                }
                else if(this.MyAction.myCommandActionController.currentActionNo == 0x13)
                {
                    attackHitThresholdAdd = attackHitInterval.GrappleHitThresholdAdd;
                }
                else if((this.MyAction.myCommandActionController.currentActionNo == 0x12) && (this.MyAction.myCommandActionController.currentActionType == 5))
                {
                    attackHitThresholdAdd = attackHitInterval.GrappleHitThresholdAdd;
                }
                // Timers restart only after the threshold is raised, and only inside this branch,
                // so hits skipped above leave both untouched.
                this.MyThink.currentAttackIntervalInfo.addAttackIntervalThreshold(attackHitThresholdAdd, this.MyThink.currentDirective, this.MyThink.currentMode);
                this.setIntervalTime();
            }
            // Checked for every player strike, including ones that skipped the interval update;
            // names must match exactly, including case.
            if((record.StrikeInfo.AttackUserData.Name == BiteAttack) || (record.StrikeInfo.AttackUserData.Name == SneakAttack))
            {
                this.MyHeadMaterialRateController.requestStart(MaterialName, VariableName);
            }
        }

        /// <summary>
        /// Restarts count-up timers from the directive's common parameters according to the current
        /// action: 14 or 15 restart the normal and ground timers, 0x12 or 0x13 the grapple and
        /// ground timers, 0x1f only the wall timer, and any other action none.
        /// </summary>
        private void setIntervalTime()
        {
            if(this.MyAction.myCommandActionController.isCurrentAction(14, 0) || this.MyAction.myCommandActionController.isCurrentAction(15, 0))
            {
                this.MyThink.currentAttackIntervalInfo.normalAttackIntervalTimer.set(this.MyThink.currentDirective.MyCommonParam.NormalAttackIntervalTime, false, TinyTimer.Mode.Up);
                this.MyThink.currentAttackIntervalInfo.groundAttackIntervalTimer.set(this.MyThink.currentDirective.MyCommonParam.GroundAttackIntervalTime, false, TinyTimer.Mode.Up);
            }
            else if(this.MyAction.myCommandActionController.isCurrentAction(0x12, 0) || this.MyAction.myCommandActionController.isCurrentAction(0x13, 0))
            {
                this.MyThink.currentAttackIntervalInfo.grappleAttackIntervalTimer.set(this.MyThink.currentDirective.MyCommonParam.GrappleAttackIntervalTime, false, TinyTimer.Mode.Up);
                this.MyThink.currentAttackIntervalInfo.groundAttackIntervalTimer.set(this.MyThink.currentDirective.MyCommonParam.GroundAttackIntervalTime, false, TinyTimer.Mode.Up);
            }
            else if(this.MyAction.myCommandActionController.isCurrentAction(0x1f, 0))
            {
                this.MyThink.currentAttackIntervalInfo.wallAttackIntervalTimer.set(this.MyThink.currentDirective.MyCommonParam.WallAttackIntervalTime, false, TinyTimer.Mode.Up);
            }
        }

        protected override bool isNeedSatisfyBothHeight =>  false;

        protected override bool isTransitionToGrapple(app.StrikeController.StrikeRecord record)
        {
            // A guarded hit, a missing target or a non-grapple attack returns false without
            // consulting the base rule.
            if(this.MyStatus.IsGrappleAttack)
            {
                IPlayerStatus myTargetStatus = this.MyThink.myTargetStatus;
                if((myTargetStatus != null) && !myTargetStatus.isGuardSuccess)
                {
                    return base.isTransitionToGrapple(record);
                }
            }
            return false;
        }
    }
}
