/*
 * Fsm action that, when ControlObject has a Cp1ChangeSceneExecuter, deactivates the movie folder
 * and then runs executeChange for the car scene; the action ends on every path in the same call.
 */
namespace app
{
	using System;
	using via;
	using via.fsm;

	public class Cp1ChangeSceneActionAfter : via.fsm.Action
	{
		public via.GameObjectRef ControlObject;

		public override void start(ActionArg arg)
		{
			if (ControlObject.IsEmpty)
			{
				arg.notifyActionEnd();
				return;
			}

			if (ControlObject.Target == null)
			{
				arg.notifyActionEnd();
				return;
			}

			var cp = ControlObject.Target.getComponent<Cp1ChangeSceneExecuter>();
			if (cp != null)
			{
				cp.ChangeInGameScene();
				cp.executeChange();
			}
			arg.notifyActionEnd();
		}
	}
}
