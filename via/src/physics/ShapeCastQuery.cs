/*
 * Describes a shape cast for the host: a convex shape, filter info, start and end points given to
 * initializeEndPoints, and ShapeCastOption flags changed with addOption, removeOption and
 * clearOptions and tested with isEnabled.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {

[NativeType]
public class ShapeCastQuery {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void addOption( ShapeCastOption option );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void clearOptions();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void initializeEndPoints( vec3 start , vec3 end );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern bool isEnabled( ShapeCastOption option );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void removeOption( ShapeCastOption option );
  public extern ConvexShape Shape { get; set; }
  public extern FilterInfo FilterInfo { get; set; }
}

}
