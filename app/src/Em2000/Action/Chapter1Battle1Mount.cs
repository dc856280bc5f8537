/*
 * Supplies the action number, command ID and grapple parameter name for a grapple whose remaining
 * behavior is inherited unchanged from GrappleBase.
 */
using System;
using via;
using via.motion;
using app.Command;

namespace app.Em2000.Action {

	/// <summary>
	/// Mount grapple. It uses the GrappleBase defaults.
	/// </summary>
	public class Chapter1Battle1Mount : GrappleBase {

        public override int ID { get { return 5; } }


        public override uint commandID { get { return Em2000CommandID.Chapter1Battle1Mount; } }


        public override string GrappleParamName {
            get {return GrappleName.Chapter1Battle1_Mount;}
        }
    }
}
