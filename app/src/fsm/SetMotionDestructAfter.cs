/*
 * Puts a target's MotionDestruct into its post-break state for MotionID.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.SetMotionDestructAfter")]
	[Description("FsmからMotionDestructを終了後の状態にする")]
	public class SetMotionDestructAfter : via.fsm.Action
	{
		[DataMember]
		[Description("MotionDestructの対象")]
		private via.GameObjectRef TargetObject;
		[DataMember]
		[Description("MotionID")]
		private uint MotionID;
		/// <summary>
		/// start does no work. update retries each frame until the target and its MotionDestruct
		/// exist, then calls setBreakAfter and ends.
		/// </summary>
		public override void start(via.fsm.ActionArg arg)
		{
		}

		public override void update(via.fsm.ActionArg arg)
		{
			via.GameObject targetObj = TargetObject.Target;
			if(targetObj == null) {
				return;
			}

			MotionDestruct motionDestruct = targetObj.getComponent<MotionDestruct>();
			if(motionDestruct == null) {
				return;
			}
			motionDestruct.setBreakAfter(MotionID);

			arg.notifyActionEnd();
		}
	}
}
