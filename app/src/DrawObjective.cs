/*
 * Registers each listed object as an objective while the FSM state runs. On start it switches on
 * the object's own FSM and calls addObjectiveItem on its ObjectiveControl; on end it calls
 * removeObjectiveItem and forces the object's FSM into the state named "End".
 */
using System;
using System.Collections.Generic;

namespace app
{
	public class DrawObjective : via.fsm.Action
	{
		public List<via.GameObjectRef> ObjectiveItem = new List<via.GameObjectRef>();

		public override void start(via.fsm.ActionArg arg)
		{
			foreach (via.GameObjectRef item in this.ObjectiveItem)
			{
				this.addRequest(item);
			}
			// With an empty list the action ends at once; otherwise it never ends itself and stays
			// running until the state leaves, which calls end.
			if (this.ObjectiveItem.Count == 0)
			{
				arg.notifyActionEnd();
			}
		}
		public override void end(via.fsm.ActionArg arg)
		{
			foreach (via.GameObjectRef item in this.ObjectiveItem)
			{
				this.removeRequest(item);
			}
		}

		/// <summary>
		/// Returns true only when the target has an ObjectiveControl; the target's FSM is started
		/// even when that component is missing.
		/// </summary>
		private bool addRequest(via.GameObjectRef obj)
		{
			if (obj.IsEmpty == true || obj.Target == null)
			{
				return false;
			}

			via.fsm.Fsm fsm = obj.Target.getComponent<via.fsm.Fsm>();
			if (fsm != null)
			{
				fsm.setExecute(true);//FSMを起動する
			}

			ObjectiveControl objCtrl = obj.Target.getComponent<app.ObjectiveControl>();
			if (objCtrl != null)
			{
				objCtrl.addObjectiveItem();
			}
			else
			{
				return false;
			}
			return true;
		}
		private void removeRequest(via.GameObjectRef obj)
		{
			if (obj.IsEmpty == true || obj.Target == null)
			{
				return;
			}

			// The objective is removed before the FSM is moved to "End", the reverse of
			// addRequest's order.
			ObjectiveControl objCtrl = obj.Target.getComponent<app.ObjectiveControl>();
			if (objCtrl != null)
			{
				objCtrl.removeObjectiveItem();
			}

			via.fsm.Fsm fsm = obj.Target.getComponent<via.fsm.Fsm>();
			if (fsm != null)
			{
				fsm.setCurrentState("End");
			}
		}
	}
}
