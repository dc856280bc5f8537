/*
 * Abstract VrException subtype; catching it handles only its derived exceptions, and each
 * constructor simply delegates to the base.
 */
namespace app.vr {
    public abstract class VrServiceException : VrException {
        public VrServiceException() {}
        public VrServiceException(string message) : base(message) {}
        public VrServiceException(string baseMessage, string additionalMessage) : base(baseMessage, additionalMessage) {}
    }
}
