/*
 * Em8100's turning walk. request picks a motion state from the action code's Type: Right chooses
 * TurnWalkR and Left chooses TurnWalkL. registerProcess subscribes both tag hashes because either
 * may be playing. The action reports the shared Walk command id and category 1, and permits every
 * next action.
 */
using app.Command;
using via;

namespace app.Em8100.Action
{
    /// <summary>
    /// Walk round toward the target from a side facing: type 0 from the Right facing, 1 from the
    /// Left. A looping move state that any action may replace.
    /// </summary>
    public class TurnWalk : Base
    {
        /// <summary>
        /// The values are compared as ints with actionCode.Type, so Right must stay 0 and Left 1;
        /// reordering them swaps the turns.
        /// </summary>
        public enum Type
        {
            Right,
            Left,
        }

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.TurnWalk;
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
            return true;
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            if (actionCode.Type == (int)Type.Right)
            {
                // The state name and the tag come from the same string, so a renamed motion state
                // must be changed both here and in Tag below.
                return this.requestMotionFsmState("TurnWalkR", Tag.TurnWalkR, 20.0f, true, 0.0f);
            }
            if (actionCode.Type == (int)Type.Left)
            {
                return this.requestMotionFsmState("TurnWalkL", Tag.TurnWalkL, 20.0f, true, 0.0f);
            }
            // Any other type is refused.
            return false;
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Tag.TurnWalkR);
            param.Hashes.Add(Tag.TurnWalkL);
        }

        /// <summary>
        /// These hashes live in the action rather than in Em8100ActionTag, so the registration
        /// there does not cover them.
        /// </summary>
        public class Tag
        {
            public static readonly uint TurnWalkR = MotionDelegate.makeHash("TurnWalkR");
            public static readonly uint TurnWalkL = MotionDelegate.makeHash("TurnWalkL");
        }
    }
}
