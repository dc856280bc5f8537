/*
 * Approaches the target with the zigzag move, following the same lifecycle as StepIn. Activation
 * fixes the target, sets IsStepInEnd and loads per-mode short and mid distances. It then hands
 * movement to ZigzagBase, which stops at the short distance. Unlike StepIn, it leaves the short
 * action type as it is.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class Zigzag : Base
    {
        float _DistanceShort;
        float _DistanceMid;

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.Target = Context.Target;

            // Setting this lets ActionShortBase keep a short type of 20 or less after the approach
            // instead of re-picking it.
            this.MyAction.IsStepInEnd = true;

            // Chapter3Battle1 distances are the default for modes not listed, such as DebugWalk or
            // Em8000Hand.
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

            var goal = new ZigzagBase {
                target = this.Target,
                startupWaitForNav = true,
                endDistance = _DistanceShort
            };
            // Forwards ZigzagBase's success, so arriving at the short distance finishes this goal
            // too.
            goal.SuccessHandler += () => sendSuccessEvent();

            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override bool processOwn()
        {
            //蛇行は、次のターゲット設定の判定が短すぎて、
            //1フレームタッチの差で必ずゴール失敗になるので、
            //終了条件は過去ミドルと同じにしておく
            if (!this.MyAction.IsStepIn && this.MyAction.DistanceEMPL >= _DistanceMid)
            {
                // Range success is checked before target change, so a goal already out at mid
                // range ends in success even if the target changed in the same update.
                sendSuccessEvent(); return true;
            }

            //ターゲット変更なら、失敗終了
            if (isChangeTarget())
            {
                sendFailEvent(); return true;
            }

            // The obstacle checks are skipped in the axe mode. In other modes, the first check
            // that hits ends the goal with failure.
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

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
