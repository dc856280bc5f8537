/*
 * Session subclass holding only limits: packet size 2048, incoming association pool 16, async
 * session fetches 64.
 */
namespace via.network.service {
[via.attribute.NativeType]
public class SessionDurangoLive : Session {
public const int MaxSizePacket = 2048;
public const uint MaxSizeAssociationIncomingPool = 16;
public const uint MaxSizeGetSessionsAsync = 64;

}

} // namespace via.network.service
