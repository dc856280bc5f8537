/*
 * Declares a native control with open, close and display calls and an Open property that can be
 * read and set.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class Window : Control {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void close();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void display();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void open();
  public extern bool Open { get; set; }
}

}
