/*
 * Plays a slip on acid and ends itself. request starts SlipAcidStand. Every Run frame turns toward
 * the target, requests SlipAcidStandEnd whenever the controller's isSlippingAcid flag is false,
 * and ends the action when either end tag finishes.
 */
using via;


namespace app.Em4100.Action
{
    public class SlipAcid : Base
    {
        public override int ID
        {
            get { return 16; }
        }

        public override int Category
        {
            get { return 3; }
        }

        public override bool request(ActionCode actionCode)
        {
            // Actionで終了管理するため
            IsAutoActionEnd = false;

            return requestEasyAction(Em4100ActionTag.SlipAcidStand);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4100ActionTag.SlipAcidStand);
            param.Hashes.Add(Em4100ActionTag.SlipAcidStandEnd);
            // The face-down tags are registered so their motion end is handled, but nothing in
            // this class requests them.
            param.Hashes.Add(Em4100ActionTag.SlipAcidDownFaceDown);
            param.Hashes.Add(Em4100ActionTag.SlipAcidDownFaceDownEnd);

            param.Enter = (arg) =>
            {
                enemyActionController.setPushBackNormal(false);
            };

            param.Run = (arg) =>
            {
                updateHoming(myThink.battleDirective.movement.homingSpeed);

                if (myActionController.isSlippingAcid == false)
                {
                    requestEasyAction(Em4100ActionTag.SlipAcidStandEnd);
                }

                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    // The action ends only when an end tag has played out; the stand tags never
                    // end it.
                    if(arg.TagHash == Em4100ActionTag.SlipAcidStandEnd || arg.TagHash == Em4100ActionTag.SlipAcidDownFaceDownEnd)
                    {
                        isActionEnd = true;
                    }
                }
            };
        }
    }
}
