/*
 * Player side of this enemy's grapples, chosen by Em3100Grapple.getTargetBhvType. It adds the same
 * two tag hashes, and entering FallDownGrapple reserves a supine state through MyOrder.
 */
using app.Em3100;

namespace app
{
    public class PlayerGrappleEm3100 : PlayerGrappleBase
    {

        public void processFallDownGrapple(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3100Grapple.Hash.Tag.FallDownGrapple);

            param.Enter = (arg) =>
            {
                MyOrder.setReserveSupine();
            };
        }
        public void processFFDeathGrapple(MotionDelegate.AddTagHandlerParam param)
        {
            // Only adds the tag hash and sets no callbacks.
            param.Hashes.Add(Em3100Grapple.Hash.Tag.FFDeathGrapple);
        }

        protected override void doAwake()
        {
            base.doAwake();

            addProcess(processFFDeathGrapple);
            addProcess(processFallDownGrapple);
        }

    }
}
