/*
 * Em3000's death action, with ID 22, the number Damage always lets through; each request plays the
 * Dead tag at rotate speed 200.
 */
using System;
using via;
using app.AI;
using app.Collision;
using app.Command;

namespace app.Em3000.Action
{
    public class Dead : Base
    {
        #region Preference
        public override int ID
        {
            get
            {
                return 22;
            }
        }
        #endregion



        #region CommandAction
        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
        }
        #endregion




        public override bool request(ActionCode actionCode)
        {
            // Both end flags are cleared, so the death does not finish by itself.
            isActionEnd = false;


            IsAutoActionEnd = false;


            // 死亡
            RequestParam.TagHash = Em3000ActionTag.Dead;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }
    }
}
