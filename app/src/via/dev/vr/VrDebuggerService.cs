/*
 * Singleton service holding one DebuggerOutput created with the label "VR". Its Enabled always
 * reports false, yet VrServiceManager still calls its update each frame and its reset on release.
 */
using via.dev.vr.utility;

namespace via.dev.vr
{
    public sealed class VrDebuggerService :
        VrServiceBase<VrDebuggerService>,
        IVrSingletonServiceAutoCreationAttribute
    {
        #region properties

        public override bool Enabled
        {
            get
            {
                return false;
            }
        }

        public DebuggerOutput Output
        {
            get
            {
                return _Output;
            }
        }

        #endregion

        #region instance fields

        DebuggerOutput _Output = new DebuggerOutput("VR");

        #endregion
    }
}
