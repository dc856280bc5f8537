/*
 * Read-only result of System.castRay: NumContactPoint gives the hit count and
 * getContactPoint(index) fetches one hit. Valid indices run from 0 to NumContactPoint - 1, and C#
 * does no bounds check on them.
 */
namespace via.havok;

[via.attribute.NativeType]
public class CastRayResult
{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern via.havok.ContactPoint getContactPoint(uint index);

    public extern uint NumContactPoint
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
