/*
 * Plays a single ChanceCounter motion as a damage action. request applies damage variables and
 * clears IsAutoActionEnd, Enter turns push-back off, and Run ends the action only when the motion
 * finishes.
 */
namespace app.Em4200.Action
{
    public class ChanceCounter : Base
    {
        public override int ID => 19;
        public override int Category => 3;

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            RequestParam.InterpolationFrame = 3;
            enemyActionController.lookAtController.forbid = false;
            enemyActionController.applyDamageVariables();
            return requestEasyAction(Em4200ActionTag.ChanceCounter);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4200ActionTag.ChanceCounter);
            param.Enter = (arg) => {
                enemyActionController.setPushBackNormal(false);
            };
            param.Run = (arg) => {
                // Reset every frame so that later requests always blend in over 3 frames.
                RequestParam.InterpolationFrame = 3;
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                }
            };
        }
    }
}
