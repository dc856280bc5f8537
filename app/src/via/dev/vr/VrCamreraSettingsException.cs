/*
 * Exception for camera settings errors, with a fixed base text to which an optional extra text is
 * attached.
 */
using via.attribute;

namespace via.dev.vr
{
    /// <summary>
    /// カメラ設定例外
    /// </summary>
    public class VrCamreraSettingsException : VrBehaviorException
    {
        public VrCamreraSettingsException() : base("カメラ設定例外")
        {
        }

        public VrCamreraSettingsException( string additionalMessage ) : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }
}
