/*
 * Gives a joint by string name alongside a uint hash.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseJointParam {
        public extern string JointName { get; set; }
        public extern uint JointHash { get; set; }
    }
}
