/*
 * Empty native-typed Context subclass; everything comes from Context.
 */
namespace via.network.service {
[via.attribute.NativeType]
public class ContextSteam : Context {

}

} // namespace via.network.service
