/*
 * Sends one zigzag movement update toward the target. It uses action code 8 with 0 while IsWalkEnd
 * is false and 8 with 1 once it is set, plus a ground-plane move direction.
 */
using app;
using app.AI;
using app.AI.CommonGoal;
using static app.AI.CommonGoal.MoveToTarget;
using app.Command;

namespace app.Em3000.Goal
{       
    public class ZigzagBase : MoveBase
    {        
        protected override void moveProcess(MoveInfo info)
        {
            via.vec3 normalize = info.direction;
            normalize.y = 0f;
            normalize = MathEx.normalize(normalize);

            this._ActionCode = new ActionCode(8, 0);
            if (this.MyAction.IsWalkEnd)
            {
                this._ActionCode = new ActionCode(8, 1);
            }
            this.CommandAction.requestCommandAction(this._ActionCode, 1f, info.angle);

            this.CommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1f, normalize);

            // Body direction aims at the target's position when one is set, and otherwise follows
            // the flattened move direction.
            if ((this.target != null))
            {
                this.CommandRequester.addRequestWithStickLocal(CommonID.BodyDirection, 1f, this.calculateBodyDirection(this.target.Transform.Position - this.Context.GameObject.Transform.Position));
            }
            else
            {
                this.CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1f, normalize);
            }
        }
    }    
}
