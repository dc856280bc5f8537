/*
 * Drives one movement update of a step-in. It picks the walk action for the current mid type and
 * sends move and body direction stick requests. The action code is 7 with the mid type, or 7 with
 * the mid type plus 4 once IsWalkEnd is set. For example, mid type 1 gives 7,1 while walking and
 * 7,5 at the walk end.
 */
using app;
using app.AI;
using app.AI.CommonGoal;
using static app.AI.CommonGoal.MoveToTarget;
using app.Command;

namespace app.Em3000.Goal
{    
    public class StepInBase : MoveBase
    {
        protected override void moveProcess(MoveInfo info)
        {
            // The vertical part is dropped before normalizing, so the move stick steers only on
            // the ground plane.
            via.vec3 normalize = info.direction;
            normalize.y = 0f;
            normalize = MathEx.normalize(normalize);

            switch (this.MyAction.ActionMidType)
            {
                case 0:
                    this._ActionCode = new ActionCode(7, 0);
                    if (this.MyAction.IsWalkEnd)
                    {
                        this._ActionCode = new ActionCode(7, 4);
                    }
                    break;
                case 1:
                    this._ActionCode = new ActionCode(7, 1);
                    if (this.MyAction.IsWalkEnd)
                    {
                        this._ActionCode = new ActionCode(7, 5);
                    }
                    break;
                case 2:
                    this._ActionCode = new ActionCode(7, 2);
                    if (this.MyAction.IsWalkEnd)
                    {
                        this._ActionCode = new ActionCode(7, 6);
                    }
                    break;
                case 3:
                    this._ActionCode = new ActionCode(7, 3);
                    if (this.MyAction.IsWalkEnd)
                    {
                        this._ActionCode = new ActionCode(7, 7);
                    }
                    break;
            }
            // A mid type outside 0 to 3 sends whatever _ActionCode already held, since no case
            // assigns it.
            this.CommandAction.requestCommandAction(this._ActionCode, 1f, info.angle);

            this.CommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1f, normalize);

            // With a target, the body turns toward it through the world-space offset. Without one,
            // it faces the flattened move direction.
            if ((this.target != null))
            {
                this.CommandRequester.addRequestWithStickLocal(CommonID.BodyDirection, 1f, this.calculateBodyDirection(target.Transform.Position - this.Context.GameObject.Transform.Position));
            }
            else
            {
                this.CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1f, normalize);
            }
        }
    }    
}
