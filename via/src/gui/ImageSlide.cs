/*
 * Exposes a native slide behavior that fades textures in and out by id, with pause, resume and
 * skip, and a list of ImageSlideObject entries that each carry fade, display and invisible times.
 * The list is reached only through an index getter, an index setter and a count, and the nested
 * wrapper turns those calls into an IList so callers can use Add, Insert, Remove and indexing.
 * Wrapper members read the count from the host again on each call and write through
 * setFadeTextureList, so all wrappers share the live list and hold no copy. Add, Insert, Clear,
 * Remove and RemoveAt check the count after setting it and throw OutOfMemoryException when it did
 * not change as asked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

/// <summary>
/// One fade list entry; its three time values are extern properties, so reads and writes go through
/// the host.
/// </summary>
[NativeType]
public class ImageSlideObject {
  public extern float FadeTime { get; set; }
  public extern float DisplayTime { get; set; }
  public extern float InvisibleTime { get; set; }
}
[NativeType]
public abstract class ImageSlide : Behavior {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void display( uint id );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void fadeIn( uint id );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void fadeOut( uint id );
  [MethodImpl( MethodImplOptions.InternalCall )]
  [Obsolete( "method via::gui::ImageSlide::getFadeTextureList() is deprecated. use wrapped property via::gui.ImageSlide.FadeTextureList instead." )]
  public extern ImageSlideObject getFadeTextureList( ulong index );
  /// <summary>
  /// The wrapper casts this count to int for every size check and loop bound.
  /// </summary>
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern ulong getFadeTextureListCount();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public override extern void onDestroy();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void pause();
  [MethodImpl( MethodImplOptions.InternalCall )]
  [Obsolete( "代わりにfadeInを使用して下さい" )]
  public extern void play( uint id );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void resume();
  [MethodImpl( MethodImplOptions.InternalCall )]
  [Obsolete( "method via::gui::ImageSlide::setFadeTextureList() is deprecated. use wrapped property via::gui.ImageSlide.FadeTextureList instead." )]
  public extern void setFadeTextureList( ulong index , ImageSlideObject fadeObj );
  /// <summary>
  /// The wrapper reads the count back after each call to this and treats an unchanged value as a
  /// failed resize.
  /// </summary>
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void setFadeTextureListCount( ulong count );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void skip();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void skip( uint id );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public override extern void update();
  public extern uint NextIndex { get; set; }
  public extern Texture TextureElement { get; set; }
  public extern bool Playing { get; }
  public extern void__via_gui_FadeMode__u32_ FadeEvent { get; set; }

  /// <summary>
  ///   <para>method via::gui::ImageSlide::getFadeTextureList() is deprecated. use wrapped property via::gui.ImageSlide.FadeTextureList instead.</para>
  /// </summary>
  public WrappedArrayContainer_FadeTextureList FadeTextureList {
    // Each read builds a new wrapper over this ImageSlide, so two wrappers see and change the same
    // native list.
    get { return new WrappedArrayContainer_FadeTextureList( this ); }
  }

  /// <summary>
  ///   <para>method via::gui::ImageSlide::getFadeTextureList() is deprecated. use wrapped property via::gui.ImageSlide.FadeTextureList instead.</para>
  /// </summary>
  public class WrappedArrayContainer_FadeTextureList :
    IList<ImageSlideObject> {
    /// <summary>
    /// The slide whose native list every member reads and writes; it is set once by the
    /// constructor.
    /// </summary>
    private ImageSlide _object;
    public WrappedArrayContainer_FadeTextureList( ImageSlide v ) {
      _object = v;
    }
    public IEnumerator<ImageSlideObject> GetEnumerator() {
      // The count is read once when enumeration starts, so the loop bound does not follow later
      // changes to the list.
      int length = (int)_object.getFadeTextureListCount();
      for ( int i = 0 ; i < length ; ++i ) {
        yield return _object.getFadeTextureList( (ulong)( i ) );
      }
    }
    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
    /// <summary>
    /// Grows the list by one and writes item at the old count; with 2 entries the count goes to 3
    /// and item lands at index 2, but if the count stays at 2 the method throws before writing
    /// anything.
    /// </summary>
    public void Add( ImageSlideObject item ) {
      int oldSize = (int)_object.getFadeTextureListCount();
      _object.setFadeTextureListCount( (ulong)( oldSize + 1 ) );
      if ( (int)_object.getFadeTextureListCount() == oldSize ) throw new OutOfMemoryException();
      _object.setFadeTextureList( (ulong)( oldSize ) , item );
    }
    public void Clear() {
      // A count that is not zero after being set to zero is taken as failure.
      int oldSize = (int)_object.getFadeTextureListCount();
      _object.setFadeTextureListCount( 0 );
      if ( (int)_object.getFadeTextureListCount() != 0 ) throw new OutOfMemoryException();
    }
    public bool Contains( ImageSlideObject item ) {
      return IndexOf( item ) != -1;
    }
    /// <summary>
    /// Writes every entry in order into dst starting at arrayIndex; dst needs Count free slots from
    /// there, or the array access throws.
    /// </summary>
    public void CopyTo( ImageSlideObject[] dst , int arrayIndex ) {
      int j = 0;
      int length = (int)_object.getFadeTextureListCount();
      for ( int i = 0 ; i < length ; ++i ) {
        dst[arrayIndex + j] = _object.getFadeTextureList( (ulong)( i ) );
        ++j;
      }
    }
    /// <summary>
    /// Finds the first entry equal to item by ==, moves the later entries down one, empties the
    /// last slot and shrinks the count.
    /// </summary>
    public bool Remove( ImageSlideObject item ) {
      int length = (int)_object.getFadeTextureListCount();
      for ( int i = 0 ; i < length ; ++i ) {
        if ( item == _object.getFadeTextureList( (ulong)( i ) ) ) {
          ImageSlideObject old = item;
          // Example: removing B from [A,B,C] leaves [A,C,null] before the count drops to 2.
          for ( int j = i ; j < length ; ++j ) _object.setFadeTextureList( (ulong)( j ) , j != length - 1 ? _object.getFadeTextureList( (ulong)( j + 1 ) ) : null );
          _object.setFadeTextureListCount( (ulong)( length - 1 ) );
          // Success means the count moved away from length, not that it equals length - 1.
          if ( (int)_object.getFadeTextureListCount() != length ) return true;
          // If the shrink did not take, entries move back up one and the removed entry returns to
          // slot i, so [A,C,null] becomes [A,C,C] and then [A,B,C] before the exception.
          for ( int k = length - 2 ; k >= i ; --k ) _object.setFadeTextureList( (ulong)( k + 1 ) , _object.getFadeTextureList( (ulong)( k ) ) );
          _object.setFadeTextureList( (ulong)( i ) , old );
          throw new OutOfMemoryException();
        }
      }
      // Returns false when no match was found.
      return false;
    }
    public int Count {
      get {
        return (int)_object.getFadeTextureListCount();
      }
    }
    /// <summary>
    /// Reported as writable because the mutating IList members here change the native list.
    /// </summary>
    public bool IsReadOnly {
      get {
        return false;
      }
    }
    /// <summary>
    /// Scans from index 0 comparing with ==, returning the first match or -1; Contains relies on
    /// this result.
    /// </summary>
    public int IndexOf( ImageSlideObject item ) {
      int length = (int)_object.getFadeTextureListCount();
      for ( int i = 0 ; i < length ; ++i ) {
        if ( item == _object.getFadeTextureList( (ulong)( i ) ) ) {
          return i;
        }
      }
      return -1;
    }
    /// <summary>
    /// Grows the list first, then moves entries from the old last index down to index up one slot
    /// before writing item; inserting X at 0 into [A,B] moves B to slot 2 and A to slot 1, giving
    /// [X,A,B].
    /// </summary>
    public void Insert( int index , ImageSlideObject item ) {
      int oldSize = (int)_object.getFadeTextureListCount();
      _object.setFadeTextureListCount( (ulong)( oldSize + 1 ) );
      if ( (int)_object.getFadeTextureListCount() == oldSize ) throw new OutOfMemoryException();
      for ( int i = oldSize - 1 ; i >= index ; --i ) _object.setFadeTextureList( (ulong)( i + 1 ) , _object.getFadeTextureList( (ulong)( i ) ) );
      _object.setFadeTextureList( (ulong)( index ) , item );
    }
    public void RemoveAt( int index ) {
      int length = (int)_object.getFadeTextureListCount();
      // Removes the entry at index itself: later entries shift down by one, then the list shrinks.
      if ( index < 0 || index >= length ) throw new ArgumentOutOfRangeException();
      ImageSlideObject old = _object.getFadeTextureList( (ulong)( index ) );
      for ( int j = index ; j < length ; ++j ) _object.setFadeTextureList( (ulong)( j ) , j != length - 1 ? _object.getFadeTextureList( (ulong)( j + 1 ) ) : null );
      _object.setFadeTextureListCount( (ulong)( length - 1 ) );
      // A changed count means success; otherwise the same rollback as Remove puts the shifted
      // entries and old back before throwing.
      if ( (int)_object.getFadeTextureListCount() != length ) return;
      for ( int k = length - 2 ; k >= index ; --k ) _object.setFadeTextureList( (ulong)( k + 1 ) , _object.getFadeTextureList( (ulong)( k ) ) );
      _object.setFadeTextureList( (ulong)( index ) , old );
      throw new OutOfMemoryException();
    }
    /// <summary>
    /// Both accessors check index against the current native count and throw
    /// ArgumentOutOfRangeException outside 0 to Count - 1; the setter only replaces an entry and
    /// never grows the list.
    /// </summary>
    public ImageSlideObject this[int index] {
      get {
        int length = (int)_object.getFadeTextureListCount();
        if ( index < 0 || index >= length ) throw new ArgumentOutOfRangeException();
        return _object.getFadeTextureList( (ulong)( index ) );
      }
      set {
        int length = (int)_object.getFadeTextureListCount();
        if ( index < 0 || index >= length ) throw new ArgumentOutOfRangeException();
        _object.setFadeTextureList( (ulong)( index ) , value );
      }
    }
  }
}

}
