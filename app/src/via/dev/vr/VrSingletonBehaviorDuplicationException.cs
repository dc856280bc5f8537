/*
 * Exception for a duplicated singleton behavior. The one-argument constructor keeps the fixed base
 * text and appends the given detail after a colon.
 */
using via.attribute;

namespace via.dev.vr
{
    /// <summary>
    /// SingletonBehavior重複例外
    /// </summary>
    public class VrSingletonBehaviorDuplicationException : VrException
    {
        public VrSingletonBehaviorDuplicationException() : base("SingletonBehavior重複例外")
        { }

        public VrSingletonBehaviorDuplicationException( string additionalMessage ) : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }
}
