/*
 * Em8100's ledge-holding wait. request fills the shared request parameters with the IdleGrab tag
 * and the current command id and starts the action. registerProcess subscribes the same tag, so
 * the two must stay in step.
 */
using via;

namespace app.Em8100.Action
{
    /// <summary>
    /// Wait while holding on to the ledge; it runs until another action takes over.
    /// </summary>
    public class IdleGrab : Base
    {
        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.IdleGrab;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            return true;
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            // Turning auto end off is what keeps the action running until it is replaced;
            // isPermitToNext accepts every successor, which makes that replacement always
            // possible.
            IsAutoActionEnd = false;
            RequestParam.TagHash = Em8100ActionTag.IdleGrab;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em8100ActionTag.IdleGrab);
        }
    }
}
