/*
 * Exposes native state data as two types: an element type holding a state id, its names and an
 * integer value, and a parameter type holding a state group, its binding fields and a
 * native-backed array of those elements. The nested list wrapper stores only the owning parameter
 * and turns every IList operation into calls on the native count and slot accessors, so each call
 * sees the current native contents. Growing and shrinking go through setStateElementCount, and a
 * call counts as failed only when the reread count is unchanged, which is raised as
 * OutOfMemoryException. Removals shift the tail down before shrinking and undo that shift when the
 * shrink fails, so a failed call leaves the list as it was.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
        /// <summary>
        /// Every property here is a native extern, so reads and writes go straight to the engine
        /// object rather than to managed fields.
        /// </summary>
        [via.attribute.NativeType()]
        public class WwiseStateElement
        {
            /* field */
            public extern string Define { get; set; }
            public extern int Value { get; set; }
            public extern string StateIdName { get; set; }
            public extern uint StateId { get; set; }
            /// <summary>
            /// This and the next four properties have no setter, so managed code can read them but
            /// never assign them.
            /// </summary>
            public extern string StateGroupIdName { get; }
            public extern string Namespace { get; }
            public extern string Component { get; }
            public extern string Array { get; }
            public extern string Property { get; }

            /* native functions */
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setParentPtr(via.wwise.WwiseStateParam parent);
        }

        /// <summary>
        /// Its properties are native externs as well, and its element list is reached either
        /// through StateElement or through the native accessors at the end of the class.
        /// </summary>
        [via.attribute.NativeType()]
        public class WwiseStateParam
        {
            /* field */
            public extern string Namespace { get; set; }
            public extern string Component { get; set; }
            public extern string Array { get; set; }
            public extern ulong Index { get; set; }
            public extern string Property { get; set; }
            public extern string Class { get; set; }
            public extern string Enum { get; set; }
            public extern string StateGroupIdName { get; set; }
            public extern uint StateGroupId { get; set; }
            public extern via.Component InstancePtr { get; set; }
            public extern string CurrentValue { get; set; }
            public extern bool Initialized { get; set; }
            public extern bool Released { get; set; }
            /// <summary>
            /// IList view over the native state elements; the count is fetched from native on every
            /// call.
            /// </summary>
            public class WrappedArrayContainer_StateElement : IList<via.wwise.WwiseStateElement>
            {
                /// <summary>
                /// _object is the wrapper's only state, so two wrappers over one parameter always
                /// see the same elements.
                /// </summary>
                WwiseStateParam _object;

                public WrappedArrayContainer_StateElement(WwiseStateParam v)
                {
                    _object = v;
                }

                public IEnumerator<via.wwise.WwiseStateElement> GetEnumerator()
                {
                    // The count is read once, so elements added during enumeration are not
                    // visited, and if the list shrinks meanwhile, later reads use indexes past the
                    // new count.
                    int count = (int)_object.getStateElementCount();
                    for (int i = 0; i < count; i++)
                        yield return _object.getStateElement((ulong)i);
                }
                IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                public void Add(via.wwise.WwiseStateElement item)
                {
                    int count_before = (int)_object.getStateElementCount();
                    // Resize success is judged only by the count changing.
                    _object.setStateElementCount((ulong)(count_before + 1));
                    if ((int)_object.getStateElementCount() == count_before)
                        throw new OutOfMemoryException();

                    // Append writes at the old count, e.g. 4 elements grow to 5 with the item at
                    // index 4.
                    _object.setStateElement((ulong)count_before, item);
                }

                public void Clear()
                {
                    // Clear only sets the count to zero and nulls no slot first.
                    int count_before = (int)_object.getStateElementCount();
                    _object.setStateElementCount(0);
                    // Clearing an empty list does not throw.
                    if (count_before != 0 && (int)_object.getStateElementCount() == count_before)
                        throw new OutOfMemoryException();

                }

                public bool Contains(via.wwise.WwiseStateElement item)
                {
                    // Contains goes through IndexOf, so it uses the same reference match.
                    return IndexOf(item) != -1;
                }

                public void CopyTo(via.wwise.WwiseStateElement[] dst, int arrayIndex)
                {
                    // dst_cnt moves in step with i, so element i goes to dst[arrayIndex + i]; for
                    // example, arrayIndex 2 with 3 elements fills dst[2] through dst[4].
                    int dst_cnt = 0;
                    int this_cnt = (int)_object.getStateElementCount();
                    // dst needs room for Count elements from arrayIndex.
                    for (int i = 0; i < this_cnt; ++i, ++dst_cnt)
                    {
                        dst[arrayIndex + dst_cnt] = _object.getStateElement((ulong)i);
                    }
                }

                public bool Remove(via.wwise.WwiseStateElement item)
                {
                    // count is captured once before the search and reused for both the shift and
                    // the shrink.
                    int count = (int)_object.getStateElementCount();
                    for (int i = 0; i < count; ++i)
                    {
                        // Elements are matched by reference only.
                        if (item == _object.getStateElement((ulong)i))
                        {
                            // save off pointer
                            var holding = item;

                            // shift all the items after item in insert
                            for (int j = i; j < count; ++j)
                            {
                                // Following elements shift down one slot, and the vacated last
                                // slot is set to null before the count drops.
                                _object.setStateElement((ulong)j, (j == (count - 1)) ? null : _object.getStateElement((ulong)(j + 1)));
                            }

                            // decrement insert
                            _object.setStateElementCount((ulong)(count - 1));

                            // If the count did not shrink, the shift is rolled back and the
                            // element restored before throwing.
                            if ((int)_object.getStateElementCount() == count)
                            {
                                // re-increment insert
                                for (int j = count - 2; j >= i; --j)
                                {
                                    // The reverse shift runs from the top down so no slot is
                                    // overwritten before it is moved back; for example, with count
                                    // 4 and i 1, slot 2 goes to 3, then 1 goes to 2, and holding
                                    // is written to 1.
                                    _object.setStateElement((ulong)(j + 1), _object.getStateElement((ulong)j));
                                }

                                // restore element
                                _object.setStateElement((ulong)i, holding);

                                // Removes only the first matching reference.
                                throw new OutOfMemoryException();
                            }

                            return true;// has changed at index i
                        }
                    }
                    return false;//unchanged
                }

                public int Count
                {
                    // The native count is cast to int and reread on each access.
                    get { return (int)_object.getStateElementCount(); }
                }

                public bool IsReadOnly
                {
                    // Always false, so every mutating member is open to callers.
                    get { return false; }
                }

                public int IndexOf(via.wwise.WwiseStateElement item)
                {
                    // The search is linear and uses ==, which for this class compares references,
                    // so a null item finds the first null slot if there is one.
                    int count = (int)_object.getStateElementCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getStateElement((ulong)i))
                            return i;
                    }
                    return -1;
                }

                public void Insert(int index, via.wwise.WwiseStateElement item)
                {
                    // index equal to the old count is allowed: the shift loop does not run and the
                    // item becomes the new last element.
                    int count_before = (int)_object.getStateElementCount();
                    // Grow first so the shift has a destination slot at the old count.
                    _object.setStateElementCount((ulong)(count_before + 1));
                    if ((int)_object.getStateElementCount() == count_before)
                        throw new OutOfMemoryException();

                    // shift all the items after index in insert
                    for (int i = count_before - 1; i >= index; --i)
                    {
                        // Copying from the highest index down keeps each element from being
                        // overwritten before it moves; for example, 3 elements with index 1 copy
                        // slot 2 to 3, then slot 1 to 2, and the item lands at 1.
                        _object.setStateElement((ulong)(i + 1), _object.getStateElement((ulong)i));
                    }

                    // index is not range checked before the native write.
                    _object.setStateElement((ulong)index, item);
                }

                public void RemoveAt(int index)
                {
                    // Unlike Insert, RemoveAt checks index against the current count before
                    // touching any slot.
                    int count = (int)_object.getStateElementCount();
                    if (index < 0 || index >= count)
                        throw new ArgumentOutOfRangeException();
                    // Removes the element at index itself, even with an earlier duplicate.
                    var holding = _object.getStateElement((ulong)index);
                    for (int j = index; j < count; ++j)
                    {
                        _object.setStateElement((ulong)j, (j == (count - 1)) ? null : _object.getStateElement((ulong)(j + 1)));
                    }
                    // The shrink comes after the tail shift, so on success the slot that drops off
                    // is the one just nulled.
                    _object.setStateElementCount((ulong)(count - 1));
                    if ((int)_object.getStateElementCount() == count)
                    {
                        // Same top-down rollback as in Remove, followed by restoring the saved
                        // element at index.
                        for (int j = count - 2; j >= index; --j)
                        {
                            _object.setStateElement((ulong)(j + 1), _object.getStateElement((ulong)j));
                        }
                        _object.setStateElement((ulong)index, holding);
                        throw new OutOfMemoryException();
                    }
                }

                /// <summary>
                /// Both accessors check index against a freshly read count, so a negative or
                /// too-large index throws ArgumentOutOfRangeException and never reaches native
                /// code.
                /// </summary>
                public via.wwise.WwiseStateElement this[int index]
                {
                    get
                    {
                        int count = (int)_object.getStateElementCount();
                        if (index < 0 || index >= count)
                            throw new ArgumentOutOfRangeException();
                        return _object.getStateElement((ulong)index);
                    }
                    set
                    {
                        int count = (int)_object.getStateElementCount();
                        if (index < 0 || index >= count)
                            throw new ArgumentOutOfRangeException();
                        _object.setStateElement((ulong)index, value);
                    }
                }
            }
            public WrappedArrayContainer_StateElement StateElement
            {
                get {
                    // A new wrapper is created on every read; it only holds this object.
                    return new WrappedArrayContainer_StateElement(this);
                }
            }

            /* native functions */
            [Obsolete("method via::wwise::WwiseStateParam::getStateElement() is deprecated. use wrapped property via::wwise.WwiseStateParam.StateElement instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern via.wwise.WwiseStateElement getStateElement(ulong index);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern ulong getStateElementCount();
            /// <summary>
            /// Result comes through the ref parameter; the bool return reports whether an id was
            /// produced for enum_value.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern bool getStateId(int enum_value, ref uint state_id);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setFloatEnumConverterParam(via.wwise.WwiseFloatEnumConverterParam param);
            [Obsolete("method via::wwise::WwiseStateParam::setStateElement() is deprecated. use wrapped property via::wwise.WwiseStateParam.StateElement instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setStateElement(ulong index, via.wwise.WwiseStateElement element_ptr);
            /// <summary>
            /// The wrapper adds and removes through this resize; it returns nothing, so success is
            /// judged by comparing getStateElementCount before and after.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setStateElementCount(ulong count);    
        }
}
