/*
 * Exception for a duplicated singleton service. The one-argument constructor keeps the fixed base
 * text and appends the given detail after a colon.
 */
using via.attribute;

namespace via.dev.vr
{
    /// <summary>
    /// SingletonService重複例外
    /// </summary>
    public class VrSingletonServiceDuplicationException : VrException
    {
        public VrSingletonServiceDuplicationException() : base("SingletonService重複例外")
        { }

        public VrSingletonServiceDuplicationException( string additionalMessage ) : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }
}
