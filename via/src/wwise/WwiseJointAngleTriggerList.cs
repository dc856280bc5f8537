/*
 * Binds a native list of WwiseJointAngleParam entries, with overridable lifecycle hooks including
 * update, and presents the entries through a live IList container. The JointAngleParam property
 * hands out a container that forwards every call to getJointAngleParamCount,
 * setJointAngleParamCount and the per-index get and set. Any operation that changes the length
 * sets the new count and re-reads it. A count that did not move is reported as
 * OutOfMemoryException, after any elements already shifted are put back in place. Lookups compare
 * object references only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseJointAngleTriggerList : Wwise
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseJointAngleTriggerList::getJointAngleParam() is deprecated. use wrapped property via::wwise.WwiseJointAngleTriggerList.JointAngleParam instead.")]
        public extern WwiseJointAngleParam getJointAngleParam(ulong index);
        
        /// <summary>
        /// Returns ulong. Every wrapper method narrows it to int before comparing or looping.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getJointAngleParamCount();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseJointAngleTriggerList::setJointAngleParam() is deprecated. use wrapped property via::wwise.WwiseJointAngleTriggerList.JointAngleParam instead.")]
        public extern void setJointAngleParam(ulong index, WwiseJointAngleParam joint_angle__param_ptr);
        
        /// <summary>
        /// The only way the wrapper changes the list length. Callers re-read the count afterwards
        /// to confirm the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setJointAngleParamCount(ulong count);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update();
        
        /// <summary>
        /// Holds just the owning list, so its state is always whatever native storage currently
        /// contains.
        /// </summary>
        public class WrappedArrayContainer_JointAngleParam : IList<WwiseJointAngleParam>
        {
            private WwiseJointAngleTriggerList _object;
            
            public WrappedArrayContainer_JointAngleParam(WwiseJointAngleTriggerList v)
            {
                _object = v;
            }
            
            /// <summary>
            /// The element count is captured once at the start, and each element is read lazily as
            /// iteration advances.
            /// </summary>
            public IEnumerator<WwiseJointAngleParam> GetEnumerator()
            {
                var count = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < count; ++i)
                {
                    yield return _object.getJointAngleParam((ulong)i);
                }
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            
            /// <summary>
            /// Sets count to size + 1 and writes the item into the slot at the old size. Example:
            /// with 2 params, the count goes to 3 and the item lands at index 2. If the read-back
            /// count is still 2, it throws and writes nothing.
            /// </summary>
            public void Add(WwiseJointAngleParam item)
            {
                var size = (int)_object.getJointAngleParamCount();
                _object.setJointAngleParamCount((ulong)(size + 1));
                if ((int)_object.getJointAngleParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
                _object.setJointAngleParam((ulong)size, item);
            }
            
            /// <summary>
            /// Skips the failure check for an already empty list, whose count is 0 whether or not
            /// the resize ran.
            /// </summary>
            public void Clear()
            {
                var size = (int)_object.getJointAngleParamCount();
                _object.setJointAngleParamCount(0);
                if (size != 0 && (int)_object.getJointAngleParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
            }
            
            public bool Contains(WwiseJointAngleParam item)
            {
                return IndexOf(item) != -1;
            }
            
            /// <summary>
            /// Fills dst starting at arrayIndex, one element per native slot in index order.
            /// </summary>
            public void CopyTo(WwiseJointAngleParam[] dst, int arrayIndex)
            {
                var j = 0;
                var size = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < size; ++i, ++j)
                {
                    dst[arrayIndex + j] = _object.getJointAngleParam((ulong)i);
                }
            }
            
            /// <summary>
            /// Removes only the first slot referring to item. It moves every later slot down by one
            /// and writes null into the last slot before the count shrinks. Example: removing Q
            /// from [P, Q, R] gives slot1 = R and slot2 = null, then count 2, leaving [P, R].
            /// </summary>
            public bool Remove(WwiseJointAngleParam item)
            {
                var size = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < size; ++i)
                {
                    if (object.ReferenceEquals(item, _object.getJointAngleParam((ulong)i)))
                    {
                        var oldItem = item;
                        for (int j = i; j < size; ++j)
                        {
                            _object.setJointAngleParam(
                                (ulong)j,
                                (j != (size - 1)) ? _object.getJointAngleParam((ulong)(j + 1)) : null);
                        }
                        
                        _object.setJointAngleParamCount((ulong)(size - 1));
                        // If the shrink did not happen, the elements are moved back up and the
                        // item is restored at i, so the list reads [P, Q, R] again when the
                        // exception is thrown.
                        if ((int)_object.getJointAngleParamCount() == size)
                        {
                            for (int j = size - 2; j >= i; --j)
                            {
                                _object.setJointAngleParam((ulong)(j + 1), _object.getJointAngleParam((ulong)j));
                            }
                            
                            _object.setJointAngleParam((ulong)i, oldItem);
                            throw new OutOfMemoryException();
                        }
                        
                        return true;
                    }
                }
                
                return false;
            }
            
            public int Count
            {
                get
                {
                    return (int)_object.getJointAngleParamCount();
                }
            }
            
            /// <summary>
            /// False because every mutator resizes the native list in place.
            /// </summary>
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            
            /// <summary>
            /// Reference comparison only: a separate WwiseJointAngleParam with matching values
            /// returns -1.
            /// </summary>
            public int IndexOf(WwiseJointAngleParam item)
            {
                var size = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < size; ++i)
                {
                    if (object.ReferenceEquals(item, _object.getJointAngleParam((ulong)i)))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// After the count grows, the loop copies from the old last index down to index, each
            /// element one slot higher, and then stores item at index. Example: inserting Y at 1
            /// into [P, Q] gives count 3, slot2 = Q, slot1 = Y.
            /// </summary>
            public void Insert(int index, WwiseJointAngleParam item)
            {
                var size = (int)_object.getJointAngleParamCount();
                _object.setJointAngleParamCount((ulong)(size + 1));
                if ((int)_object.getJointAngleParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
                for (var j = size - 1; j >= index; --j)
                {
                    _object.setJointAngleParam((ulong)(j + 1), _object.getJointAngleParam((ulong)j));
                }
                _object.setJointAngleParam((ulong)index, item);
            }
            
            public void RemoveAt(int index)
            {
                var size = (int)_object.getJointAngleParamCount();
                if ((index < 0) || (index >= size))
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the entry at index itself, even if the same object appears earlier.
                var oldItem = _object.getJointAngleParam((ulong)index);
                for (int j = index; j < size; ++j)
                {
                    _object.setJointAngleParam(
                        (ulong)j,
                        (j != (size - 1)) ? _object.getJointAngleParam((ulong)(j + 1)) : null);
                }

                _object.setJointAngleParamCount((ulong)(size - 1));
                // A failed shrink is undone the same way Remove undoes it: elements shift back up
                // and oldItem returns to index before the exception.
                if ((int)_object.getJointAngleParamCount() == size)
                {
                    for (int j = size - 2; j >= index; --j)
                    {
                        _object.setJointAngleParam((ulong)(j + 1), _object.getJointAngleParam((ulong)j));
                    }

                    _object.setJointAngleParam((ulong)index, oldItem);
                    throw new OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Indexes outside 0 to Count - 1, measured at the time of the call, raise
            /// ArgumentOutOfRangeException. The setter overwrites a slot without changing the
            /// length.
            /// </summary>
            public WwiseJointAngleParam this[int index]
            {
                get
                {
                    var size = (int)_object.getJointAngleParamCount();
                    if ((index < 0) || (index >= size))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getJointAngleParam((ulong)index);
                }
                set
                {
                    var size = (int)_object.getJointAngleParamCount();
                    if ((index < 0) || (index >= size))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setJointAngleParam((ulong)index, value);
                }
            }
        }
        
        /// <summary>
        /// Each read constructs a fresh container around this list. No element data is copied.
        /// </summary>
        public WrappedArrayContainer_JointAngleParam JointAngleParam
        {
            get
            {
                return new WrappedArrayContainer_JointAngleParam(this);
            }
        }
    }
}
