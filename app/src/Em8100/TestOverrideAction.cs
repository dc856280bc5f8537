/*
 * Sets the motion bank, motion and upper-body joint mask for an override action.
 */
using System;
using via.motion;
using via;

namespace app.Em8100
{ 
    public class TestOverrideAction : app.OverrideAction
    {
        public TestOverrideAction()
        {
            MotionBankID = 5;
            MotionID = 0;
            JointMaskID = (System.UInt32)app.OverrideAction.MaskType.UPPER;
        }        
    }
}
