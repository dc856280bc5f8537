/*
 * Session subclass with size constants: packet 2048, member binary 256.
 */
namespace via.network.service {
[via.attribute.NativeType]
public class SessionLamm : Session {
public const int MaxSizePacket = 2048;
public const int MaxSizeMemberBinary = 256;
}

} // namespace via.network.service
