/*
 * Native-typed User subclass adding only a MaxSizeSession constant of 16.
 */
namespace via.network {
[via.attribute.NativeType]
public class UserDurango : User {
public const int MaxSizeSession = 16;

}

} // namespace via.network
