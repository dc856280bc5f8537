/*
 * Adds no members, so it exposes only the body, component and shape-key accessors inherited from
 * HavokColliderEvent.
 */
namespace via.havok;

[via.attribute.NativeType]
public class HavokSeparateEvent : via.havok.HavokColliderEvent
{
}
