/*
 * Plays the bug-hole damage reaction. The requested damage Type is written into the motion FSM
 * variable before the BugHoleDamage tag is requested.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class Damage : Base
        {
            public enum Type
            {
                Head,
                Left,
                Right,
            }
            public override int ID { get { return (int)ActionNo.Damage; } }

            public override bool request(ActionCode actionCode)
            {
                // actionCode.Type goes straight into iDamageTypeNo, so Head, Left and Right arrive
                // as 0, 1 and 2.
                MotionMgr.setIntegerToMotionFsmVariable(Em3100Hash.Variables.iDamageTypeNo, actionCode.Type, 0, false);

                RequestParam.TagHash    = Em3100ActionTag.BugHoleDamage;
                return requestAction();
            }

            public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
            {
                param.Hashes.Add(Em3100ActionTag.BugHoleDamage);
            }
        }
    }
}
