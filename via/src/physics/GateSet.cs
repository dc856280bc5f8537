/*
 * Declares the types behind gates and sensor targets. Gate holds a position, rotation, three
 * Single extents, an enable flag and a filter. SensorTarget and GateSet are components, and each
 * exposes two properties of type void__via_physics_GateEventArgs___. GateEventArgs carries the
 * event type together with the target, gate set and gate involved. GateSet keeps its gates outside
 * managed code behind a count pair and per-index accessors, and GateList wraps these as an IList
 * that resizes by writing the count and treats an unchanged count as OutOfMemoryException.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {
    /// <summary>
    /// Every member is a read/write extern, so an instance holds nothing in managed fields.
    /// </summary>
    [NativeType]
    public class GateEventArgs {
        public extern GateEventType GateEventType {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern SensorTarget SensorTarget {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// GateSet and Gate together pick out which set and which of its gates the args refer to;
        /// Gate is the element type of GateSet.GateList.
        /// </summary>
        public extern GateSet GateSet {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Gate Gate {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
    /// <summary>
    /// Gate is not a Component, unlike SensorTarget and GateSet; it is stored as an element of a
    /// GateSet's list.
    /// </summary>
    [NativeType]
    public class Gate {
        public extern Boolean Enabled {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern GateType GateType {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Position and Rotation place the gate, and Thickness, Width and Height below give its
        /// three Single extents.
        /// </summary>
        public extern vec3 Position {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Quaternion Rotation {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single Thickness {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single Width {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single Height {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Each gate carries its own FilterInfo, as SensorTarget does.
        /// </summary>
        public extern FilterInfo FilterInfo {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
    /// <summary>
    /// A Component with its own warp call, separate from CharacterController.warp.
    /// </summary>
    [NativeType]
    public class SensorTarget : Component {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void warp();
        /// <summary>
        /// 有効ならsimulation/queryにかかわる
        /// </summary>
        public extern Boolean Enabled {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A read/write vec3 with no managed checks.
        /// </summary>
        public extern vec3 OffsetPosition {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern FilterInfo FilterInfo {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// GateEnterA and GateEnterB here share the void__via_physics_GateEventArgs___ type with
        /// EnterA and EnterB on GateSet, so a value of that type can be assigned to any of the
        /// four.
        /// </summary>
        public extern void__via_physics_GateEventArgs___ GateEnterA {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern void__via_physics_GateEventArgs___ GateEnterB {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
    [NativeType]
    public class GateSet : Component {
        /// <summary>
        /// This per-index get and set pair is marked obsolete in favour of GateList, yet GateList
        /// itself is built on these two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::physics::GateSet::getGateList() is deprecated. use wrapped property via::physics.GateSet.GateList instead.")] public extern Gate getGateList(UInt32 index);
        /// <summary>
        /// Count getter and setter that GateList reads before each operation and writes to resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern UInt32 getGateListCount();
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::physics::GateSet::setGateList() is deprecated. use wrapped property via::physics.GateSet.GateList instead.")] public extern void setGateList(UInt32 index, Gate value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setGateListCount(UInt32 value);
        public extern Boolean Enabled {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// EnterA and EnterB take the same type as SensorTarget's GateEnterA and GateEnterB.
        /// </summary>
        public extern void__via_physics_GateEventArgs___ EnterA {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern void__via_physics_GateEventArgs___ EnterB {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A new wrapper is allocated on each read and holds only this reference, so separate reads
        /// see the same gates.
        /// </summary>
        public GateSet.WrappedArrayContainer_GateList GateList { get { return new GateSet.WrappedArrayContainer_GateList(this); } }
        /// <summary>
        /// Keeps no cache: each element read is a getGateList call, and each size change is a
        /// setGateListCount followed by a count read-back.
        /// </summary>
        public class WrappedArrayContainer_GateList : global::System.Collections.Generic.IList<Gate> {
            private GateSet _object;
            public WrappedArrayContainer_GateList(GateSet v) {this._object = v;}
            /// <summary>
            /// As an iterator, it reads the count on the first MoveNext and keeps that length for
            /// the rest of the loop.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<Gate> GetEnumerator() {for(int length = (int)this._object.getGateListCount(), i = 0; i < length; i++) yield return this._object.getGateList((UInt32)i);}
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {return this.GetEnumerator();}
            /// <summary>
            /// Grows by one, and an unchanged read-back count throws before the gate is written;
            /// otherwise the gate goes to index old count, for example slot 3 when there were 3
            /// gates.
            /// </summary>
            public void Add(Gate item) {int count = (int)this._object.getGateListCount(); this._object.setGateListCount((UInt32)(count + 1)); if ((int)this._object.getGateListCount() == count) throw new global::System.OutOfMemoryException(); this._object.setGateList((UInt32)count, item);}
            /// <summary>
            /// Clearing an empty list leaves the count at 0; the count != 0 test keeps that from
            /// being read as a failure.
            /// </summary>
            public void Clear() {int count = (int)this._object.getGateListCount(); this._object.setGateListCount(0); if (count != 0 && (int)this._object.getGateListCount() == count) throw new global::System.OutOfMemoryException();}
            /// <summary>
            /// Matches through IndexOf with reference ==, not Equals.
            /// </summary>
            public Boolean Contains(Gate item) {return this.IndexOf(item) != -1;}
            /// <summary>
            /// Gate i goes to dst[arrayIndex + i], so dst needs Count free slots from arrayIndex.
            /// </summary>
            public void CopyTo(Gate[] dst, int arrayIndex) {int index = 0; int length = (int)this._object.getGateListCount(); for (int i = 0; i < length; i++) {dst[(arrayIndex + index++)] = this._object.getGateList((UInt32)i);}}
            /// <summary>
            /// Removes the first reference match and shifts later entries down. A failed shrink
            /// rolls the shift back and throws. The method returns false with no match.
            /// </summary>
            public Boolean Remove(Gate item) {int length = (int)this._object.getGateListCount(); for(int i = 0; i < length; i++) {if(item == this._object.getGateList((UInt32)i)) {Gate hold = item; for(int i2 = i; i2 < length; i2++) {this._object.setGateList((UInt32)i2, (i2 == length - 1) ? null : this._object.getGateList((UInt32)(i2 + 1)));} this._object.setGateListCount((UInt32)(length - 1)); if((int)this._object.getGateListCount() == length) { for(int k = length - 2; k >= i; k--) {this._object.setGateList((UInt32)(k + 1), this._object.getGateList((UInt32)k));} this._object.setGateList((UInt32)i, hold); throw new global::System.OutOfMemoryException(); } return true;}} return false;}
            /// <summary>
            /// Re-reads the native count on every access.
            /// </summary>
            public int Count {get {return (int)this._object.getGateListCount();}}
            public Boolean IsReadOnly {get {return false;}}
            /// <summary>
            /// Linear scan from 0 with ==, returning the first match or -1.
            /// </summary>
            public int IndexOf(Gate item) {int length = (int)this._object.getGateListCount(); for(int i = 0; i < length; i++) {if(item == this._object.getGateList((UInt32)i)) {return i;}} return -1;}
            /// <summary>
            /// Grows, shifts entries from the tail down to index, then writes item. For example,
            /// [G0,G1] with Insert(1,X) copies G1 to 2 and writes X at 1, giving [G0,X,G1]. A
            /// failed grow throws before any move.
            /// </summary>
            public void Insert(int index, Gate item) {int count = (int)this._object.getGateListCount(); this._object.setGateListCount((UInt32)(count + 1)); if ((int)this._object.getGateListCount() == count) throw new global::System.OutOfMemoryException(); for(int i = count - 1; i >= index; i--) {this._object.setGateList((UInt32)(i + 1), this._object.getGateList((UInt32)i));} this._object.setGateList((UInt32)index, item);}
            /// <summary>
            /// Removes the gate at index and shifts later entries down. A failed shrink rolls the
            /// shift back and throws.
            /// </summary>
            public void RemoveAt(int index) {int count = (int)this._object.getGateListCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); Gate hold = this._object.getGateList((UInt32)index); for(int i2 = index; i2 < count; i2++) {this._object.setGateList((UInt32)i2, (i2 == count - 1) ? null : this._object.getGateList((UInt32)(i2 + 1)));} this._object.setGateListCount((UInt32)(count - 1)); if((int)this._object.getGateListCount() == count) { for(int k = count - 2; k >= index; k--) {this._object.setGateList((UInt32)(k + 1), this._object.getGateList((UInt32)k));} this._object.setGateList((UInt32)index, hold); throw new global::System.OutOfMemoryException(); }}
            /// <summary>
            /// Checks against the live count before the UInt32 cast, so a negative index throws
            /// instead of wrapping.
            /// </summary>
            public Gate this[int index] { get {int count = (int)this._object.getGateListCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); return this._object.getGateList((UInt32)index);} set {int count = (int)this._object.getGateListCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); this._object.setGateList((UInt32)index, value);} }
        }
    }
}
