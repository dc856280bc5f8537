/*
 * Empty ConditionArg subclass, so it can be passed anywhere a ConditionArg is expected.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class SelectorConditionArg : ConditionArg {
    }
}
