/*
 * Empty native-typed User subclass; everything comes from User.
 */
namespace via.network {
[via.attribute.NativeType]
public class UserSteam : User {

}

} // namespace via.network
