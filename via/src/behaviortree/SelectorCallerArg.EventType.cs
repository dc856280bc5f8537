/*
 * Int-backed event kinds for SelectorCallerArg with explicit values; None is 0, so it is the
 * default value.
 */
namespace via.behaviortree {
    public partial class SelectorCallerArg {
        [via.attribute.NativeType()]
        public enum EventType : int {
            None = 0,
            EveryFrame = 1,
            ChildEnd = 2,
        }
    }
}
