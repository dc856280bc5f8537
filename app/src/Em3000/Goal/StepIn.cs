/*
 * Moves the enemy in toward the current target with a mid action variant and ends by success or
 * fail events. Activation fixes the target, sets IsStepInEnd so ActionShortBase keeps the short
 * type, copies the mid type into the short type, and loads per-mode distances. StepInBase does the
 * moving and forwards its success. processOwn ends the goal early on range, target change or
 * obstacles.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class StepIn : Base
    {
        /// <summary>
        /// Distance at which StepInBase stops, reloaded for the battle mode on each activation.
        /// </summary>
        float _DistanceShort;
        /// <summary>
        /// Range that processOwn compares against DistanceEMPL to report success once IsStepIn has
        /// cleared.
        /// </summary>
        float _DistanceMid;

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.Target = Context.Target;

            this.MyAction.IsStepInEnd = true;

            // Mid types 0 to 3 pass themselves as the second argument, so mid type 2 asks for
            // short type 2. Any other mid type leaves the short type untouched.
            switch (this.MyAction.ActionMidType)
            {
                case 0:
                    this.MyAction.updateShortActionType(this.MyAction.ActionShortType, 0, false);
                    break;
                case 1:
                    this.MyAction.updateShortActionType(this.MyAction.ActionShortType, 1, false);
                    break;
                case 2:
                    this.MyAction.updateShortActionType(this.MyAction.ActionShortType, 2, false);
                    break;
                case 3:
                    this.MyAction.updateShortActionType(this.MyAction.ActionShortType, 3, false);
                    break;
            }

            // The Chapter3Battle1 values are the fallback, so modes with no case below, such as
            // DebugWalk, still get distances.
            _DistanceShort = MyThink.BattleDirective.chapter3Battle1.DistanceShort;
            _DistanceMid = MyThink.BattleDirective.chapter3Battle1.DistanceMid;
            switch (MyThink.BattleMode)
            {                
                case Em3000Think.Mode.Chapter3Battle1:
                    _DistanceShort = MyThink.BattleDirective.chapter3Battle1.DistanceShort;
                    _DistanceMid = MyThink.BattleDirective.chapter3Battle1.DistanceMid;
                    break;                
                case Em3000Think.Mode.Chapter3Battle1Final:
                case Em3000Think.Mode.Em8000Axe:
                    _DistanceShort = MyThink.BattleDirective.chapter3Battle1Final.DistanceShort;
                    _DistanceMid = MyThink.BattleDirective.chapter3Battle1Final.DistanceMid;
                    break;
                case Em3000Think.Mode.Chapter3Battle2:
                    _DistanceShort = MyThink.BattleDirective.chapter3Battle2.DistanceShort;
                    _DistanceMid = MyThink.BattleDirective.chapter3Battle2.DistanceMid;
                    break;
            }

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            StepInBase stepInBase = new StepInBase {
                target = this.Target,
                startupWaitForNav = true,
                endDistance = _DistanceShort
            };
            // The child's success becomes this goal's success, so reaching the short distance ends
            // StepIn as well.
            stepInBase.SuccessHandler += () => sendSuccessEvent();

            this.SubGoalUpdater.addBasicGoal(stepInBase);
        }

        protected override bool processOwn()
        {
            //接近攻撃は、次のターゲット設定の判定が短すぎて、
            //1フレームタッチの差で必ずゴール失敗になるので、
            //終了条件は過去ミドルと同じにしておく
            if (!this.MyAction.IsStepIn && this.MyAction.DistanceEMPL >= _DistanceMid)
            {
                sendSuccessEvent(); return true;
            }

            //ターゲット変更なら、失敗終了
            if (isChangeTarget())
            {
                sendFailEvent(); return true;
            }

            // In the axe mode the door, knock and link step checks are skipped, leaving only the
            // range and target-change exits.
            if (MyThink.BattleMode != Em3000Think.Mode.Em8000Axe)
            {
                //ドア判定
                //接近時にドア判定に触れたら失敗して終了
                if (Context.navigation.currentUseDoorInfo.valid)
                {
                    sendFailEvent(); return true;
                }

                //接近時に前方ノックが触れているなら失敗して終了
                if (this.MyAction.isNearFrontKnockable())
                {
                    sendFailEvent(); return true;
                }

                //リンク段差があるなら失敗して終了
                if (this.MyAction.IsNearLinkUpDown)
                {
                    sendFailEvent(); return true;
                }
            }

            // False keeps the goal running for another update.
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
