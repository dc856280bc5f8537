/*
 * Declares two native-backed switch parameter types whose properties and methods are extern and so
 * are served by the native side. Each type holds two indexed native arrays: joint params, plus
 * either switch elements or switch-by-name elements. These arrays are reached only through a count
 * getter and setter and a per-index getter and setter. The nested WrappedArrayContainer classes
 * turn those four calls into IList operations and keep no data of their own, so every operation
 * rereads the native count. To grow or shrink an array, a wrapper sets the count and reads it
 * back. An unchanged count is reported as OutOfMemoryException, and removals undo their slot
 * shifts before throwing.
 */
namespace via.wwise
{
    /// <summary>
    /// Native-backed switch parameter that is looked up by an int enum value through getSwitchId.
    /// Its two arrays, joint params and switch elements, are edited either through the index
    /// methods or through the JointParam and SwitchElement list wrappers, which call those same
    /// methods.
    /// </summary>
    [via.attribute.NativeType]
    public class WwiseSwitchParam
    {
        /// <summary>
        /// Reads one joint param slot by index. The JointParam wrapper calls this for every read
        /// and every slot shift, after checking the index against getJointParamCount where the
        /// wrapper does so.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchParam::getJointParam() is deprecated. use wrapped property via::wwise.WwiseSwitchParam.JointParam instead.")]
        public extern via.wwise.WwiseJointParam getJointParam(ulong index);
        /// <summary>
        /// Current length of the native joint param array. The wrappers cast it to int and call it
        /// again on each operation instead of caching it, so a length changed elsewhere is seen on
        /// the next call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getJointParamCount();
        /// <summary>
        /// Reads one switch element slot; this is the read half of the SwitchElement wrapper's
        /// traffic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchParam::getSwitchElement() is deprecated. use wrapped property via::wwise.WwiseSwitchParam.SwitchElement instead.")]
        public extern via.wwise.WwiseSwitchElement getSwitchElement(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getSwitchElementCount();
        /// <summary>
        /// Results come back in two parts: the bool return and the value written through switch_id.
        /// A caller needs both, because the ref argument is only an output slot here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool getSwitchId(int enum_value, ref uint switch_id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setFloatEnumConverterParam(via.wwise.WwiseFloatEnumConverterParam param);
        /// <summary>
        /// Writes one joint param slot. The wrappers use it to place new items and to move
        /// neighbours during Insert, Remove and RemoveAt, so a single removal can call it once for
        /// every slot after the removed one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchParam::setJointParam() is deprecated. use wrapped property via::wwise.WwiseSwitchParam.JointParam instead.")]
        public extern void setJointParam(ulong index, via.wwise.WwiseJointParam joint_param_ptr);
        /// <summary>
        /// Resizes the native joint param array. Every wrapper mutation that changes the length
        /// goes through here, then reads getJointParamCount back to learn whether the resize took
        /// effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setJointParamCount(ulong count);
        /// <summary>
        /// Writes one switch element slot, with the same role in the SwitchElement wrapper as
        /// setJointParam has for joint params.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchParam::setSwitchElement() is deprecated. use wrapped property via::wwise.WwiseSwitchParam.SwitchElement instead.")]
        public extern void setSwitchElement(ulong index, via.wwise.WwiseSwitchElement element_ptr);
        /// <summary>
        /// Resizes the native switch element array under the same set-then-read-back contract that
        /// the SwitchElement wrapper relies on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSwitchElementCount(ulong count);
        public virtual extern System.String Namespace { get; set; }
        public virtual extern System.String Component { get; set; }
        public virtual extern System.String Array { get; set; }
        // Returns an object that can be accessed like an array or list.
        // Elements can be added, modified, and removed from the array.
        public WrappedArrayContainer_JointParam JointParam { get { return new WrappedArrayContainer_JointParam(this); } }
        public extern ulong Index { get; set; }
        public virtual extern System.String Property { get; set; }
        public extern System.String SwitchGroupIdName { get; set; }
        public extern uint SwitchGroupId { get; set; }
        public extern bool AllJoint { get; set; }
        public extern bool Anytime { get; set; }
        // Returns an object that can be accessed like an array or list.
        // Elements can be added, modified, and removed from the array.
        public WrappedArrayContainer_SwitchElement SwitchElement { get { return new WrappedArrayContainer_SwitchElement(this); } }
        public extern via.Component InstancePtr { get; set; }
        public extern System.String CurrentValue { get; set; }
        public extern bool Initialized { get; set; }
        public extern bool Released { get; set; }
        public extern System.String Class { get; set; }
        public extern System.String Enum { get; set; }
        /// <summary>
        /// IList view over the owner's native joint param array. Each member turns into
        /// getJointParamCount, setJointParamCount, getJointParam and setJointParam calls on
        /// _object. Equality is by reference, and a failed resize is reported as
        /// OutOfMemoryException.
        /// </summary>
        public class WrappedArrayContainer_JointParam : System.Collections.Generic.IList<via.wwise.WwiseJointParam>
        {
            /// <summary>
            /// The only state the wrapper holds. Because nothing is cached here, a wrapper obtained
            /// earlier from JointParam still sees later changes made through another wrapper or
            /// through the index methods.
            /// </summary>
            private via.wwise.WwiseSwitchParam _object;
            public WrappedArrayContainer_JointParam(via.wwise.WwiseSwitchParam v) { _object = v; }
            /// <summary>
            /// Iterator method, so nothing runs until the first MoveNext. At that point the count
            /// is read once and fixed for the whole loop. Items added during iteration are not
            /// visited, and each step fetches its slot from the native side as it goes.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseJointParam> GetEnumerator()
            {
                int length = (int)_object.getJointParamCount();
                for (var i = 0; i < length; i++)
                {
                    yield return _object.getJointParam((ulong)i);
                }
            }
            /// <summary>
            /// Non-generic IEnumerable entry point, which forwards to the generic iterator so both
            /// kinds of foreach behave the same.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Grows the array by one slot, checks that the growth happened, and only then writes
            /// the item into the new last slot.
            /// </summary>
            public void Add(via.wwise.WwiseJointParam item)
            {
                var count = _object.getJointParamCount();
                _object.setJointParamCount(count + 1);
                // If the count read back still equals the old count, the resize did not take
                // effect. The method throws before any slot is written, so the array is left as it
                // was.
                if (count == _object.getJointParamCount())
                {
                    throw new System.OutOfMemoryException();
                }
                // count is the old count, which is the index of the slot just created. For example,
                // a count of 3 becomes 4 and the item goes to index 3.
                _object.setJointParam(count, item);
            }
            /// <summary>
            /// Empties the array by setting the count to zero, then checks the read-back count.
            /// </summary>
            public void Clear()
            {
                var count = _object.getJointParamCount();
                _object.setJointParamCount(0);
                // The count != 0 guard matters when the list is already empty. In that case the
                // count staying at 0 is correct and must not be taken as a failed resize.
                if (count != 0 && count == _object.getJointParamCount())
                {
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Membership test by reference identity through IndexOf. Two distinct objects with
            /// equal contents are not considered the same item.
            /// </summary>
            public bool Contains(via.wwise.WwiseJointParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies slots 0 through Count-1 in order into dst, starting at arrayIndex. No sizes
            /// are checked up front, so dst must have room for Count items from arrayIndex.
            /// Otherwise the array store throws partway through, after the earlier items have been
            /// written.
            /// </summary>
            public void CopyTo(via.wwise.WwiseJointParam[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                var length = (int)_object.getJointParamCount();
                for (var i = 0; i < length; i++)
                {
                    dst[arrayIndex + dstIndex] = _object.getJointParam((ulong)i);
                    dstIndex++;
                }
            }
            /// <summary>
            /// Removes only the first slot holding this exact reference. Later slots shift left by
            /// one, the count shrinks by one, and true is returned. If the shrink does not take
            /// effect, the shift is undone and OutOfMemoryException is thrown.
            /// </summary>
            public bool Remove(via.wwise.WwiseJointParam item)
            {
                var length = (int)_object.getJointParamCount();

                for (var i = 0; i < length; i++)
                {
                    // Casting both sides to object forces a reference comparison, so any ==
                    // operator or Equals override on the element type is ignored.
                    if ((object)item == (object)_object.getJointParam((ulong)i))
                    {
                        // item is reused as the loop variable for moved values just below, so the
                        // removed reference is kept here for the rollback path.
                        var item_backup = item;

                        // Example with slots [A,B,C,D] and B matched at i=1: q=1 writes C, q=2
                        // writes D, and q=3 writes null, giving [A,C,D,null] before the shrink.
                        for (var q = i; q < length; q++)
                        {
                            // The last slot is set to null instead of being left holding a
                            // duplicate of its neighbour. This clears the reference from the slot
                            // about to be cut off by the shrink.
                            item = q != length - 1 ? _object.getJointParam((ulong)(q + 1)) : null;
                            _object.setJointParam((ulong)q, item);
                        }

                        // The length - 1 shrink drops the now-null last slot. It is done only
                        // after the shift, so no live item sits in the part being removed.
                        _object.setJointParamCount((ulong)(length - 1));

                        // Any change in the read-back count counts as success. Only a count still
                        // equal to the original length is treated as a failed shrink.
                        if ((int)_object.getJointParamCount() != length)
                        {
                            return true;
                        }
                        else
                        {
                            // Rollback runs in reverse, from the end toward i. Continuing the
                            // example, q=2 copies D into slot 3 and q=1 copies C into slot 2,
                            // which turns [A,C,D,null] back into [A,B,C,D] once slot 1 is
                            // restored.
                            for (var q = length - 2; q >= i; q--)
                            {
                                _object.setJointParam((ulong)(q + 1), _object.getJointParam((ulong)q));
                            }

                            _object.setJointParam((ulong)i, item_backup);

                            // Thrown only after the array has been restored to its prior order and
                            // length, so a caller that catches this sees the list unchanged.
                            throw new System.OutOfMemoryException();
                        }
                    }
                }

                // No slot held the reference. The array was not touched and false is returned,
                // which matches ICollection.Remove semantics.
                return false;
            }
            /// <summary>
            /// Live native count cast to int, reread on every access, so it always reflects the
            /// latest resize.
            /// </summary>
            public int Count
            {
                get
                {
                    return (int)_object.getJointParamCount();
                }
            }
            /// <summary>
            /// Always false, since every mutator on this wrapper writes through to the native
            /// array.
            /// </summary>
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            /// <summary>
            /// Linear search from index 0 by reference identity. It returns the first matching
            /// slot, or -1 if none matches.
            /// </summary>
            public int IndexOf(via.wwise.WwiseJointParam item)
            {
                var length = (int)_object.getJointParamCount();
                for (var i = 0; i < length; i++)
                {
                    if ((object)item == (object)_object.getJointParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Grows first, then shifts slots right from the end down to index, then writes the
            /// item. For example, inserting X at 1 into [A,B,C] grows the count to 4, copies C to 3
            /// and B to 2, then stores X at 1, giving [A,X,B,C]. An index equal to the old length
            /// skips the shift and appends.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseJointParam item)
            {
                int length = (int)_object.getJointParamCount();
                _object.setJointParamCount((ulong)(length + 1));
                // A failed growth is caught before any slot moves, so nothing needs to be undone
                // here.
                if (length == (int)_object.getJointParamCount())
                {
                    throw new System.OutOfMemoryException();
                }
                // Copying back to front is required. Going front to back would overwrite slot i+1
                // before its value had been moved on.
                for (var i = length - 1; i >= index; i--)
                {
                    _object.setJointParam((ulong)(i + 1), _object.getJointParam((ulong)(i)));
                }
                _object.setJointParam((ulong)index, item);
            }
            /// <summary>
            /// Removes the slot at a given position using the same shift, shrink and rollback steps
            /// as Remove, but with a range check instead of a search.
            /// </summary>
            public void RemoveAt(int index)
            {
                var length = (int)_object.getJointParamCount();

                // Valid positions are 0 through length-1. A bad index throws before any native
                // write, so the array is untouched.
                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                // The slot at index itself is removed, even if the same object sits earlier.
                var item_backup = _object.getJointParam((ulong)index);

                for (var q = index; q < length; q++)
                {
                    var item = q != length - 1 ? _object.getJointParam((ulong)(q + 1)) : null;
                    _object.setJointParam((ulong)q, item);
                }

                // Shrinking happens after the shift, so only the nulled last slot is dropped.
                _object.setJointParamCount((ulong)(length - 1));

                // Here the failure test is that the count is still equal to length. On failure the
                // shift is undone and item_backup is written back to its original slot before the
                // throw.
                if ((int)_object.getJointParamCount() == length)
                {
                    // Same reverse copy as in Remove. With [A,C,D,null] and index 1, q=2 and then
                    // q=1 rebuild [A,B,C,D] once slot 1 is restored.
                    for (var q = length - 2; q >= index; q--)
                    {
                        _object.setJointParam((ulong)(q + 1), _object.getJointParam((ulong)q));
                    }

                    _object.setJointParam((ulong)index, item_backup);

                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Indexer that checks index against a freshly read count before each native call, so
            /// out-of-range access raises ArgumentOutOfRangeException rather than reaching the
            /// native side.
            /// </summary>
            public via.wwise.WwiseJointParam this[int index]
            {
                get
                {
                    var length = (int)_object.getJointParamCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _object.getJointParam((ulong)index);
                }
                // The setter only replaces an existing slot and cannot extend the array. New
                // positions come from Add or Insert.
                set
                {
                    var length = (int)_object.getJointParamCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    _object.setJointParam((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// IList view over the owner's switch element array. It follows the same rules as the joint
        /// param wrapper: no cached state, reference equality, and resize results verified by
        /// reading the count back.
        /// </summary>
        public class WrappedArrayContainer_SwitchElement : System.Collections.Generic.IList<via.wwise.WwiseSwitchElement>
        {
            /// <summary>
            /// Sole reference to the owning switch param. Every list call reads and writes that
            /// object's native switch element array directly.
            /// </summary>
            private via.wwise.WwiseSwitchParam _object;
            public WrappedArrayContainer_SwitchElement(via.wwise.WwiseSwitchParam v) { _object = v; }
            /// <summary>
            /// Deferred iterator. The switch element count is read at the first MoveNext and held
            /// for the rest of the loop.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseSwitchElement> GetEnumerator()
            {
                int length = (int)_object.getSwitchElementCount();
                for (var i = 0; i < length; i++)
                {
                    yield return _object.getSwitchElement((ulong)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Appends by growing the count by one and writing into the old last-plus-one index. If
            /// the count does not change, it throws before any write.
            /// </summary>
            public void Add(via.wwise.WwiseSwitchElement item)
            {
                var count = _object.getSwitchElementCount();
                _object.setSwitchElementCount(count + 1);
                if (count == _object.getSwitchElementCount())
                {
                    throw new System.OutOfMemoryException();
                }
                _object.setSwitchElement(count, item);
            }
            /// <summary>
            /// Sets the switch element count to zero. An already-empty array is not treated as a
            /// failure even though its count does not change.
            /// </summary>
            public void Clear()
            {
                var count = _object.getSwitchElementCount();
                _object.setSwitchElementCount(0);
                if (count != 0 && count == _object.getSwitchElementCount())
                {
                    throw new System.OutOfMemoryException();
                }
            }
            public bool Contains(via.wwise.WwiseSwitchElement item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies every switch element in index order into dst from arrayIndex on. dst must
            /// have room for all of them, or the copy stops partway with earlier items already
            /// written.
            /// </summary>
            public void CopyTo(via.wwise.WwiseSwitchElement[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                var length = (int)_object.getSwitchElementCount();
                for (var i = 0; i < length; i++)
                {
                    dst[arrayIndex + dstIndex] = _object.getSwitchElement((ulong)i);
                    dstIndex++;
                }
            }
            /// <summary>
            /// Removes the first slot whose reference matches, using shift-left, null the tail,
            /// then shrink. A failed shrink is undone before OutOfMemoryException is thrown.
            /// </summary>
            public bool Remove(via.wwise.WwiseSwitchElement item)
            {
                var length = (int)_object.getSwitchElementCount();

                for (var i = 0; i < length; i++)
                {
                    if ((object)item == (object)_object.getSwitchElement((ulong)i))
                    {
                        // Kept because item is overwritten with each moved neighbour in the loop
                        // below and is needed for the restore.
                        var item_backup = item;

                        for (var q = i; q < length; q++)
                        {
                            item = q != length - 1 ? _object.getSwitchElement((ulong)(q + 1)) : null;
                            _object.setSwitchElement((ulong)q, item);
                        }

                        _object.setSwitchElementCount((ulong)(length - 1));

                        // Success is any count other than the original length. An unchanged count
                        // sends control to the undo branch.
                        if ((int)_object.getSwitchElementCount() != length)
                        {
                            return true;
                        }
                        else
                        {
                            // Walks from length-2 down to i, moving each slot back one place to
                            // the right. Together with restoring item_backup at i, this recreates
                            // the exact pre-call order.
                            for (var q = length - 2; q >= i; q--)
                            {
                                _object.setSwitchElement((ulong)(q + 1), _object.getSwitchElement((ulong)q));
                            }

                            _object.setSwitchElement((ulong)i, item_backup);

                            throw new System.OutOfMemoryException();
                        }
                    }
                }

                return false;
            }
            public int Count
            {
                get
                {
                    return (int)_object.getSwitchElementCount();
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
            /// Reference-identity search. It returns the first matching index, so duplicates
            /// further along are not reported.
            /// </summary>
            public int IndexOf(via.wwise.WwiseSwitchElement item)
            {
                var length = (int)_object.getSwitchElementCount();
                for (var i = 0; i < length; i++)
                {
                    if ((object)item == (object)_object.getSwitchElement((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Grow, shift right from the end, then store. Inserting at index equal to the current
            /// count appends without moving anything.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseSwitchElement item)
            {
                int length = (int)_object.getSwitchElementCount();
                _object.setSwitchElementCount((ulong)(length + 1));
                if (length == (int)_object.getSwitchElementCount())
                {
                    throw new System.OutOfMemoryException();
                }
                // Back-to-front order keeps each value from being overwritten before it has been
                // copied one slot to the right.
                for (var i = length - 1; i >= index; i--)
                {
                    _object.setSwitchElement((ulong)(i + 1), _object.getSwitchElement((ulong)(i)));
                }
                _object.setSwitchElement((ulong)index, item);
            }
            /// <summary>
            /// Position-based removal. It checks the range first, then shifts, shrinks, and undoes
            /// the shift if the count did not drop.
            /// </summary>
            public void RemoveAt(int index)
            {
                var length = (int)_object.getSwitchElementCount();

                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                // The slot at index itself is removed, even if the same object sits in an earlier
                // slot.
                var item_backup = _object.getSwitchElement((ulong)index);

                for (var q = index; q < length; q++)
                {
                    var item = q != length - 1 ? _object.getSwitchElement((ulong)(q + 1)) : null;
                    _object.setSwitchElement((ulong)q, item);
                }

                _object.setSwitchElementCount((ulong)(length - 1));

                // An unchanged count after the shrink means the removal did not take effect. The
                // code below puts every slot back and rethrows as OutOfMemoryException.
                if ((int)_object.getSwitchElementCount() == length)
                {
                    for (var q = length - 2; q >= index; q--)
                    {
                        _object.setSwitchElement((ulong)(q + 1), _object.getSwitchElement((ulong)q));
                    }

                    _object.setSwitchElement((ulong)index, item_backup);

                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Bounds are checked against the live count on every get and set. Neither accessor can
            /// change the array's length.
            /// </summary>
            public via.wwise.WwiseSwitchElement this[int index]
            {
                get
                {
                    var length = (int)_object.getSwitchElementCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _object.getSwitchElement((ulong)index);
                }
                set
                {
                    var length = (int)_object.getSwitchElementCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    _object.setSwitchElement((ulong)index, value);
                }
            }
        }
    }
    /// <summary>
    /// Native-backed switch parameter that is looked up by a uint hash through getSwitchId. Its
    /// array layout and wrappers match WwiseSwitchParam, with switch-by-name elements in place of
    /// switch elements. It has no Class or Enum properties.
    /// </summary>
    [via.attribute.NativeType]
    public class WwiseSwitchByNameParam
    {
        /// <summary>
        /// Reads one joint param slot of this by-name param. The JointParam wrapper below calls it
        /// for reads and for slot shifts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchByNameParam::getJointParam() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameParam.JointParam instead.")]
        public extern via.wwise.WwiseJointParam getJointParam(ulong index);
        /// <summary>
        /// Length of this param's joint param array, reread by the wrapper on every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getJointParamCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchByNameParam::getSwitchByNameElement() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameParam.SwitchByNameElement instead.")]
        public extern via.wwise.WwiseSwitchByNameElement getSwitchByNameElement(ulong index);
        /// <summary>
        /// Length of the switch-by-name element array, which the SwitchByNameElement wrapper uses
        /// for all bounds and loop limits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getSwitchByNameElementCount();
        /// <summary>
        /// Same bool-plus-ref output shape as the enum-based getSwitchId, but the lookup key is a
        /// uint hash.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool getSwitchId(uint hash, ref uint switch_id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchByNameParam::setJointParam() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameParam.JointParam instead.")]
        public extern void setJointParam(ulong index, via.wwise.WwiseJointParam joint_param_ptr);
        /// <summary>
        /// Resizes the joint param array. The wrapper confirms each resize by reading
        /// getJointParamCount back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setJointParamCount(ulong count);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSwitchByNameParam::setSwitchByNameElement() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameParam.SwitchByNameElement instead.")]
        public extern void setSwitchByNameElement(ulong index, via.wwise.WwiseSwitchByNameElement element_ptr);
        /// <summary>
        /// Resizes the switch-by-name element array, which is the only way the SwitchByNameElement
        /// wrapper changes its length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSwitchByNameElementCount(ulong count);
        public virtual extern System.String Namespace { get; set; }
        public virtual extern System.String Component { get; set; }
        public virtual extern System.String Array { get; set; }
        // Returns an object that can be accessed like an array or list.
        // Elements can be added, modified, and removed from the array.
        public WrappedArrayContainer_JointParam JointParam { get { return new WrappedArrayContainer_JointParam(this); } }
        public extern ulong Index { get; set; }
        public virtual extern System.String Property { get; set; }
        public extern System.String SwitchGroupIdName { get; set; }
        public extern uint SwitchGroupId { get; set; }
        public extern bool AllJoint { get; set; }
        public extern bool Anytime { get; set; }
        // Returns an object that can be accessed like an array or list.
        // Elements can be added, modified, and removed from the array.
        public WrappedArrayContainer_SwitchByNameElement SwitchByNameElement { get { return new WrappedArrayContainer_SwitchByNameElement(this); } }
        public extern via.Component InstancePtr { get; set; }
        public extern System.String CurrentValue { get; set; }
        public extern bool Initialized { get; set; }
        public extern bool Released { get; set; }
        /// <summary>
        /// IList adapter for this by-name param's joint params. Its behaviour matches the
        /// WwiseSwitchParam joint param wrapper line for line, but it is bound to a
        /// WwiseSwitchByNameParam owner.
        /// </summary>
        public class WrappedArrayContainer_JointParam : System.Collections.Generic.IList<via.wwise.WwiseJointParam>
        {
            /// <summary>
            /// Holds only the owner reference, so any number of these wrappers over one param see
            /// the same native data.
            /// </summary>
            private via.wwise.WwiseSwitchByNameParam _object;
            public WrappedArrayContainer_JointParam(via.wwise.WwiseSwitchByNameParam v) { _object = v; }
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseJointParam> GetEnumerator()
            {
                int length = (int)_object.getJointParamCount();
                for (var i = 0; i < length; i++)
                {
                    yield return _object.getJointParam((ulong)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Grows by one and verifies the resize. On success the item lands at the old count.
            /// For example, a count of 0 becomes 1 and the item goes to index 0.
            /// </summary>
            public void Add(via.wwise.WwiseJointParam item)
            {
                var count = _object.getJointParamCount();
                _object.setJointParamCount(count + 1);
                if (count == _object.getJointParamCount())
                {
                    throw new System.OutOfMemoryException();
                }
                _object.setJointParam(count, item);
            }
            /// <summary>
            /// Empties the array. A zero starting count skips the read-back check because an
            /// unchanged zero is the expected result.
            /// </summary>
            public void Clear()
            {
                var count = _object.getJointParamCount();
                _object.setJointParamCount(0);
                if (count != 0 && count == _object.getJointParamCount())
                {
                    throw new System.OutOfMemoryException();
                }
            }
            public bool Contains(via.wwise.WwiseJointParam item)
            {
                return IndexOf(item) != -1;
            }
            public void CopyTo(via.wwise.WwiseJointParam[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                var length = (int)_object.getJointParamCount();
                for (var i = 0; i < length; i++)
                {
                    dst[arrayIndex + dstIndex] = _object.getJointParam((ulong)i);
                    dstIndex++;
                }
            }
            /// <summary>
            /// Finds the first reference match, shifts later slots left, nulls the last slot, and
            /// shrinks. If the shrink fails, it restores the original order and throws.
            /// </summary>
            public bool Remove(via.wwise.WwiseJointParam item)
            {
                var length = (int)_object.getJointParamCount();

                for (var i = 0; i < length; i++)
                {
                    if ((object)item == (object)_object.getJointParam((ulong)i))
                    {
                        var item_backup = item;

                        for (var q = i; q < length; q++)
                        {
                            item = q != length - 1 ? _object.getJointParam((ulong)(q + 1)) : null;
                            _object.setJointParam((ulong)q, item);
                        }

                        _object.setJointParamCount((ulong)(length - 1));

                        // Only an unchanged count is read as failure. Any other read-back value
                        // returns true.
                        if ((int)_object.getJointParamCount() != length)
                        {
                            return true;
                        }
                        else
                        {
                            // Undo pass from length-2 down to i, after which the saved item is put
                            // back at i. For [P,Q,R] with Q removed, it rebuilds [P,Q,R] from
                            // [P,R,null].
                            for (var q = length - 2; q >= i; q--)
                            {
                                _object.setJointParam((ulong)(q + 1), _object.getJointParam((ulong)q));
                            }

                            _object.setJointParam((ulong)i, item_backup);

                            throw new System.OutOfMemoryException();
                        }
                    }
                }

                return false;
            }
            public int Count
            {
                get
                {
                    return (int)_object.getJointParamCount();
                }
            }
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            public int IndexOf(via.wwise.WwiseJointParam item)
            {
                var length = (int)_object.getJointParamCount();
                for (var i = 0; i < length; i++)
                {
                    if ((object)item == (object)_object.getJointParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Grow-then-shift insert. For [P,Q] and index 0, the count becomes 3, Q moves to 2 and
            /// P moves to 1, and the item is stored at 0.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseJointParam item)
            {
                int length = (int)_object.getJointParamCount();
                _object.setJointParamCount((ulong)(length + 1));
                if (length == (int)_object.getJointParamCount())
                {
                    throw new System.OutOfMemoryException();
                }
                for (var i = length - 1; i >= index; i--)
                {
                    _object.setJointParam((ulong)(i + 1), _object.getJointParam((ulong)(i)));
                }
                _object.setJointParam((ulong)index, item);
            }
            /// <summary>
            /// Index-based removal. It rejects indexes outside 0 to length-1 before writing, then
            /// shifts, shrinks, and rolls back on a failed shrink.
            /// </summary>
            public void RemoveAt(int index)
            {
                var length = (int)_object.getJointParamCount();

                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                // The slot at index itself is removed, even if an earlier slot holds the same
                // reference.
                var item_backup = _object.getJointParam((ulong)index);

                for (var q = index; q < length; q++)
                {
                    var item = q != length - 1 ? _object.getJointParam((ulong)(q + 1)) : null;
                    _object.setJointParam((ulong)q, item);
                }

                _object.setJointParamCount((ulong)(length - 1));

                // The shrink did not take effect, so the loop below reverses the shift and
                // item_backup refills its old slot before the exception.
                if ((int)_object.getJointParamCount() == length)
                {
                    for (var q = length - 2; q >= index; q--)
                    {
                        _object.setJointParam((ulong)(q + 1), _object.getJointParam((ulong)q));
                    }

                    _object.setJointParam((ulong)index, item_backup);

                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Range-checked indexer over the joint params. Reads and writes stay within the
            /// current count and never resize.
            /// </summary>
            public via.wwise.WwiseJointParam this[int index]
            {
                get
                {
                    var length = (int)_object.getJointParamCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _object.getJointParam((ulong)index);
                }
                set
                {
                    var length = (int)_object.getJointParamCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    _object.setJointParam((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// IList adapter for the switch-by-name element array. It uses the same cache-free,
        /// reference-equality, verify-after-resize approach as the other three wrappers.
        /// </summary>
        public class WrappedArrayContainer_SwitchByNameElement : System.Collections.Generic.IList<via.wwise.WwiseSwitchByNameElement>
        {
            private via.wwise.WwiseSwitchByNameParam _object;
            public WrappedArrayContainer_SwitchByNameElement(via.wwise.WwiseSwitchByNameParam v) { _object = v; }
            /// <summary>
            /// Deferred iterator that fixes the switch-by-name element count at the first MoveNext
            /// and fetches each slot as it is reached.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseSwitchByNameElement> GetEnumerator()
            {
                int length = (int)_object.getSwitchByNameElementCount();
                for (var i = 0; i < length; i++)
                {
                    yield return _object.getSwitchByNameElement((ulong)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            public void Add(via.wwise.WwiseSwitchByNameElement item)
            {
                var count = _object.getSwitchByNameElementCount();
                _object.setSwitchByNameElementCount(count + 1);
                if (count == _object.getSwitchByNameElementCount())
                {
                    throw new System.OutOfMemoryException();
                }
                // count is the old count, which is the index of the new last slot.
                _object.setSwitchByNameElement(count, item);
            }
            /// <summary>
            /// Clears by setting the count to zero and treats a nonzero count that stays unchanged
            /// as a failed resize.
            /// </summary>
            public void Clear()
            {
                var count = _object.getSwitchByNameElementCount();
                _object.setSwitchByNameElementCount(0);
                if (count != 0 && count == _object.getSwitchByNameElementCount())
                {
                    throw new System.OutOfMemoryException();
                }
            }
            public bool Contains(via.wwise.WwiseSwitchByNameElement item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Writes all switch-by-name elements, in index order, into dst from arrayIndex. It
            /// relies on dst having enough room rather than checking beforehand.
            /// </summary>
            public void CopyTo(via.wwise.WwiseSwitchByNameElement[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                var length = (int)_object.getSwitchByNameElementCount();
                for (var i = 0; i < length; i++)
                {
                    dst[arrayIndex + dstIndex] = _object.getSwitchByNameElement((ulong)i);
                    dstIndex++;
                }
            }
            /// <summary>
            /// Removes the first reference-equal element. The shift-left and shrink are reversed if
            /// the count does not go down.
            /// </summary>
            public bool Remove(via.wwise.WwiseSwitchByNameElement item)
            {
                var length = (int)_object.getSwitchByNameElementCount();

                for (var i = 0; i < length; i++)
                {
                    if ((object)item == (object)_object.getSwitchByNameElement((ulong)i))
                    {
                        var item_backup = item;

                        for (var q = i; q < length; q++)
                        {
                            item = q != length - 1 ? _object.getSwitchByNameElement((ulong)(q + 1)) : null;
                            _object.setSwitchByNameElement((ulong)q, item);
                        }

                        _object.setSwitchByNameElementCount((ulong)(length - 1));

                        // A changed count means the shrink worked and the method returns true. An
                        // unchanged count leads to the restore branch.
                        if ((int)_object.getSwitchByNameElementCount() != length)
                        {
                            return true;
                        }
                        else
                        {
                            // Moves slots i through length-2 back one place to the right, which
                            // undoes the earlier left shift before item_backup is restored.
                            for (var q = length - 2; q >= i; q--)
                            {
                                _object.setSwitchByNameElement((ulong)(q + 1), _object.getSwitchByNameElement((ulong)q));
                            }

                            _object.setSwitchByNameElement((ulong)i, item_backup);

                            throw new System.OutOfMemoryException();
                        }
                    }
                }

                return false;
            }
            public int Count
            {
                get
                {
                    return (int)_object.getSwitchByNameElementCount();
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
            /// Returns the first index whose slot holds this exact reference, or -1. Both Contains
            /// and Remove depend on this identity rule.
            /// </summary>
            public int IndexOf(via.wwise.WwiseSwitchByNameElement item)
            {
                var length = (int)_object.getSwitchByNameElementCount();
                for (var i = 0; i < length; i++)
                {
                    if ((object)item == (object)_object.getSwitchByNameElement((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Grows the switch-by-name array by one, moves slots at and after index one place
            /// right starting from the end, then stores the item at index.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseSwitchByNameElement item)
            {
                int length = (int)_object.getSwitchByNameElementCount();
                _object.setSwitchByNameElementCount((ulong)(length + 1));
                if (length == (int)_object.getSwitchByNameElementCount())
                {
                    throw new System.OutOfMemoryException();
                }
                for (var i = length - 1; i >= index; i--)
                {
                    _object.setSwitchByNameElement((ulong)(i + 1), _object.getSwitchByNameElement((ulong)(i)));
                }
                _object.setSwitchByNameElement((ulong)index, item);
            }
            /// <summary>
            /// Removes by position after a range check. The pattern is shift left, null the tail,
            /// shrink, and undo if the count is unchanged.
            /// </summary>
            public void RemoveAt(int index)
            {
                var length = (int)_object.getSwitchByNameElementCount();

                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                // The slot at index itself is removed, even if an earlier slot holds the same
                // reference.
                var item_backup = _object.getSwitchByNameElement((ulong)index);

                for (var q = index; q < length; q++)
                {
                    var item = q != length - 1 ? _object.getSwitchByNameElement((ulong)(q + 1)) : null;
                    _object.setSwitchByNameElement((ulong)q, item);
                }

                _object.setSwitchByNameElementCount((ulong)(length - 1));

                // Failure path. The count is still length, so the shifted slots are moved back and
                // the saved element is restored before throwing OutOfMemoryException.
                if ((int)_object.getSwitchByNameElementCount() == length)
                {
                    for (var q = length - 2; q >= index; q--)
                    {
                        _object.setSwitchByNameElement((ulong)(q + 1), _object.getSwitchByNameElement((ulong)q));
                    }

                    _object.setSwitchByNameElement((ulong)index, item_backup);

                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Indexer checked against the live switch-by-name element count. The setter overwrites
            /// an existing slot only and never extends the array.
            /// </summary>
            public via.wwise.WwiseSwitchByNameElement this[int index]
            {
                get
                {
                    var length = (int)_object.getSwitchByNameElementCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _object.getSwitchByNameElement((ulong)index);
                }
                set
                {
                    var length = (int)_object.getSwitchByNameElementCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    _object.setSwitchByNameElement((ulong)index, value);
                }
            }
        }
    }
}
