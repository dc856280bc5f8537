/*
 * Defines the Chapter1Battle1 stairs-throw grapple, which turns off slope adjustment and the eye
 * look-at that GrappleBase enables.
 */
using System;
using via;
using via.motion;
using app.Command;

namespace app.Em2000.Action {

	public class Chapter1Battle1ThrowStairs : GrappleBase {

        public override int ID { get { return 3; } }


        public override uint commandID { get { return Em2000CommandID.Chapter1Battle1ThrowStairs; } }


        public override string GrappleParamName {
            get {return GrappleName.Chapter1Battle1_ThrowStairs;}
        }

        public override void setup(GameObject owner, CommandActionController actionController) {
			
            base.setup(owner, actionController);

            this.IsSlopeAdjust = false;
		}

        public override void start(ActionCode actionCode) {

            base.start(actionCode);

            // This must follow base.start, since GrappleBase.start sets the flag true and the
            // later write wins.
            MyAction.isAutoEyeLookAtTarget = false;
        }
    }
}
