/*
 * Interface of callbacks for Havok contact, contact-solve, overlapping and separate events, plus a
 * hook before the Havok update.
 */
namespace via.havok;

using via.attribute;

[NativeType]
public interface IHavokCollider {
    void onHavokContact(HavokContactEvent event_);
    void onHavokContactSolve(HavokContactSolveEvent event_);
    void onHavokOverlapping(HavokOverlappingEvent event_);
    void onHavokSeparate(HavokSeparateEvent event_);
    void onUpdateBeforeHavok();
}
