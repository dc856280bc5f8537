/*
 * Override-action controller for Em4000 that returns motion bank 0 and joint mask 0 for every
 * slot.
 */
namespace app
{
	public class Em4000OverrideActionController : EnemyOverrideActionController
	{
		public override uint getMotionBankID(OverrideAction.Slot slot)
		{
			return 0U;
		}

		public override uint getJointMaskID(OverrideAction.Slot slot)
		{
			return 0U;
		}
	}
}
