/*
 * Int-backed run modes for SelectorSequence; Loop is 0, so it is the enum's default value.
 */
namespace via.behaviortree {
    public partial class SelectorSequence {
        [via.attribute.NativeType()]
        public enum RunType : int {
            Loop = 0,
            Once = 1,
            OnceEnd = 2,
        }
    }
}
