/*
 * Holds the SlipFire motion with automatic ending off, and ends the action on the first Run frame
 * that the controller's isSlippingFire flag is false.
 */
using via;
using via.motion;
using app;

namespace app.Em4100.Action
{
    public class SlipFire : Base
    {
        public override int ID
        {
            get { return 15; }
        }

        public override int Category
        {
            get { return 3; }
        }

        public override bool request(ActionCode actionCode)
        {
            // Actionで終了管理するため
            IsAutoActionEnd = false;

            return requestEasyAction(Em4100ActionTag.SlipFire);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4100ActionTag.SlipFire);

            param.Enter = (arg) =>
            {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = (arg) =>
            {
                // Motion end is never checked, so only the flag, not the motion length, decides
                // when the action stops.
                if(myActionController.isSlippingFire == false)
                {
                    isActionEnd = true;
                }
            };
        }
    }
}
