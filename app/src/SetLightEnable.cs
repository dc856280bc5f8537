/*
 * Sets the target object's DrawSelf flag to LightEnable, and also its VolumeOccludee component's
 * Enabled flag when that component is present.
 */
using System;
using via.attribute;

namespace app
{
	public class SetLightEnable : via.fsm.Action
	{
		[Description("対象オブジェクト")]
		public ObjectSet GameObjSet = new ObjectSet();

		[Description("Enableの状態")]
		public bool LightEnable = false;

		public override void start(via.fsm.ActionArg arg)
		{
			GameObjSet.update();
		}
		public override void update(via.fsm.ActionArg arg)
		{
			if(arg.DoneAction == false) {
				if(GameObjSet.obj) {
					var comp = GameObjSet.obj.getComponent<via.render.VolumeOccludee>();
					if(comp != null) {
						comp.Enabled = LightEnable;
					}
					GameObjSet.obj.DrawSelf = LightEnable;
					arg.notifyActionEnd();
				}
				else {
					// No object has been found yet, so the set is refreshed and the action tries
					// again next update. The action ends only after an object has been found.
					GameObjSet.update();
				}
			}
		}
	}
}
