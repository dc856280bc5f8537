/*
 * An empty class tagged NativeType that declares no members in managed code.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class ContainerParam {
    }
}
