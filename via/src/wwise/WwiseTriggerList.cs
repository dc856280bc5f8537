/*
 * Exposes a native list of trigger parameter entries, and fires a trigger either by a hashed id or
 * by a name. Native methods read or write one entry by index and read or set the entry count.
 * TriggerParam wraps these in an IList view that keeps no copy, so every operation rereads the
 * live count. Growing or shrinking sets the new count and then reads it back; an unchanged count
 * is treated as a failed allocation and raises OutOfMemoryException, after any moved entries are
 * put back.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.behaviortree;

namespace via.wwise
{
    /// <summary>
    /// The obsolete get and set methods stay because the wrapper makes every entry access through
    /// them.
    /// </summary>
    [NativeType]
    public class WwiseTriggerList : Wwise
    {
//===============================================================================================
//
//  Functions
//
//===============================================================================================
        //! Retrieves a wwise trigger parameter.
        [Obsolete("method via::wwise::WwiseTriggerList::getTriggerParam() is deprecated. use wrapped property via::wwise.WwiseTriggerList.TriggerParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)] extern public WwiseTriggerParam getTriggerParam(ulong index);

        //! Retrieves a count of wwise trigger settings.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public ulong getTriggerParamCount(); 
        
        //! Call when this node is about to be released.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void onUnload();

        //! Reset this node.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void reset();

        //! Set a wwise trigger parameter.
        [Obsolete("method via::wwise::WwiseTriggerList::setTriggerParam() is deprecated. use wrapped property via::wwise.WwiseTriggerList.TriggerParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setTriggerParam(ulong index, WwiseTriggerParam trigger_param_ptr);

        //! Set a count of wwise trigger settings.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setTriggerParamCount(ulong count);

        //! Call when the node is about to start.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void start();

        //! 値を手動で計算してトリガーします。手動管理用。
        /*! \param trigger_id	再生したいトリガーの名前をハッシュしたキー
         *	\sa		Wwise::hashString()
         *  \module	System.Wwise
         */
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void trigger(uint trigger_id);

        //! Calculates and triggers a value manually. For manage manually only.
        /*! \param trigger_id_name Trigger name you want to reproduce.
         *  \module	System.Wwise
         */
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void trigger(string trigger_id_name);

        //! wrapper for arrray WwiseTriggerList.TriggerParam.
        public WrappedArrayContainer_TriggerParam TriggerParam { get { return new WrappedArrayContainer_TriggerParam(this); } }

        //! wrapper class for array WwiseTriggerList.TriggerParam.
        public class WrappedArrayContainer_TriggerParam : System.Collections.Generic.IList<WwiseTriggerParam>
        {
            /// <summary>
            /// The list this view edits; each member reaches the entries only through its native
            /// count and entry methods.
            /// </summary>
            WwiseTriggerList _object;
            //! TriggerParam Wrapper initialize.
            public WrappedArrayContainer_TriggerParam(WwiseTriggerList v) : base() { _object = v; }

            /// <summary>
            /// Runs lazily: the count is read once, on the first MoveNext, so entries added during
            /// the loop are not reached.
            /// </summary>
            public System.Collections.Generic.IEnumerator<WwiseTriggerParam> GetEnumerator() {
                int length = (int)_object.getTriggerParamCount();
                for (int i = 0; i < length; ++i) {
                    yield return _object.getTriggerParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            /// <summary>
            /// Grows first, then writes at the old length. With 2 entries, the count is set to 3
            /// and read back as 3, and the item goes to slot 2; a read-back of 2 throws before
            /// anything is written.
            /// </summary>
            public void Add(WwiseTriggerParam item) {
                var length = (int)_object.getTriggerParamCount();
                _object.setTriggerParamCount((ulong)(length + 1));
                if((int)_object.getTriggerParamCount() == length)throw new System.OutOfMemoryException();
                _object.setTriggerParam((ulong)length, item);
            }

            /// <summary>
            /// An empty list skips the check, because a count of zero is expected afterwards either
            /// way.
            /// </summary>
            public void Clear() {
                var length = (int)_object.getTriggerParamCount();
                _object.setTriggerParamCount(0);
                if (length != 0 && (int)_object.getTriggerParamCount() == length) throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Matches by reference through IndexOf, so an equal but distinct parameter object is
            /// not found.
            /// </summary>
            public bool Contains(WwiseTriggerParam item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// k advances with i, so entry i lands at dst[arrayIndex + i]; a too-short dst throws
            /// from the array write partway through the copy.
            /// </summary>
            public void CopyTo(WwiseTriggerParam[] dst, int arrayIndex) {
                int k = 0;
                int length = (int)_object.getTriggerParamCount();
                for (int i = 0; i < length; ++i, ++k) {
                    dst[arrayIndex + k] = _object.getTriggerParam((ulong)i);
                }
            }

            /// <summary>
            /// Only the first slot holding this exact reference is removed. Later entries move down
            /// one, the freed last slot is set to null, and only then does the count shrink.
            /// Removing B from [A,B,C,D] gives A,C,D,null before the count drops from 4 to 3.
            /// </summary>
            public bool Remove(WwiseTriggerParam item) {
                var length = (int)_object.getTriggerParamCount();
                for (int i = 0; i < length; ++i) {
                    if (System.Object.ReferenceEquals(item, _object.getTriggerParam((ulong)i))) {
                        var o = item;
                        for (int j = i; j < length; ++j)
                            _object.setTriggerParam((ulong)j, j != length - 1 ? _object.getTriggerParam((ulong)(j + 1)) : null);
                        _object.setTriggerParamCount((ulong)length - 1);
                        // The count did not shrink, so the shift is undone from the top down. From
                        // A,C,D,null, slot 3 gets D, slot 2 gets C and slot 1 gets B, restoring
                        // [A,B,C,D] before the throw.
                        if ((int)_object.getTriggerParamCount() == length) {
                            for (int j = length - 2; j >= i; --j)
                                _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));
                            _object.setTriggerParam((ulong)i, o);
                            throw new System.OutOfMemoryException();
                        } else return true;
                    }
                }
                // Returns false when no entry matched, so callers can use the result to
                // learn whether anything was removed.
                return false;
            }

            /// <summary>
            /// Reads the native count on every access, so an older view still reports the current
            /// size.
            /// </summary>
            public int Count { get { return (int)_object.getTriggerParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Returns the first reference match; a null item matches the first null slot.
            /// </summary>
            public int IndexOf(WwiseTriggerParam item) {
                var length = (int)_object.getTriggerParamCount();
                for (int i = 0; i < length; ++i) {
                    if (System.Object.ReferenceEquals(item, _object.getTriggerParam((ulong)i))) {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, WwiseTriggerParam item) {
                var length = (int)_object.getTriggerParamCount();
                // Grows first, then shifts from the end down to index. For example, with 3 entries and
                // index 1, the count becomes 4 and entry 2 is copied to 3 before entry 1 is copied
                // to 2; the item then overwrites slot 1.
                _object.setTriggerParamCount((ulong)(length + 1));
                if ((int)_object.getTriggerParamCount() == length)
                    throw new System.OutOfMemoryException();
                // When index equals the old length the loop never runs, and the item goes into the
                // new last slot, as with Add.
                for (int i = length - 1; i >= index; --i)
                    _object.setTriggerParam((ulong)(i + 1), _object.getTriggerParam((ulong)i));
                _object.setTriggerParam((ulong)index, item);
            }

            /// <summary>
            /// Unlike Insert, the index is checked against the live count before anything moves.
            /// </summary>
            public void RemoveAt(int index) {
                var length = (int)_object.getTriggerParamCount();
                if (index < 0 || index >= length)
                    throw new System.ArgumentOutOfRangeException();
                // Removes the entry at index itself, even if the same object also sits at an
                // earlier index.
                var o = _object.getTriggerParam((ulong)index);
                for (int j = index; j < length; ++j)
                    _object.setTriggerParam((ulong)j, j != length - 1 ? _object.getTriggerParam((ulong)(j + 1)) : null);
                _object.setTriggerParamCount((ulong)length - 1);
                // Uses the same rollback as Remove: entries move back up and the saved o returns
                // to index, so the list is unchanged when OutOfMemoryException is thrown.
                if ((int)_object.getTriggerParamCount() == length) {
                    for (int j = length - 2; j >= index; --j)
                        _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));
                    _object.setTriggerParam((ulong)index, o);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Each accessor checks index against the count read at that moment, so a negative or
            /// too-large index throws before any native entry call.
            /// </summary>
            public WwiseTriggerParam this[int index] {
                get {
                    var length = (int)_object.getTriggerParamCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getTriggerParam((ulong)index);
                }
                set {
                    var length = (int)_object.getTriggerParamCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setTriggerParam((ulong)index, value);
                }
            }
        }
    }
}
