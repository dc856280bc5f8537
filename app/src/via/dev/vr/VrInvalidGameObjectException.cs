/*
 * Exception for an unusable GameObject. The one-argument constructor keeps the fixed base text and
 * appends the given text after a colon.
 */
using via.attribute;

namespace via.dev.vr
{
    /// <summary>
    /// 無効GameObject例外
    /// </summary>
    public class VrInvalidGameObjectException : VrException
    {
        public VrInvalidGameObjectException() : base("無効GameObject例外")
        { }

        public VrInvalidGameObjectException( string additionalMessage ) : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }
}
