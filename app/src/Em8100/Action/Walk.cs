/*
 * Walk action: request enters the "Walk" motion state under the Walk tag hash, and registerProcess
 * adds that same hash to the handler's list. isPermitToNext accepts any next action.
 */
using app.Command;
using via;

namespace app.Em8100.Action
{
    /// <summary>
    /// Walk along the stick direction the Follow goal gives with the request; a looping move state
    /// that any action may replace.
    /// </summary>
    public class Walk : Base
    {
        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.Walk;
            }
        }

        public override int Category
        {
            get { return 1; }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return CommonID.Walk;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            // Returning true for every next code lets any requested action replace the walk at
            // once.
            return true;
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            return this.requestMotionFsmState("Walk", Tag.Walk, 20.0f, true, 0.0f);
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Unlike Turn, no Run handler is assigned here, so nothing in this class sets
            // isActionEnd.
            param.Hashes.Add(Tag.Walk);
        }

        public class Tag
        {
            /// <summary>
            /// Hashed once from the same "Walk" name that request passes as the state name.
            /// </summary>
            public static readonly uint Walk = MotionDelegate.makeHash("Walk");
        }
    }
}
