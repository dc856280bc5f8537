/*
 * Abstract VrException subtype whose constructors pass any message, or base-plus-additional
 * message pair, straight to the matching base constructor.
 */
namespace app.vr {
    public abstract class VrBehaviorException : VrException {
        public VrBehaviorException() {}
        public VrBehaviorException(string message) : base(message) {}
        public VrBehaviorException(string baseMessage, string additionalMessage) : base(baseMessage, additionalMessage) {}
    }
}
