/*
 * Sets the collision enable of the control object's EnvLoadCollisionControl to Flag, then ends. If
 * ControlObject is empty, it returns without ending.
 */
using System;

namespace app.fsm
{
	public class SetEnvLoadCollision : via.fsm.Action
	{
		public via.GameObjectRef ControlObject;
		public bool Flag;

		public override void start(via.fsm.ActionArg arg)
		{
			if(ControlObject.IsEmpty) {
				return;
			}
			if(ControlObject.Target != null) {
				var eventCollisionControl = ControlObject.Target.getComponent<EnvLoadCollisionControl>();
				if(eventCollisionControl != null) {
					eventCollisionControl.setCollisionEnable(Flag);
				}
			}
			arg.notifyActionEnd();
		}
	}
}
