/*
 * Declares the Chapter1Battle1 finishing grapple. It only supplies its ID, command and grapple
 * key, and otherwise behaves as GrappleBase.
 */
using System;
using via;
using via.motion;
using app.Command;

namespace app.Em2000.Action {

	public class Chapter1Battle1Finish : GrappleBase {

		public override int ID { get { return 8; } }


		public override uint commandID { get { return Em2000CommandID.Chapter1Battle1Finish; } }


        public override string GrappleParamName {
            get { return GrappleName.Chapter1Battle1_Finish; }
        }
    }
}
