/*
 * Defines the default Em2000 idle. It plays the common idle group under the idle command and lets
 * any action cancel it at any time.
 */
using System;
using via;
using via.motion;
using via.wwise;
using static app.Weapon;
using app.Command;


namespace app.Em2000.Action {

    public class Idle : Base {

		public override int ID { get { return 0; } }

		public override uint commandID { get { return Em2000CommandID.Idle; } }


		public override bool isPermitToNext(ActionCode next) {
            return true;
        }

		public override bool request(ActionCode actionCode) {
            IsAutoActionEnd = false;
			return requestAction(MotionGroupIDList.em2000.CommonIdle, commandID, 200f);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {

            //通常待機
            SmoothAnim.setTag(Em2000MotionHash.Tag.Common.Idle, new MotionGroupID[] { MotionGroupIDList.em2000.CommonIdle });
            // The tag is set up through SmoothAnim instead of BasicAnimController, and only Run is
            // assigned, to an empty handler.
            param.Hashes.Add(Em2000MotionHash.Tag.Common.Idle);
            param.Run = (arg) => {

            };
        }
	}
}
