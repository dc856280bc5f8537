/*
 * Exception for camera service errors, with a fixed base text to which an optional extra text is
 * attached.
 */
using via.attribute;

namespace via.dev.vr
{
    /// <summary>
    /// カメラサービス例外
    /// </summary>
    public class VrCamreraServiceException : VrServiceException
    {
        public VrCamreraServiceException() : base("カメラサービス例外")
        { }

        public VrCamreraServiceException( string additionalMessage ) : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }
}
