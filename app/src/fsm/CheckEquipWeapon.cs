/*
 * Tests whether the player's right-hand weapon matches any ID in a list and writes the answer to a
 * global bool flag. The player and its EquipManager are cached on first use and cleared in end, so
 * each run looks them up again. With NoActionEnd set the action keeps running and rewrites the
 * flag on each update, so the flag follows equipment changes.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
	[DisplayName("appFsm.CheckEquipWeapon")]
	public class CheckEquipWeapon : via.fsm.Action
	{
		private GameObject Target;

		private EquipManager EquipManager;

		[DataMember]
		[Description("チェックする武器")]
		private List<WeaponID> CheckWeaponIDList = new List<WeaponID>();

		[DataMember]
		[GlobalUserDataId]
		[Description("結果を格納するフラグ")]
		private Guid Result = Guid.Empty;

		[DataMember]
		[Description("アクションを終わらせないか")]
		private bool NoActionEnd;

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

		public override void end(ActionArg arg)
		{
			base.end(arg);
			Target = null;
			EquipManager = null;
		}

		private void processCore(ActionArg arg)
		{
			// While no player is found, the lookup is retried on each call and false is written to
			// the flag.
			if (Target == null)
			{
				Target = SingletonBehavior<ObjectManager>.Instance.getPlayer();
				EquipManager = ((Target != null) ? Target.getComponent<EquipManager>() : null);
			}
			bool isEquipped = false;
			if (EquipManager != null && EquipManager.Valid)
			{
				// An empty list always gives false.
				foreach (WeaponID checkWeaponID in CheckWeaponIDList)
				{
					if (EquipManager.equipWeaponIdRight == checkWeaponID)
					{
						isEquipped = true;
						break;
					}
				}
			}
			if (Result != Guid.Empty)
			{
				GameManager.setFsmGlobalBoolValueId(Result, isEquipped, GameManager.getUserVariablesHub(arg));
			}
			if (!NoActionEnd)
			{
				arg.notifyActionEnd();
			}
		}
	}
}
