using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {

/// <summary>
/// Ray-cast parameters; the ray is given either by two end points or by origin, direction and
/// distance.
/// </summary>
[NativeType]
public class CastRayQuery {
  [NativeType]
  public enum Type {
    Unknown = 0,
    Ray = 1,
    EndPoint = 2,
    Max = 3,
  }
  /// <summary>
  /// Both overloads set the ray itself; Ray and RayDistance read it back.
  /// </summary>
  /// <summary>
  /// Bits of Options.
  /// </summary>
  [NativeType]
  [global::System.Flags]
  public enum Option : uint {
    IsHit = 0x1,
    AllHits = 0x2,
    IgnoreBackfaces = 0x4,
    IgnoreDuplicateHits = 0x8,
  }
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void setRay( vec3 start , vec3 end );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void setRay( vec3 ray_origin , vec3 ray_direction , float ray_distance );
  public extern Ray Ray { get; }
  public extern float RayDistance { get; }
  public extern uint Options { get; set; }
  public extern FilterInfo FilterInfo { get; set; }
}

}
