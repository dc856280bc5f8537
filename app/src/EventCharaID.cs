/*
 * Event character identifiers, implicitly numbered 0 to 11; some names come in A, B and C
 * variants.
 */
namespace app;

public enum EventCharaID
{
    Pl0000,
    Pl1000,
    Em2000,
    Em7300A,
    Em7300B,
    Em7300C,
    Em8910A,
    Em8910B,
    Em8910C,
    Em9900A,
    Em9900B,
    Em9900C,
}
