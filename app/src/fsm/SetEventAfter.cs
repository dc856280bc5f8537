/*
 * Moves the owner object to AfterData's position and rotation, then ends. It reports failure
 * instead when AfterData is null.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.SetEventAfter")]
	public class SetEventAfter : via.fsm.Action
	{
		[DataMember]
		[Description("イベント終了後のデータ")]
		private GameEventAfterData AfterData;

		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);

			if(AfterData == null) {
				arg.notifyActionFailed();
				return;
			}

			arg.OwnerGameObject.Transform.Position = AfterData.Position;
			arg.OwnerGameObject.Transform.Rotation = AfterData.Rotation;
			arg.notifyActionEnd();
		}
	}
}
