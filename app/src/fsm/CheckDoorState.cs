/*
 * Reads whether a referenced door is locked, stores the answer in a global FSM bool flag and ends
 * the action. DoorPush is checked first, then DoubleDoors. When the reference is empty or neither
 * component exists, false is written. When the reference is set but its object is not available,
 * nothing is written and the check repeats on each update.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
	[DisplayName("appFsm.CheckDoorState")]
	public class CheckDoorState : via.fsm.Action
	{
		private enum CheckType
		{
			Locked
		}

		[DataMember]
		[Description("チェック対象のドア")]
		private GameObjectRef TargetDoor;

		[DataMember]
		[Description("チェックタイプ")]
		private CheckType TargetCheckType;

		[DataMember]
		[GlobalUserDataId]
		[Description("判定結果を格納するフラグ")]
		private Guid CheckResult = Guid.Empty;

		public override void start(ActionArg arg)
		{
			processCore(arg);
		}

		public override void update(ActionArg arg)
		{
			if (!arg.DoneAction)
			{
				processCore(arg);
			}
		}

		private void processCore(ActionArg arg)
		{
			bool result = false;
			if (!TargetDoor.IsEmpty)
			{
				GameObject target = TargetDoor.Target;
				if (target == null)
				{
					// Returning without signalling the end keeps update calling processCore until
					// the target resolves.
					return;
				}
				DoorPush component = target.getComponent<DoorPush>();
				DoubleDoors doubleDoors;
				if ((Component)(object)component != null)
				{
					switch (TargetCheckType)
					{
					case CheckType.Locked:
						result = component.isLocked;
						break;
					}
				}
				else
				{
					doubleDoors = target.getComponent<DoubleDoors>();
					if ((Component)(object)doubleDoors != null)
					{
						switch (TargetCheckType)
						{
						case CheckType.Locked:
							result = doubleDoors.isLocked;
							break;
						}
					}
				}
			}
			// An empty Guid means no flag is configured, so the result is computed but not stored.
			if (CheckResult != Guid.Empty)
			{
				GameManager.setFsmGlobalBoolValueId(CheckResult, result, GameManager.getUserVariablesHub(arg));
			}
			arg.notifyActionEnd();
		}
	}
}
