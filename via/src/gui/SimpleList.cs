/*
 * Declares a native list control moved by next and prev, with an optional loop and a uint selected
 * index over its Items array. setSelectedIndexSkipFocus sets the index apart from the
 * SelectedIndex property, and SelectionChanged uses SelectItem's parameterless handler type.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {
[NativeType]
public class SimpleList : Control {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void awake();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void next();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void prev();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void setSelectedIndexSkipFocus( uint value );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void stateFinished();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void update();
  public extern InputListType InputType { get; set; }
  public extern uint SelectedIndex { get; set; }
  public extern bool Loop { get; set; }
  public extern SelectItem[] Items { get; }
  public extern SelectItem.SelectionChangedHandler SelectionChanged { get; set; }
  public extern Func<ListInputDirection , bool> InputCheckEvent { get; set; }
  public extern bool UseFocus { get; set; }
}

}
