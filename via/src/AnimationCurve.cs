/*
 * Presents a key-framed curve held by the runtime to C#. Apart from Keys, every member of
 * AnimationCurve is an internal call. The nested WrappedArrayContainer_Keys turns the curve's
 * count and indexed get/set calls into an IList<KeyFrame>. The wrapper stores only the curve
 * reference, so every read goes back to the curve and nothing is cached. Mutations first grow or
 * shrink the count through setKeysCount and then move keys with getKeys/setKeys. If the count is
 * unchanged after setKeysCount, that is treated as failure and raised as OutOfMemoryException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace via
{

[via.attribute.NativeType]
public class AnimationCurve
{

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void addKey( ref KeyFrame key );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern float evaluate( float time );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern int findIndex( float time );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern int findNext( int index );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern int findPrev( int index );

[MethodImpl( MethodImplOptions.InternalCall )]
[System.Obsolete( "method via::AnimationCurve::getKeys() is deprecated. use wrapped property via.AnimationCurve.Keys instead." )]
public extern KeyFrame getKeys( uint index );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern uint getKeysCount();

[MethodImpl( MethodImplOptions.InternalCall )]
public static extern float hermite( float p0, float p1, float v0, float v1, float ratio );

[MethodImpl( MethodImplOptions.InternalCall )]
public static extern float linear( float a, float b, float ratio );

[MethodImpl( MethodImplOptions.InternalCall )]
[System.Obsolete( "method via::AnimationCurve::setKeys() is deprecated. use wrapped property via.AnimationCurve.Keys instead." )]
public extern void setKeys( uint index, ref KeyFrame value );

[MethodImpl( MethodImplOptions.InternalCall )]
public extern void setKeysCount( uint value );

public extern int Length
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;
}

public extern float MinValue
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern float MaxValue
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

public extern bool EnableClamp
{
[MethodImpl( MethodImplOptions.InternalCall )]
get;

[MethodImpl( MethodImplOptions.InternalCall )]
set;
}

/// <summary>
/// Builds a fresh wrapper on each access, and two wrappers over one curve see the same keys.
/// </summary>
public WrappedArrayContainer_Keys Keys
{
get
{
return new WrappedArrayContainer_Keys( this );
}
}

public class WrappedArrayContainer_Keys : IList<KeyFrame>
{
AnimationCurve _object;

public WrappedArrayContainer_Keys( AnimationCurve v )
{
_object = v;
}

/// <summary>
/// The count is read when enumeration starts, so keys added during the loop are not visited.
/// </summary>
public IEnumerator<KeyFrame> GetEnumerator()
{
var count = (int) _object.getKeysCount();
for ( int i = 0; i < count; i++ )
yield return _object.getKeys( (uint) i );
}

System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
{
return GetEnumerator();
}

/// <summary>
/// Grows the count by one and then writes into the new last slot: with 3 keys the count becomes 4
/// and item lands at index 3.
/// </summary>
public void Add( KeyFrame item )
{
var count = (int) _object.getKeysCount();
_object.setKeysCount( (uint) ( count + 1 ) );
if ( (int) _object.getKeysCount() == count ) throw new System.OutOfMemoryException();
_object.setKeys( (uint) count, ref item );
}

public void Clear()
{
int count = (int) _object.getKeysCount();
_object.setKeysCount( 0 );
// A curve that already had zero keys keeps its count, which is not a failure there.
if ( count != 0 && (int) _object.getKeysCount() == count )
throw new System.OutOfMemoryException();
}

public bool Contains( KeyFrame item )
{
return IndexOf( item ) != -1;
}

/// <summary>
/// dst must hold Count elements starting at arrayIndex, or the array indexer throws partway through
/// the copy.
/// </summary>
public void CopyTo( KeyFrame[] dst, int arrayIndex )
{
int dstIndex = 0;
int count = (int) _object.getKeysCount();
for ( int i = 0; i < count; i++ )
dst[arrayIndex + dstIndex++] = _object.getKeys( (uint) i );
}

/// <summary>
/// Matches with KeyFrame.Equals and removes only the first match. Keys after it move down one slot
/// and the last slot is set to default before the count shrinks: removing B from [A,B,C] gives
/// [A,C,default], then count 2. If the count does not shrink, item is written back at its old index
/// and OutOfMemoryException is thrown.
/// </summary>
public bool Remove( KeyFrame item )
{
int count = (int) _object.getKeysCount();
for ( int i = 0; i < count; i++ )
{
if ( item.Equals( _object.getKeys( (uint) i ) ) )
{
var temp = item;
for ( int j = i; j < count; j++ )
{
var next = j == ( count - 1 ) ? default( KeyFrame ) : _object.getKeys( (uint) ( j + 1 ) );
_object.setKeys( (uint) j, ref next );
}

_object.setKeysCount( (uint) ( count - 1 ) );
if ( (int) _object.getKeysCount() == count )
{
for ( int k = i; k < count; k++ )
{
var old = _object.getKeys( (uint) k );
_object.setKeys( (uint) ( k + 1 ), ref old );
}
_object.setKeys( (uint) i, ref temp );
throw new System.OutOfMemoryException();
}
return true;
}
}
// Returns false when no key matched.
return false;
}

public int Count
{
get
{
return (int) _object.getKeysCount();
}
}

public bool IsReadOnly
{
get
{
return false;
}
}

/// <summary>
/// Scans linearly with KeyFrame.Equals and returns the first matching index, or -1.
/// </summary>
public int IndexOf( KeyFrame item )
{
int count = (int) _object.getKeysCount();
for ( int i = 0; i < count; i++ )
{
if ( item.Equals( _object.getKeys( (uint) i ) ) )
{
return i;
}
}
return -1;
}

/// <summary>
/// The count grows first. Then keys from the old last one down to index move up one slot before
/// item is written: [A,B] with Insert(1, X) becomes count 3, slot 2 = B, slot 1 = X, giving
/// [A,X,B].
/// </summary>
public void Insert( int index, KeyFrame item )
{
var count = (int) _object.getKeysCount();
_object.setKeysCount( (uint) ( count + 1 ) );
if ( (int) _object.getKeysCount() == count ) throw new System.OutOfMemoryException();
for ( int i = count - 1; i >= index; i-- )
{
var a = _object.getKeys( (uint) i );
_object.setKeys( (uint) ( i + 1 ), ref a );
}
_object.setKeys( (uint) index, ref item );
}

public void RemoveAt( int index )
{
var count = (int) _object.getKeysCount();
if ( index < 0 || index >= count ) throw new ArgumentOutOfRangeException();
// The removed key is saved in a so it can be put back if shrinking fails.
var a = _object.getKeys( (uint) index );
// Shifts the keys after index down one slot, as Remove does for the key it finds.
for ( int j = index; j < count; j++ )
{
var next = j == ( count - 1 ) ? default( KeyFrame ) : _object.getKeys( (uint) ( j + 1 ) );
_object.setKeys( (uint) j, ref next );
}
_object.setKeysCount( (uint) ( count - 1 ) );
// On failure the keys move back up from the top down and a is restored. For [A,B,C] and index 0,
// the shift left [B,C,default]; k=1 writes C to slot 2, k=0 writes B to slot 1, and then A goes to
// slot 0.
if ( (int) _object.getKeysCount() == count )
{
for ( int k = count - 2; k >= index; k-- )
{
var old = _object.getKeys( (uint) k );
_object.setKeys( (uint) ( k + 1 ), ref old );
}
_object.setKeys( (uint) index, ref a );
throw new System.OutOfMemoryException();
}
}

/// <summary>
/// Both accessors reject an index outside 0..Count-1 with ArgumentOutOfRangeException before making
/// any curve call.
/// </summary>
public KeyFrame this[int index]
{
get
{
var count = (int) _object.getKeysCount();
if ( index < 0 || index >= count ) throw new ArgumentOutOfRangeException();
return _object.getKeys( (uint) index );
}
set
{
var count = (int) _object.getKeysCount();
if ( index < 0 || index >= count ) throw new ArgumentOutOfRangeException();
var key = value;
_object.setKeys( (uint) index, ref key );
}
}
}
};

}
