/*
 * Running move step for this enemy. Each update requests run action 4, variant 2 during climax and
 * 0 otherwise, at the navigation angle. Body direction is steered toward the target with damped
 * turning when a target is set, or else along the flattened navigation direction.
 */
using via;
using app.AI.CommonGoal;
using app.Command;

namespace app.Em3000.Goal
{
	public class MoveToTarget : MoveBase
	{
		private const float _Height = 1.0f;

		protected override void moveProcess(MoveInfo info)
		{
			base.moveProcess(info);

			vec3 navDirection = info.direction;
			navDirection.y = 0.0f;
			navDirection = MathEx.normalize(navDirection);

			_ActionCode = new ActionCode(4 /* 走り */, 0);
			if (MyAction.IsClimax)
			{
				_ActionCode = new ActionCode(4 /* 走り */, 2);
			}
			this.CommandAction.requestCommandAction(_ActionCode, 1.0f, info.angle);
			CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, navDirection);
			// 体を回す方向補正
			if(null != target)
			{
				CommandRequester.addRequestWithStickLocal(CommonID.BodyDirection, 1.0f, calculateBodyDirection(target.Transform.Position - GameObject.Transform.Position));
			}
			else
			{
				CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, navDirection);
			}
		}
	}
}
