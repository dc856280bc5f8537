/*
 * Handles a single appear request. The precondition reads IsAppearStart from the action status.
 * Activation clears that flag so the goal does not fire again, activates the think's object, and
 * warps the enemy to a random Appear action start point taken from the world blackboard.
 */
using System;
using System.Collections.Generic;
using via;
using via.render;
using app;
using app.AI;
using app.Em8000;
using app.Em8000.Evaluator;
using app.Em8000.Goal;
using app.Em3000.Evaluator;
using app.Em3000.Goal;
using app.Em4000.Goal;

namespace app.Em8000.Goal
{
	public class Em8000Appear : Em3000.Goal.Base
	{

		public override bool precondition()
		{
			if (!(MyAction.Em8000ActionStatus != null)) return false;
			return MyAction.Em8000ActionStatus.IsAppearStart;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			MyAction.Em8000ActionStatus.IsAppearStart = false;

			Util.setActive(this.MyThink.GameObject, true);

			List<GameObject> actionPointList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList(
				(obj) =>
			{
				Em8000ActionStartPoint point = obj.getComponent<Em8000ActionStartPoint>();
				if (point == null) return false;
				return (point.Type == Em8000ActionStartPoint.ActionType.Appear);
			});
			// When no Appear points exist, the object stays active but is not moved.
			if (actionPointList == null || actionPointList.Count == 0) return;

			GameObject actionPoint = actionPointList[Util.getRandI(0, actionPointList.Count - 1)];


			if (actionPoint == null) return;

			MyAction.movementController.warp(actionPoint.Transform.Position, actionPoint.Transform.Rotation);
		}
	}
}
