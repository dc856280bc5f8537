/*
 * Declares a selectable native control with selected, can-select and enabled flags, a list index,
 * decide, and the delegate type that SimpleList uses for selection changes. Its default state
 * names are reached through an index getter and a count, and the nested wrapper exposes them as a
 * read-only IList<string>. Reads go through those two calls every time, and every mutating member,
 * the indexer setter included, throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class SelectItem : Control {
  /// <summary>
  /// Parameterless callback type; SimpleList.SelectionChanged is declared with it.
  /// </summary>
  public delegate void SelectionChangedHandler();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void decide();
  [MethodImpl( MethodImplOptions.InternalCall )]
  [Obsolete( "method via::gui::SelectItem::getDefaultStateName() is deprecated. use wrapped property via::gui.SelectItem.DefaultStateName instead." )]
  public extern virtual string getDefaultStateName( uint index );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern virtual uint getDefaultStateNameCount();
  [MethodImpl( MethodImplOptions.InternalCall )]
  [Obsolete]
  public extern void setSelected( bool value , bool force );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void setSelectedSkipFocus( bool value );
  public extern bool Selected { get; set; }
  public extern bool CanSelect { get; set; }
  public extern bool Enabled { get; set; }
  public extern int ListIndex { get; set; }

  /// <summary>
  ///   <para>method via::gui::SelectItem::getDefaultStateName() is deprecated. use wrapped property via::gui.SelectItem.DefaultStateName instead.</para>
  /// </summary>
  public WrappedArrayContainer_DefaultStateName DefaultStateName {
    // Builds a new wrapper on each read that holds only this item, so it shows the current native
    // names.
    get { return new WrappedArrayContainer_DefaultStateName( this ); }
  }

  /// <summary>
  ///   <para>method via::gui::SelectItem::getDefaultStateName() is deprecated. use wrapped property via::gui.SelectItem.DefaultStateName instead.</para>
  /// </summary>
  public class WrappedArrayContainer_DefaultStateName :
    IList<string> {
    private SelectItem _object;
    public WrappedArrayContainer_DefaultStateName( SelectItem v ) {
      _object = v;
    }
    public IEnumerator<string> GetEnumerator() {
      // The count is read once as the loop bound, and each index is passed to the native getter as
      // uint.
      int length = (int)_object.getDefaultStateNameCount();
      for ( int i = 0 ; i < length ; ++i ) {
        yield return _object.getDefaultStateName( (uint)( i ) );
      }
    }
    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
    /// <summary>
    /// Add, Clear, Insert, Remove, RemoveAt and the indexer setter all throw, in line with
    /// IsReadOnly returning true.
    /// </summary>
    public void Add( string item ) {
      throw new NotSupportedException();
    }
    public void Clear() {
      throw new NotSupportedException();
    }
    public bool Contains( string item ) {
      return IndexOf( item ) != -1;
    }
    /// <summary>
    /// Copies all names in order starting at arrayIndex; dst must have Count slots free from there.
    /// </summary>
    public void CopyTo( string[] dst , int arrayIndex ) {
      int j = 0;
      int length = (int)_object.getDefaultStateNameCount();
      for ( int i = 0 ; i < length ; ++i ) {
        dst[arrayIndex + j] = _object.getDefaultStateName( (uint)( i ) );
        ++j;
      }
    }
    public bool Remove( string item ) {
      throw new NotSupportedException();
    }
    public int Count {
      get {
        return (int)_object.getDefaultStateNameCount();
      }
    }
    public bool IsReadOnly {
      get {
        return true;
      }
    }
    /// <summary>
    /// String == compares content, so a separate string instance with the same text still matches;
    /// the first match wins, and -1 means none.
    /// </summary>
    public int IndexOf( string item ) {
      int length = (int)_object.getDefaultStateNameCount();
      for ( int i = 0 ; i < length ; ++i ) {
        if ( item == _object.getDefaultStateName( (uint)( i ) ) ) {
          return i;
        }
      }
      return -1;
    }
    public void Insert( int index , string item ) {
      throw new NotSupportedException();
    }
    public void RemoveAt( int index ) {
      throw new NotSupportedException();
    }
    public string this[int index] {
      get {
        int length = (int)_object.getDefaultStateNameCount();
        // Range is checked against the current count, so any index outside 0 to Count - 1 throws
        // ArgumentOutOfRangeException.
        if ( index < 0 || index >= length ) throw new ArgumentOutOfRangeException();
        return _object.getDefaultStateName( (uint)( index ) );
      }
      set {
        throw new NotSupportedException();
      }
    }
  }
}

}
