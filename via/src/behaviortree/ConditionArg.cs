/*
 * Empty ContentArg subclass that serves as the argument type of Condition.evaluate.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ConditionArg : ContentArg {
    }
}
