/*
 * Exposes a native cloth object to C#. Its three name lists (cloth instances, cloth states and
 * joints) appear as read-only IList<string> views. Animation status, skeleton blend status and
 * several blend and motion-transfer values are read and written through runtime calls. Each view
 * holds only the Cloth and re-reads the count and fetches names by index on every call, so it
 * caches nothing and reflects the native state at the moment of the call. The view properties
 * build a fresh view on each access, and all reads go through the indexed getters that are marked
 * deprecated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class Cloth : PhysicsBase
    {
        /// <summary>
        /// Read-only IList view over the cloth instance names. Add, Clear, Remove, Insert, RemoveAt
        /// and the indexer setter all throw NotSupportedException. Every read goes back to
        /// getClothInstanceNameCount and getClothInstanceName.
        /// </summary>
        public class WrappedArrayContainer_ClothInstanceName : IList<string>, ICollection<string>, IEnumerable, IEnumerable<string>
        {
            /// <summary>
            /// The owning Cloth. The view keeps no copy of the names, so two views of the same
            /// Cloth read the same native data.
            /// </summary>
            private Cloth _object;

            public WrappedArrayContainer_ClothInstanceName(Cloth v) { this._object = v; }

            /// <summary>
            /// The count is read once before the loop, so the iterator yields exactly that many
            /// names by index; with a count of 0 it yields nothing.
            /// </summary>
            public IEnumerator<string> GetEnumerator()
            {
                var length = (int)_object.getClothInstanceNameCount();
                for (var i = 0; i < length; ++i)
                {
                    yield return _object.getClothInstanceName((uint)i);
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(string item)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Linear search through IndexOf using string value equality, which costs one native
            /// name fetch per entry up to the first match.
            /// </summary>
            public bool Contains(string item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Writes Count names into dst starting at arrayIndex, with iArr moving in step with i.
            /// dst is not checked up front, so an array that is too short throws from the indexer
            /// only after the earlier slots have been written.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex)
            {
                int iArr = 0;
                int count = Count;
                for (int i = 0; i < count; ++i, ++iArr)
                {
                    dst[arrayIndex + iArr] = _object.getClothInstanceName((uint)i);
                }
            }

            public bool Remove(string item)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// The native uint count is cast to Int32 and re-read on every access.
            /// </summary>
            public Int32 Count
            {
                get
                {
                    return (Int32)_object.getClothInstanceNameCount();
                }
            }

            /// <summary>
            /// Always true, consistent with the mutating members, which all throw.
            /// </summary>
            public bool IsReadOnly { get { return true; } }

            /// <summary>
            /// Returns the first index whose name equals item by value, or -1 when nothing matches
            /// or the list is empty. For example, names [a, b, a] with item a give 0.
            /// </summary>
            public Int32 IndexOf(string item)
            {
                var count = (int)_object.getClothInstanceNameCount();
                for (var i = 0; i < count; ++i)
                {
                    if (item == _object.getClothInstanceName((uint)i))
                        return i;
                }
                return -1;
            }

            public void Insert(Int32 index, string item)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(Int32 index)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// The getter checks index against a freshly read count before the uint cast, so a
            /// negative index never reaches the native call. For example, with 3 names, an index of
            /// 3 or -1 throws ArgumentOutOfRangeException.
            /// </summary>
            public string this[Int32 index]
            {
                get
                {
                    var count = (int)_object.getClothInstanceNameCount();
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    return _object.getClothInstanceName((uint)index);
                }
                set
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Wrapper property of method: System.String via::havok::Cloth::getClothInstanceName(System.UInt32)
        /// </summary>
        public WrappedArrayContainer_ClothInstanceName ClothInstanceName
        {
            // Returns a new view on each access. The view only stores this reference, so building
            // it is cheap and it needs no disposal.
            get
            {
                return new WrappedArrayContainer_ClothInstanceName(this);
            }
        }

        /// <summary>
        /// This method is marked deprecated.
        /// Use the C# wrapped property version instead.
        /// See <see cref="ClothInstanceName"/>
        /// </summary>
        [Obsolete("method via::havok::Cloth::getClothInstanceName() is deprecated. use wrapped property via::havok.Cloth.ClothInstanceName instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern String getClothInstanceName(uint idx);

        /// <summary>
        /// Supplies the loop bound and the range check used by the ClothInstanceName view.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint getClothInstanceNameCount();

        /// <summary>
        /// Reads the current AnimationStatus; setAnimationStatus writes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern AnimationStatus getAnimationStatus();

        [Obsolete("method via::havok::Cloth::getClothStateName() is deprecated. use wrapped property via::havok.Cloth.ClothStateName instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getClothStateName(uint idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getClothStateNameCount();

        /// <summary>
        /// Joint names use ulong indexes and a ulong count, unlike the uint-indexed cloth name
        /// lists. The JointName view casts its int positions to ulong.
        /// </summary>
        [Obsolete("method via::havok::Cloth::getJointName() is deprecated. use wrapped property via::havok.Cloth.JointName instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getJointName(ulong idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getJointNameCount();

        /// <summary>
        /// Reads the current SkeletonBlendStatus; setSkeletonBlendStatus writes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern SkeletonBlendStatus getSkeletonBlendStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setAnimationStatus(AnimationStatus status);

        /// <summary>
        /// This property and the float, bool and string properties after it are extern, so each get
        /// and set goes straight to the runtime with no managed storage or validation.
        /// </summary>
        public extern float ActiveBlendTime { get; set; }

        public extern float UtilTransferMotionTranslation { get; set; }

        public extern float UtilTransferMotionRotation { get; set; }

        public extern String TransferMotionJointName { get; set; }

        public extern float SequenceTransferMotionRotation { get; set; }

        public extern float SkeletonBufferToCurrentBlend { get; set; }

        public extern bool AutoAnimationSimulationTransfer { get; set; }

        public extern float AutoAnimationToSimulationTime { get; set; }

        public extern float AutoSimulationToAnimationTime { get; set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSkeletonBlendStatus(SkeletonBlendStatus status);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateReferencePose();

        /// <summary>
        /// Current state name, stored in the runtime as a string and read and written through
        /// extern accessors.
        /// </summary>
        public extern string CurrentState
        {
            get;
            set;
        }

        public WrappedArrayContainer_JointName JointName
        {
            get
            {
                return new WrappedArrayContainer_JointName(this);
            }
        }
        /// <summary>
        /// Same read-only pattern as the cloth instance view, backed by getJointNameCount and
        /// getJointName.
        /// </summary>
        public class WrappedArrayContainer_JointName : IList<String>, ICollection<String>, IEnumerable, IEnumerable<String>
        {
            private Cloth _object;

            public WrappedArrayContainer_JointName(Cloth v) { this._object = v; }

            public IEnumerator<String> GetEnumerator()
            {
                // The ulong count is narrowed to int, and each loop index is widened back to ulong
                // for the fetch.
                var length = (int)_object.getJointNameCount();
                for (var i = 0; i < length; ++i)
                {
                    yield return _object.getJointName((ulong)i);
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(String item)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public bool Contains(String item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(String[] dst, int arrayIndex)
            {
                int iArr = 0;
                int count = Count;
                for (int i = 0; i < count; ++i, ++iArr)
                {
                    dst[arrayIndex + iArr] = _object.getJointName((ulong)i);
                }
            }

            public bool Remove(String item)
            {
                throw new NotSupportedException();
            }

            public Int32 Count
            {
                get
                {
                    return (Int32)_object.getJointNameCount();
                }
            }

            public bool IsReadOnly { get { return true; } }

            public Int32 IndexOf(String item)
            {
                var count = (int)_object.getJointNameCount();
                for (var i = 0; i < count; ++i)
                {
                    if (item == _object.getJointName((ulong)i))
                        return i;
                }
                return -1;
            }

            public void Insert(Int32 index, String item)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(Int32 index)
            {
                throw new NotSupportedException();
            }

            public String this[Int32 index]
            {
                get
                {
                    var count = (int)_object.getJointNameCount();
                    // The range check runs against the narrowed int count before index is widened
                    // to ulong.
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    return _object.getJointName((ulong)index);
                }
                set
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Builds a new ClothStateName view on each access; the view holds only this reference.
        /// </summary>
        public WrappedArrayContainer_ClothStateName ClothStateName
        {
            get
            {
                return new WrappedArrayContainer_ClothStateName(this);
            }
        }
        /// <summary>
        /// The same read-only pattern again, backed by getClothStateNameCount and getClothStateName
        /// with uint indexes.
        /// </summary>
        public class WrappedArrayContainer_ClothStateName : IList<String>, ICollection<String>, IEnumerable, IEnumerable<String>
        {
            private Cloth _object;

            public WrappedArrayContainer_ClothStateName(Cloth v) { this._object = v; }

            public IEnumerator<String> GetEnumerator()
            {
                var length = (int)_object.getClothStateNameCount();
                for (var i = 0; i < length; ++i)
                {
                    yield return _object.getClothStateName((uint)i);
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(String item)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public bool Contains(String item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(String[] dst, int arrayIndex)
            {
                int iArr = 0;
                int count = Count;
                for (int i = 0; i < count; ++i, ++iArr)
                {
                    dst[arrayIndex + iArr] = _object.getClothStateName((uint)i);
                }
            }

            public bool Remove(String item)
            {
                throw new NotSupportedException();
            }

            public Int32 Count
            {
                get
                {
                    return (Int32)_object.getClothStateNameCount();
                }
            }

            public bool IsReadOnly { get { return true; } }

            public Int32 IndexOf(String item)
            {
                var count = (int)_object.getClothStateNameCount();
                for (var i = 0; i < count; ++i)
                {
                    if (item == _object.getClothStateName((uint)i))
                        return i;
                }
                return -1;
            }

            public void Insert(Int32 index, String item)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(Int32 index)
            {
                throw new NotSupportedException();
            }

            public String this[Int32 index]
            {
                get
                {
                    var count = (int)_object.getClothStateNameCount();
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    return _object.getClothStateName((uint)index);
                }
                set
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Native enum for switching between animation and simulation. The last two members are
        /// aliases: FromAnimationEvent equals AnimationToSimulationEvent (4) and ToAnimationEvent
        /// equals SimulationToAnimationEvent (5). Aliased values compare equal, and converting such
        /// a value to its name may give either alias.
        /// </summary>
        [NativeType]
        public enum AnimationStatus
        {
            /// <summary>
            /// Implicit numbering counts up from here: Simulation is 1, AnimationToSimulation 2,
            /// SimulationToAnimation 3, AnimationToSimulationEvent 4 and SimulationToAnimationEvent
            /// 5.
            /// </summary>
            Animation = 0,
            Simulation,
            AnimationToSimulation,
            SimulationToAnimation,
            AnimationToSimulationEvent,
            SimulationToAnimationEvent,
            FromAnimationEvent = AnimationToSimulationEvent,
            ToAnimationEvent = SimulationToAnimationEvent,
        }

        /// <summary>
        /// Native enum with four distinct values: None 0, Animation_Current 1, Simulation_Current 2
        /// and Bind_Current 3. The remaining members are aliases, so for example Off equals None
        /// and SimulationToCurrent equals Simulation_Current.
        /// </summary>
        [NativeType]
        public enum SkeletonBlendStatus
        {
            None = 0,
            Animation_Current,
            Simulation_Current,
            Bind_Current,
            AnimationToCurrent = Animation_Current,
            BindToCurrent = Bind_Current,
            Off = None,
            SimulationToCurrent = Simulation_Current,
        }
    }
}
