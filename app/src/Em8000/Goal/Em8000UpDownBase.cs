/*
 * Shared base of the climb and descend goals. It qualifies only when the next navigation link is
 * an extra link and no climb or descend action is already running, and it gives subclasses the
 * horizontal angle to the current target.
 */
namespace app.Em8000.Goal
{
    using app.AI;
    using Command;
    using app.Em3000.Goal;
    using app.AI.CommonGoal;
    using static app.AI.CommonGoal.ActionWithStick;
    using via;

    /// <summary>
    /// 上り下り用ゴールの基底クラス
    /// </summary>
    public class Em8000UpDownBase : Em3000.Goal.Base
    {
        public override bool precondition()
        {
            // 既に上り（下り）のアクション中
            if (MyAction.Em8000ActionStatus.IsClimbAction || MyAction.Em8000ActionStatus.IsDescendAction)
            {
                return false;
            }

            // 上り（下り？）リンク中
            if (MyAction.Em8000ActionStatus.IsNextExtraLink)
            {
                return true;
            }

            return false;
        }

        protected float getTargetDirection()
        {
            // This also stores the context target in Target. Without a target it returns 0, the
            // same value as a target lying exactly along the zero angle.
            if (Context.Target != null)
            {
                Target = Context.Target;
            }
            else
            {
                return 0;
            }

            vec3 targetPos = this.Target.Transform.Position;
            return MathEx.xzAngleDeg(targetPos - Context.GameObject.Transform.Position);
        }
    }
}
