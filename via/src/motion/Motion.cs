/*
 * Binds a native animation component to managed code: almost every member is an InternalCall that
 * reads or writes state held natively, for motion banks, joint transforms, expressions, deformers
 * and callbacks. Three nested IList wrappers present native slot arrays as collections; each keeps
 * only the owning Motion and reads the count from native on every call, so a wrapper never goes
 * stale. The Layer and PrivateLayer wrappers resize the native count first and read it back,
 * treating an unchanged count as a failed resize and throwing OutOfMemoryException after undoing
 * any slot shifts already made. ActiveMotionBank is read-only and throws NotSupportedException for
 * every mutation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.motion
{
    [NativeType()]
    public class Motion : via.motion.Animation
    {
        /// <summary>
        /// An int constant, unlike the uint TargetBankType; only the overloads below that take an
        /// int bankType have a parameter that can hold this negative value.
        /// </summary>
        public const int UndefBankType = -1;
        /// <summary>
        /// Debug draw selectors use the DrawTarget enum declared at the end of this class; both
        /// accessors go straight to native code with no managed field behind them.
        /// </summary>
        public extern via.motion.Motion.DrawTarget DebugDrawBone { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern via.motion.Motion.DrawTarget DebugDrawJoint { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Callback slots are plain get/set properties backed natively rather than C# events.
        /// </summary>
        public extern void__via_vec3__via_Quaternion_ RootApplyEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern void__u32__via_motion_TransitionState_ TransitionEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern void__via_motion_Motion_ JointsConstructedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern void__via_motion_Motion____via_motion_TreeLayer___ LayerUpdatedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern via.motion.RootPlayMode RootMotion { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern bool RootScaleDisabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern bool StopAtMotionEnd { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern bool JointMapExpressionEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void changeMotionBankSize(uint size);
        public extern bool HasUserVariables { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// A uint, while UndefBankType is an int of -1; comparing the two needs a cast, and
        /// (uint)-1 is uint.MaxValue, 4294967295.
        /// </summary>
        public extern uint TargetBankType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void clearDeformer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void copyToDeformValues(float[] tbl);
        public extern bool AnyLayerReseted { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Three lookups: by id with a bank type, by id alone, and by a uint hash of a motlist
        /// name; here bankType is a uint, whereas the getAppendData and getMotionInfo overloads
        /// take it as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.motion.MotionBank findMotionBank(uint bankId, uint bankType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.motion.MotionBank findMotionBank(uint bankId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.motion.MotionBank findMotionBankByNameHash(uint motlistNameHash);
        /// <summary>
        /// Presents the native layer slots as an IList&lt;TreeLayer&gt;; it caches nothing but the
        /// Motion reference, so Count and every index check read the native count at call time, and
        /// changes made through setLayerCount or another wrapper are seen at once.
        /// </summary>
        public class WrappedArrayContainer_Layer : System.Collections.Generic.IList<via.motion.TreeLayer>
        {
            /// <summary>
            /// The owning Motion; every operation forwards to its layer count and slot accessors.
            /// </summary>
            private Motion _object;
            public WrappedArrayContainer_Layer(via.motion.Motion v) {
                this._object = v;
            }

            /// <summary>
            /// Reads the count once before yielding, so layers added during iteration are not
            /// visited and a shrink during iteration still requests the old indices; there is no
            /// version check as List&lt;T&gt; has.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.motion.TreeLayer> GetEnumerator()
            {
                int size = (int) this._object.getLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    yield return this._object.getLayer((uint) i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Grows the count by one and then writes item into the new last slot; if the count
            /// reads back unchanged the resize is taken as failed and nothing is written. With 2
            /// layers, the count becomes 3 and item goes to slot 2.
            /// </summary>
            public void Add(via.motion.TreeLayer item)
            {
                int size = (int) this._object.getLayerCount();
                this._object.setLayerCount((uint)(size + 1));

                if ((int) this._object.getLayerCount() == size)
                    throw new System.OutOfMemoryException();

                this._object.setLayer((uint)size, item);
            }

            /// <summary>
            /// Shrinks the native count to zero; on an already empty list the count stays 0, equals
            /// size, and this does not throw.
            /// </summary>
            public void Clear()
            {
                int size = (int) this._object.getLayerCount();
                this._object.setLayerCount(0);

                if (size != 0 && (int) this._object.getLayerCount() == size)
                    throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Matches the same way IndexOf does, with ==.
            /// </summary>
            public bool Contains(via.motion.TreeLayer item)
            {
                return (IndexOf(item) != -1);
            }

            /// <summary>
            /// Writes slot i to dst[arrayIndex + i], since j always equals i here; a destination
            /// too short throws from the array write itself, after the earlier slots have already
            /// been copied.
            /// </summary>
            public void CopyTo(via.motion.TreeLayer[] dst, int arrayIndex)
            {
                int j = 0;
                int size = (int) this._object.getLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    dst[arrayIndex + j] = this._object.getLayer((uint) i);
                    j++;
                }
            }

            /// <summary>
            /// Removes only the first slot whose layer compares equal with ==, shifts later slots
            /// down one, sets the old last slot to null and then shrinks the count.
            /// </summary>
            public bool Remove(via.motion.TreeLayer item)
            {
                int size = (int) this._object.getLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    if (item == this._object.getLayer((uint) i))
                    {
                        // Because item matched slot i under ==, putting item back restores that
                        // slot if the shrink fails.
                        via.motion.TreeLayer temp = item;
                        for (int j = i; j < size; ++j)
                        {
                            // Slot j takes slot j+1 and the last slot gets null. With size 3 and i
                            // 1, slot 1 becomes old slot 2, slot 2 becomes null, and the count is
                            // then set to 2.
                            this._object.setLayer((uint)j, (j == (size-1)) ? null : this._object.getLayer((uint)(j + 1)));
                        }
                        this._object.setLayerCount((uint)(size - 1));

                        // An unchanged count means the shrink failed; the loop below moves slots
                        // back up and restores item, so the list reads as before the call. For
                        // size 3 and i 1, j runs only at 1: slot 2 gets the old slot 2 back from
                        // slot 1, then slot 1 gets item.
                        if ((int) this._object.getLayerCount() == size)
                        {
                            for (int j = size - 2; j >= i; --j)
                            {
                                // Walks downward shifting each slot into the next; slot i is then
                                // set back to the removed item.
                                this._object.setLayer((uint)(j + 1), this._object.getLayer((uint) j));
                            }
                            this._object.setLayer((uint)i, temp);
                            throw new System.OutOfMemoryException();
                        }
                        else
                            return true;
                    }
                }
                // Returns false when no slot matched, so the result reports whether anything was
                // removed.
                return false;
            }

            /// <summary>
            /// Casts the native uint count to int on each read.
            /// </summary>
            public int Count
            {
                get { return (int) this._object.getLayerCount(); }
            }

            /// <summary>
            /// False, since Add, Insert, Remove and the indexer setter all write through to native
            /// slots, unlike ActiveMotionBank.
            /// </summary>
            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Linear scan with ==, returning the first matching slot or -1.
            /// </summary>
            public int IndexOf(via.motion.TreeLayer item)
            {
                int size = (int) this._object.getLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    if (item == this._object.getLayer((uint) i))
                        return i;
                }
                return -1;
            }

            /// <summary>
            /// Grows the count before shifting, so slot size exists to receive the last layer, and
            /// a failed resize throws with every slot untouched.
            /// </summary>
            public void Insert(int index, via.motion.TreeLayer item)
            {
                int size = (int) this._object.getLayerCount();
                this._object.setLayerCount((uint)(size + 1));

                if ((int) this._object.getLayerCount() == size)
                    throw new System.OutOfMemoryException();
                
                for (int i = size - 1; i >= index; --i)
                {
                    // Runs from the end down to index, so each source is read before it is
                    // overwritten; with size 3 and index 0, slots 1..3 hold the old slots 0..2.
                    this._object.setLayer((uint)(i + 1), this._object.getLayer((uint) i));
                }
                // Written last, after the shift has vacated slot index.
                this._object.setLayer((uint)index, item);
            }

            /// <summary>
            /// Removes the layer in that slot itself; later slots shift down, as in Remove.
            /// </summary>
            public void RemoveAt(int index)
            {
                // Checks index before any slot is touched, so a bad index leaves the list
                // unchanged.
                int size = (int) this._object.getLayerCount();
                if (index < 0 || index >= size)
                    throw new System.ArgumentOutOfRangeException();

                // Saved before the shift overwrites slot index, so the failure path can put it
                // back.
                via.motion.TreeLayer temp = this._object.getLayer((uint) index);
                for (int j = index; j < size; ++j)
                {
                    this._object.setLayer((uint)j, (j == (size-1)) ? null : this._object.getLayer((uint)(j + 1)));
                }
                this._object.setLayerCount((uint)(size - 1));

                // Shrink failure: the shift is undone from the top down and slot index gets temp
                // back before OutOfMemoryException is thrown.
                if ((int) this._object.getLayerCount() == size)
                {
                    for (int j = size - 2; j >= index; --j)
                    {
                        this._object.setLayer((uint)(j + 1), this._object.getLayer((uint) j));
                    }
                    this._object.setLayer((uint)index, temp);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check against the live native count and throw
            /// ArgumentOutOfRangeException for an index below 0 or at or past Count.
            /// </summary>
            public via.motion.TreeLayer this[int index]
            {
                get
                {
                    int size = (int) this._object.getLayerCount();
                    if (index < 0 || index >= size)
                        throw new System.ArgumentOutOfRangeException();

                    return this._object.getLayer((uint) index);
                }

                set
                {
                    int size = (int) this._object.getLayerCount();
                    if (index < 0 || index >= size)
                        throw new System.ArgumentOutOfRangeException();

                    this._object.setLayer((uint)index, value);
                }
            }
        }

        /// <summary>
        /// Although marked obsolete, the Layer wrapper reads every slot through this method, so it
        /// stays in use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::Motion::getLayer() is deprecated. use wrapped property via::motion.Motion.Layer instead.")]
        public extern via.motion.TreeLayer getLayer(uint no);
        /// <summary>
        /// Returns a new wrapper on every access; since a wrapper holds only this Motion, wrappers
        /// from separate reads see the same native slots.
        /// </summary>
        public WrappedArrayContainer_Layer Layer
        {
            get { return new WrappedArrayContainer_Layer(this); }
        }
        /// <summary>
        /// Source of Count and of every bounds check in the Layer wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getLayerCount();
        /// <summary>
        /// Same algorithms as the Layer wrapper, driven by the private layer count and slot
        /// accessors instead; the two wrappers share no code, so a change to one algorithm must be
        /// made in both.
        /// </summary>
        public class WrappedArrayContainer_PrivateLayer : System.Collections.Generic.IList<via.motion.TreeLayer>
        {
            private Motion _object;
            public WrappedArrayContainer_PrivateLayer(via.motion.Motion v) {
                this._object = v;
            }

            public System.Collections.Generic.IEnumerator<via.motion.TreeLayer> GetEnumerator()
            {
                int size = (int) this._object.getPrivateLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    yield return this._object.getPrivateLayer((uint) i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Grows the private count by one and writes item into the new last slot; an unchanged
            /// count throws before anything is written.
            /// </summary>
            public void Add(via.motion.TreeLayer item)
            {
                int size = (int) this._object.getPrivateLayerCount();
                this._object.setPrivateLayerCount((uint)(size + 1));

                if ((int) this._object.getPrivateLayerCount() == size)
                    throw new System.OutOfMemoryException();

                this._object.setPrivateLayer((uint)size, item);
            }

            public void Clear()
            {
                int size = (int) this._object.getPrivateLayerCount();
                // An already empty list does not throw, though a count that stays 0 matches the
                // previous size.
                this._object.setPrivateLayerCount(0);

                if (size != 0 && (int) this._object.getPrivateLayerCount() == size)
                    throw new System.OutOfMemoryException();
            }

            public bool Contains(via.motion.TreeLayer item)
            {
                return (IndexOf(item) != -1);
            }

            public void CopyTo(via.motion.TreeLayer[] dst, int arrayIndex)
            {
                int j = 0;
                int size = (int) this._object.getPrivateLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    dst[arrayIndex + j] = this._object.getPrivateLayer((uint) i);
                    j++;
                }
            }

            /// <summary>
            /// Removes only the first match; on a failed shrink, slots are shifted back and item
            /// restored before OutOfMemoryException is thrown, as in the Layer wrapper.
            /// </summary>
            public bool Remove(via.motion.TreeLayer item)
            {
                int size = (int) this._object.getPrivateLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    if (item == this._object.getPrivateLayer((uint) i))
                    {
                        via.motion.TreeLayer temp = item;
                        for (int j = i; j < size; ++j)
                        {
                            // With size 2 and i 0, slot 0 becomes old slot 1, slot 1 becomes null,
                            // and the count is then set to 1.
                            this._object.setPrivateLayer((uint)j, (j == (size-1)) ? null : this._object.getPrivateLayer((uint)(j + 1)));
                        }
                        this._object.setPrivateLayerCount((uint)(size - 1));

                        if ((int) this._object.getPrivateLayerCount() == size)
                        {
                            // For size 2 and i 0 the loop runs once at j 0, moving slot 0 back to
                            // slot 1, and then slot 0 gets item.
                            for (int j = size - 2; j >= i; --j)
                            {
                                this._object.setPrivateLayer((uint)(j + 1), this._object.getPrivateLayer((uint) j));
                            }
                            this._object.setPrivateLayer((uint)i, temp);
                            throw new System.OutOfMemoryException();
                        }
                        else
                            return true;
                    }
                }
                // Returns false when no match was found.
                return false;
            }

            public int Count
            {
                get { return (int) this._object.getPrivateLayerCount(); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public int IndexOf(via.motion.TreeLayer item)
            {
                int size = (int) this._object.getPrivateLayerCount();
                for (int i = 0; i < size; ++i)
                {
                    if (item == this._object.getPrivateLayer((uint) i))
                        return i;
                }
                return -1;
            }

            public void Insert(int index, via.motion.TreeLayer item)
            {
                // index is not range checked; the shift loop runs downward, so each source slot is
                // read before it is overwritten.
                int size = (int) this._object.getPrivateLayerCount();
                this._object.setPrivateLayerCount((uint)(size + 1));

                if ((int) this._object.getPrivateLayerCount() == size)
                    throw new System.OutOfMemoryException();
                
                for (int i = size - 1; i >= index; --i)
                {
                    this._object.setPrivateLayer((uint)(i + 1), this._object.getPrivateLayer((uint) i));
                }
                // With size 2 and index 1, only slot 1 moves to slot 2 before item lands in slot
                // 1.
                this._object.setPrivateLayer((uint)index, item);
            }

            /// <summary>
            /// Validates index first, saves the slot, shifts later slots down, sets the last to
            /// null and shrinks; a shrink that leaves the count unchanged is undone before
            /// throwing.
            /// </summary>
            public void RemoveAt(int index)
            {
                int size = (int) this._object.getPrivateLayerCount();
                if (index < 0 || index >= size)
                    throw new System.ArgumentOutOfRangeException();

                via.motion.TreeLayer temp = this._object.getPrivateLayer((uint) index);
                for (int j = index; j < size; ++j)
                {
                    this._object.setPrivateLayer((uint)j, (j == (size-1)) ? null : this._object.getPrivateLayer((uint)(j + 1)));
                }
                this._object.setPrivateLayerCount((uint)(size - 1));

                if ((int) this._object.getPrivateLayerCount() == size)
                {
                    for (int j = size - 2; j >= index; --j)
                    {
                        this._object.setPrivateLayer((uint)(j + 1), this._object.getPrivateLayer((uint) j));
                    }
                    this._object.setPrivateLayer((uint)index, temp);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Checked against the live private count on both get and set.
            /// </summary>
            public via.motion.TreeLayer this[int index]
            {
                get
                {
                    int size = (int) this._object.getPrivateLayerCount();
                    if (index < 0 || index >= size)
                        throw new System.ArgumentOutOfRangeException();

                    return this._object.getPrivateLayer((uint) index);
                }

                set
                {
                    int size = (int) this._object.getPrivateLayerCount();
                    if (index < 0 || index >= size)
                        throw new System.ArgumentOutOfRangeException();

                    this._object.setPrivateLayer((uint)index, value);
                }
            }
        }

        /// <summary>
        /// Marked obsolete, yet it is the read path of the PrivateLayer wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::Motion::getPrivateLayer() is deprecated. use wrapped property via::motion.Motion.PrivateLayer instead.")]
        public extern via.motion.TreeLayer getPrivateLayer(uint no);
        /// <summary>
        /// Builds a new wrapper per access, bound to this Motion.
        /// </summary>
        public WrappedArrayContainer_PrivateLayer PrivateLayer
        {
            get { return new WrappedArrayContainer_PrivateLayer(this); }
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getPrivateLayerCount();
        /// <summary>
        /// Marked obsolete, yet the ActiveMotionBank wrapper's enumerator, CopyTo, IndexOf and
        /// indexer all read through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::Motion::getActiveMotionBank() is deprecated. use wrapped property via::motion.Motion.ActiveMotionBank instead.")]
        public extern via.motion.MotionBank getActiveMotionBank(uint no);
        /// <summary>
        /// Read-only IList view of the active motion banks: every mutator, the indexer setter
        /// included, throws NotSupportedException and IsReadOnly reports true, so code holding it
        /// as a generic IList should check IsReadOnly before editing.
        /// </summary>
        public class WrappedArrayContainer_ActiveMotionBank : System.Collections.Generic.IList<via.motion.MotionBank>
        {
            private Motion _object;
            public WrappedArrayContainer_ActiveMotionBank(via.motion.Motion v) {
                this._object = v;
            }

            /// <summary>
            /// The count is read once before the loop, as in the layer wrappers.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.motion.MotionBank> GetEnumerator()
            {
                int size = (int) this._object.getActiveMotionBankCount();
                for (int i = 0; i < size; ++i)
                {
                    yield return this._object.getActiveMotionBank((uint) i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// This class exposes no setter for active bank slots, so each mutator throws
            /// NotSupportedException.
            /// </summary>
            public void Add(via.motion.MotionBank item)
            {
                throw new System.NotSupportedException();
            }

            public void Clear()
            {
                throw new System.NotSupportedException();
            }

            public bool Contains(via.motion.MotionBank item)
            {
                return (IndexOf(item) != -1);
            }

            /// <summary>
            /// Copies Count banks to dst starting at arrayIndex, with no argument checks.
            /// </summary>
            public void CopyTo(via.motion.MotionBank[] dst, int arrayIndex)
            {
                int j = 0;
                int size = (int) this._object.getActiveMotionBankCount();
                for (int i = 0; i < size; ++i)
                {
                    dst[arrayIndex + j] = this._object.getActiveMotionBank((uint) i);
                    j++;
                }
            }

            public bool Remove(via.motion.MotionBank item)
            {
                throw new System.NotSupportedException();
            }

            public int Count
            {
                get { return (int) this._object.getActiveMotionBankCount(); }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            /// <summary>
            /// First index whose bank compares equal with ==, or -1; Contains relies on this.
            /// </summary>
            public int IndexOf(via.motion.MotionBank item)
            {
                int size = (int) this._object.getActiveMotionBankCount();
                for (int i = 0; i < size; ++i)
                {
                    if (item == this._object.getActiveMotionBank((uint) i))
                        return i;
                }
                return -1;
            }

            public void Insert(int index, via.motion.MotionBank item)
            {
                throw new System.NotSupportedException();
            }

            public void RemoveAt(int index)
            {
                throw new System.NotSupportedException();
            }

            public via.motion.MotionBank this[int index]
            {
                get
                {
                    int size = (int) this._object.getActiveMotionBankCount();
                    if (index < 0 || index >= size)
                        throw new System.ArgumentOutOfRangeException();

                    return this._object.getActiveMotionBank((uint) index);
                }

                // Throws even for an index in range, matching IsReadOnly.
                set
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Each access builds a new read-only wrapper over this Motion.
        /// </summary>
        public WrappedArrayContainer_ActiveMotionBank ActiveMotionBank
        {
            get { return new WrappedArrayContainer_ActiveMotionBank(this); }
        }
        public extern bool JointsConstructed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Count source for the ActiveMotionBank wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getActiveMotionBankCount();
        /// <summary>
        /// ByID and ByIndex come in pairs with and without an int bankType; each returns void, so a
        /// result can reach the caller only through the passed info object or native state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void getAppendDataArrayInfoByID(uint bankId, int bankType, uint motionId, uint index, uint propetyNameHash, via.motion.AppendDataArrayInfo info);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void getAppendDataArrayInfoByID(uint bankId, uint motionId, uint index, uint propetyNameHash, via.motion.AppendDataArrayInfo info);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void getAppendDataArrayInfoByIndex(uint bankId, uint motionId, uint index, uint propetyNameHash, via.motion.AppendDataArrayInfo info);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void getAppendDataArrayInfoByIndex(uint bankId, int bankType, uint motionId, uint index, uint propetyNameHash, via.motion.AppendDataArrayInfo info);
        /// <summary>
        /// These return bool and take a caller-supplied AppendData; the int bankType variants sit
        /// beside the ones without it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getAppendDataByID(uint bankId, int bankType, uint motionId, uint id, via.motion.AppendData data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getAppendDataByID(uint bankId, uint motionId, uint id, via.motion.AppendData data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getAppendDataByIndex(uint bankId, uint motionId, uint index, via.motion.AppendData data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getAppendDataByIndex(uint bankId, int bankType, uint motionId, uint index, via.motion.AppendData data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getAppendDataCount(uint bankId, uint motionId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getAppendDataCount(uint bankId, int bankType, uint motionId);
        /// <summary>
        /// Joint accessors take an int idx; getJointIndexByNameHash returns an int of the same
        /// type, and getParentJointIndex maps one idx to another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.mat4 getCalculatedLocalMatrix(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.vec3 getCalculatedLocalPosition(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.Quaternion getCalculatedLocalRotation(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.vec3 getCalculatedLocalScale(int idx);
        /// <summary>
        /// A vec3 per joint, read here and written by setJointBlendRate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.vec3 getJointBlendRate(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int getJointIndexByNameHash(uint name_hash);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getJointNameHashByIndex(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.mat4 getLocalMatrix(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.vec3 getLocalPosition(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.Quaternion getLocalRotation(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.vec3 getLocalScale(int idx);
        /// <summary>
        /// Takes a uint slot number, paired with the uint count from getMotionBankCount;
        /// findMotionBank instead searches by id or name hash.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.motion.MotionBank getMotionBank(uint no);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getMotionBankCount();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getMotionCount(uint bankId);
        /// <summary>
        /// Each takes a caller-created MotionInfo named dest and returns a bool; the overloads
        /// differ by id versus index lookup and by the optional int bankType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getMotionInfo(uint bankId, int bankType, uint motionId, via.motion.MotionInfo dest);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getMotionInfo(uint bankId, uint motionId, via.motion.MotionInfo dest);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getMotionInfoByIndex(uint bankId, int bankType, uint index, via.motion.MotionInfo dest);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool getMotionInfoByIndex(uint bankId, uint index, via.motion.MotionInfo dest);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getMotionListPathForTool(uint bankId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int getParentJointIndex(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int getParentJointIndexByNameHash(uint name_hash);
        /// <summary>
        /// World accessors offer matrix, position and rotation; unlike the local accessors, there
        /// is no scale among them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.mat4 getWorldMatrix(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.vec3 getWorldPosition(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.Quaternion getWorldRotation(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool isPositionAnimated(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool isRotationAnimated(int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool isScaleAnimated(int idx);
        /// <summary>
        /// Both overloads return an int of the type that setExpressionPriority and
        /// unregisterExpression take as id, and take an int priority that setExpressionPriority can
        /// later change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int registerExpression(via.motion.ExpressionFunction ptr, int priority);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int registerExpression(void__via_GameObject____via_motion_ExpressionUpdate_ func, int priority);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void resetSekeleton();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setExpressionPriority(int id, int priority);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setJointBlendRate(int idx, via.vec3 blend);
        /// <summary>
        /// Marked obsolete, yet the Layer wrapper's Add, Insert, Remove, RemoveAt and indexer
        /// setter all write slots through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::Motion::setLayer() is deprecated. use wrapped property via::motion.Motion.Layer instead.")]
        public extern void setLayer(uint no, via.motion.TreeLayer ptr);
        /// <summary>
        /// The Layer wrapper resizes through this and reads getLayerCount back, treating a count
        /// that does not change as a failed resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLayerCount(uint count);
        /// <summary>
        /// Local setters match the getLocal accessors per int idx; this class has no setters for
        /// world values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLocalPosition(int idx, via.vec3 pos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLocalRotation(int idx, via.Quaternion rot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLocalScale(int idx, via.vec3 scale);
        /// <summary>
        /// Marked obsolete, yet it is the write path of the PrivateLayer wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::Motion::setPrivateLayer() is deprecated. use wrapped property via::motion.Motion.PrivateLayer instead.")]
        public extern void setPrivateLayer(uint no, via.motion.TreeLayer ptr);
        /// <summary>
        /// The PrivateLayer wrapper reads getPrivateLayerCount back after this to detect a failed
        /// resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setPrivateLayerCount(uint count);
        /// <summary>
        /// The deformer members take uint[] hashes as input and expose float[] values through
        /// DeformValues and copyToDeformValues.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setupDeformer(uint[] hash_tbl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void unregisterExpression(int id);
        /// <summary>
        /// JointCount is an int, matching the int idx of the joint accessors, while
        /// AnimatedJointCount is a uint.
        /// </summary>
        public extern int JointCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern uint AnimatedJointCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern float[] DeformValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Getter-only overrides of Animation properties, answered by native code.
        /// </summary>
        public extern override bool EnabledConstraints { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern override bool EnabledJointExpression { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern via.userdata.UserVariablesHub VariablesHub { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// A static getter read from native code, not a compile-time constant like UndefBankType,
        /// so it cannot appear in switch case labels or attribute arguments.
        /// </summary>
        public extern static uint EmptyMotionID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Explicit values 0, 1 and 2 pin each member's number, so reordering the members does not
        /// change what DebugDrawBone or DebugDrawJoint pass to native code.
        /// </summary>
        [NativeType()]
        public enum DrawTarget
        {
            Hidden = 0,
            Main = 1,
            All = 2,
        }

        /// <summary>
        /// Motion declares no managed fields, so there is nothing to initialize here.
        /// </summary>
        public Motion() {}
    }
}
