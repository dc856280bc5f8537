/*
 * Returns zero for both the motion bank ID and the joint mask ID, for every override slot.
 */
namespace app
{
    public class Em4200OverrideActionController : EnemyOverrideActionController
    {
        public override uint getMotionBankID(OverrideAction.Slot slot)
        {
            return 0u;
        }

        public override uint getJointMaskID(OverrideAction.Slot slot)
        {
            return 0u;
        }
    }
}
