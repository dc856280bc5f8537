/*
 * Wraps a set of collider groups, each of which holds a list of collider entries, behind managed
 * IList views. All storage stays outside managed code. The Groups and ColliderInfos properties
 * build a fresh wrapper around the owning object on every access, and each wrapper operation is
 * composed from four externs: a count getter, a count setter, and per-index get and set calls. A
 * resize writes a new count and then reads it back. An unchanged count is treated as allocation
 * failure and surfaces as OutOfMemoryException, with Remove and RemoveAt first undoing their
 * shifts. Indexes cross as UInt32, so each wrapper casts between that and int.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {
    [NativeType]
    public class ColliderGroupSet : CollidableBase {
        /// <summary>
        /// getGroup and the obsolete getGroups both read by UInt32 index, but the Groups wrapper
        /// below calls getGroups, not getGroup.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern ColliderGroupSet.Group getGroup(UInt32 index);
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::physics::ColliderGroupSet::getGroups() is deprecated. use wrapped property via::physics.ColliderGroupSet.Groups instead.")] public extern ColliderGroupSet.Group getGroups(UInt32 index);
        /// <summary>
        /// This count is the only length the wrappers trust; they read it again at the start of
        /// each operation instead of caching it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern UInt32 getGroupsCount();
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::physics::ColliderGroupSet::setGroups() is deprecated. use wrapped property via::physics.ColliderGroupSet.Groups instead.")] public extern void setGroups(UInt32 index, ColliderGroupSet.Group value);
        /// <summary>
        /// The only way to resize. Callers find out whether it worked by reading getGroupsCount
        /// back, so a resize that leaves the count unchanged is taken as failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setGroupsCount(UInt32 value);
        /// <summary>
        /// Takes no arguments, unlike Group.updatePose further down, which needs a GameObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void updatePose();
        /// <summary>
        /// Staticであれば外部からの参照が減ります
        /// </summary>
        public extern Boolean Static {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 内包するグループ数を返します
        /// </summary>
        public extern UInt32 NumGroups {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// バウンディングAABBを返します
        /// </summary>
        public extern AABB BoundingAabb {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Each read allocates a new wrapper that stores only this reference. Two reads of Groups
        /// therefore give different objects over the same data, and a change made through one is
        /// seen through the other.
        /// </summary>
        public ColliderGroupSet.WrappedArrayContainer_Groups Groups { get { return new ColliderGroupSet.WrappedArrayContainer_Groups(this); } }
        /// <summary>
        /// Forwards every IList member to the native accessors and keeps no element cache. Each
        /// element read is one native call, and Count can differ between calls if other code
        /// resizes the set.
        /// </summary>
        public class WrappedArrayContainer_Groups : global::System.Collections.Generic.IList<ColliderGroupSet.Group> {
            /// <summary>
            /// Assigned once in the constructor and never replaced; a null passed in is stored as
            /// is and only fails, with NullReferenceException, when a member is first used.
            /// </summary>
            private ColliderGroupSet _object;
            public WrappedArrayContainer_Groups(ColliderGroupSet v) {this._object = v;}
            /// <summary>
            /// Because this is an iterator, the count is read on the first MoveNext, not when
            /// GetEnumerator is called, and is then held for the rest of the loop; each element
            /// costs one getGroups call.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<ColliderGroupSet.Group> GetEnumerator() {for(int length = (int)this._object.getGroupsCount(), i = 0; i < length; i++) yield return this._object.getGroups((UInt32)i);}
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {return this.GetEnumerator();}
            /// <summary>
            /// Grows the count by one, then writes the item into the new last slot. For example,
            /// count 2 becomes 3 and the item goes to index 2. If the count reads back as 2,
            /// nothing is written and OutOfMemoryException is thrown with the set as it was.
            /// </summary>
            public void Add(ColliderGroupSet.Group item) {int count = (int)this._object.getGroupsCount(); this._object.setGroupsCount((UInt32)(count + 1)); if ((int)this._object.getGroupsCount() == count) throw new global::System.OutOfMemoryException(); this._object.setGroups((UInt32)count, item);}
            /// <summary>
            /// The count != 0 test matters: clearing an empty set leaves the count at 0, which
            /// would otherwise look like a failed resize and throw.
            /// </summary>
            public void Clear() {int count = (int)this._object.getGroupsCount(); this._object.setGroupsCount(0); if (count != 0 && (int)this._object.getGroupsCount() == count) throw new global::System.OutOfMemoryException();}
            /// <summary>
            /// Goes through IndexOf, so it matches with the == operator on the reference, not an
            /// Equals override; a null item matches the first null slot.
            /// </summary>
            public Boolean Contains(ColliderGroupSet.Group item) {return this.IndexOf(item) != -1;}
            /// <summary>
            /// Element i lands in dst[arrayIndex + i], so dst needs room for Count elements
            /// starting at arrayIndex; entries are read one native call at a time.
            /// </summary>
            public void CopyTo(ColliderGroupSet.Group[] dst, int arrayIndex) {int index = 0; int length = (int)this._object.getGroupsCount(); for (int i = 0; i < length; i++) {dst[(arrayIndex + index++)] = this._object.getGroups((UInt32)i);}}
            /// <summary>
            /// Matches by reference equality and removes only the first match. Later entries shift
            /// down one slot and the last slot is nulled before shrinking. If the shrink fails, the
            /// entries are shifted back, the item is restored, and OutOfMemoryException is thrown.
            /// The method returns false when no match was found.
            /// </summary>
            public Boolean Remove(ColliderGroupSet.Group item) {int length = (int)this._object.getGroupsCount(); for(int i = 0; i < length; i++) {if(item == this._object.getGroups((UInt32)i)) {ColliderGroupSet.Group hold = item; for(int i2 = i; i2 < length; i2++) {this._object.setGroups((UInt32)i2, (i2 == length - 1) ? null : this._object.getGroups((UInt32)(i2 + 1)));} this._object.setGroupsCount((UInt32)(length - 1)); if((int)this._object.getGroupsCount() == length) { for(int k = length - 2; k >= i; k--) {this._object.setGroups((UInt32)(k + 1), this._object.getGroups((UInt32)k));} this._object.setGroups((UInt32)i, hold); throw new global::System.OutOfMemoryException(); } return true;}} return false;}
            /// <summary>
            /// Reads the live native count on every access, so it is never stale but also never
            /// cheap.
            /// </summary>
            public int Count {get {return (int)this._object.getGroupsCount();}}
            /// <summary>
            /// Reports writable because every mutator is forwarded straight to the native setters.
            /// </summary>
            public Boolean IsReadOnly {get {return false;}}
            /// <summary>
            /// Linear scan from index 0 using ==, returning the first matching position or -1; a
            /// list of n groups costs up to n native reads.
            /// </summary>
            public int IndexOf(ColliderGroupSet.Group item) {int length = (int)this._object.getGroupsCount(); for(int i = 0; i < length; i++) {if(item == this._object.getGroups((UInt32)i)) {return i;}} return -1;}
            /// <summary>
            /// Grows first, then copies entries from the old last slot downward so that none is
            /// overwritten before it is moved, then writes item at index. For example, [A,B] with
            /// Insert(0,X) grows to three slots, copies B to 2 and A to 1, then writes X at 0,
            /// giving [X,A,B]. A failed grow throws before any entry moves.
            /// </summary>
            public void Insert(int index, ColliderGroupSet.Group item) {int count = (int)this._object.getGroupsCount(); this._object.setGroupsCount((UInt32)(count + 1)); if ((int)this._object.getGroupsCount() == count) throw new global::System.OutOfMemoryException(); for(int i = count - 1; i >= index; i--) {this._object.setGroups((UInt32)(i + 1), this._object.getGroups((UInt32)i));} this._object.setGroups((UInt32)index, item);}
            /// <summary>
            /// Removes the group at index and shifts later entries down. A failed shrink rolls the
            /// shift back and throws.
            /// </summary>
            public void RemoveAt(int index) {int count = (int)this._object.getGroupsCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); ColliderGroupSet.Group hold = this._object.getGroups((UInt32)index); for(int i2 = index; i2 < count; i2++) {this._object.setGroups((UInt32)i2, (i2 == count - 1) ? null : this._object.getGroups((UInt32)(i2 + 1)));} this._object.setGroupsCount((UInt32)(count - 1)); if((int)this._object.getGroupsCount() == count) { for(int k = count - 2; k >= index; k--) {this._object.setGroups((UInt32)(k + 1), this._object.getGroups((UInt32)k));} this._object.setGroups((UInt32)index, hold); throw new global::System.OutOfMemoryException(); }}
            /// <summary>
            /// Both accessors check index against the live count before casting to UInt32, so a
            /// negative index throws ArgumentOutOfRangeException instead of wrapping to a huge
            /// unsigned index.
            /// </summary>
            public ColliderGroupSet.Group this[int index] { get {int count = (int)this._object.getGroupsCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); return this._object.getGroups((UInt32)index);} set {int count = (int)this._object.getGroupsCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); this._object.setGroups((UInt32)index, value);} }
        }
        /// <summary>
        /// コライダーグループにコライダーを登録する時使用する情報
        /// </summary>
        [NativeType]
        public class ColliderInfo {
            /// <summary>
            /// 有効ならsimulation/queryにかかわる
            /// </summary>
            public extern Boolean Enabled {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
            /// <summary>
            /// ユーザーデータ
            /// </summary>
            public extern UserData UserData {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
            /// <summary>
            /// コライダー
            /// </summary>
            public extern Collider Collider {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        }
        /// <summary>
        /// GroupSetを構成するGroup
        /// 含んでいるコライダーのグループ
        /// </summary>
        [NativeType]
        public class Group {
            /// <summary>
            /// A public limit of 64 that callers can check JointNameA and JointNameB against before
            /// setting them; the setters are externs and do no managed length check.
            /// </summary>
            public const UInt32 MaxJointNameLength = 64;
            /// <summary>
            /// As at the set level, getColliderInfo and the obsolete getColliderInfos both read by
            /// UInt32 index, and the ColliderInfos wrapper calls the latter.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)] public extern ColliderGroupSet.ColliderInfo getColliderInfo(UInt32 index);
            [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::physics::ColliderGroupSet::Group::getColliderInfos() is deprecated. use wrapped property via::physics.Group.ColliderInfos instead.")] public extern ColliderGroupSet.ColliderInfo getColliderInfos(UInt32 index);
            /// <summary>
            /// Read at the start of every ColliderInfos wrapper operation and re-read after each
            /// resize to detect failure.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)] public extern UInt32 getColliderInfosCount();
            [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::physics::ColliderGroupSet::Group::setColliderInfos() is deprecated. use wrapped property via::physics.Group.ColliderInfos instead.")] public extern void setColliderInfos(UInt32 index, ColliderGroupSet.ColliderInfo value);
            /// <summary>
            /// Writing this is how the wrapper grows, shrinks or clears a group's collider list; an
            /// unchanged read-back count is treated as failure.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)] public extern void setColliderInfosCount(UInt32 value);
            /// <summary>
            /// Unlike ColliderGroupSet.updatePose, this one takes a GameObject argument.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)] public extern void updatePose(GameObject _gameObject);
            /// <summary>
            /// グループの持つ形状
            /// </summary>
            public extern Shape Shape {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
            /// <summary>
            /// ジョイントの名前A
            /// </summary>
            public extern String JointNameA {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
            /// <summary>
            /// ジョイントの名前B
            /// </summary>
            public extern String JointNameB {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
            /// <summary>
            /// このグループに含まれるコライダー数を返します
            /// </summary>
            public extern UInt32 NumColliderInfos {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
            /// <summary>
            /// バウンディングAABBを返します
            /// </summary>
            public extern AABB BoundingAabb {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
            /// <summary>
            /// The same pattern as Groups, one level down: a new wrapper over this group's collider
            /// entries is allocated on each access.
            /// </summary>
            public ColliderGroupSet.Group.WrappedArrayContainer_ColliderInfos ColliderInfos { get { return new ColliderGroupSet.Group.WrappedArrayContainer_ColliderInfos(this); } }
            /// <summary>
            /// Mirrors WrappedArrayContainer_Groups member for member, with getColliderInfos,
            /// setColliderInfos and the ColliderInfos count pair in place of the group accessors.
            /// The same grow-then-check and shift rules hold.
            /// </summary>
            public class WrappedArrayContainer_ColliderInfos : global::System.Collections.Generic.IList<ColliderGroupSet.ColliderInfo> {
                /// <summary>
                /// Fixed by the constructor; every member goes through this group reference.
                /// </summary>
                private ColliderGroupSet.Group _object;
                public WrappedArrayContainer_ColliderInfos(ColliderGroupSet.Group v) {this._object = v;}
                /// <summary>
                /// The count is read once, on the first MoveNext, and one getColliderInfos call is
                /// made per entry after that.
                /// </summary>
                public global::System.Collections.Generic.IEnumerator<ColliderGroupSet.ColliderInfo> GetEnumerator() {for(int length = (int)this._object.getColliderInfosCount(), i = 0; i < length; i++) yield return this._object.getColliderInfos((UInt32)i);}
                global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {return this.GetEnumerator();}
                /// <summary>
                /// Grows by one, checks the read-back count, then writes into slot count. An
                /// unchanged count throws before anything is written.
                /// </summary>
                public void Add(ColliderGroupSet.ColliderInfo item) {int count = (int)this._object.getColliderInfosCount(); this._object.setColliderInfosCount((UInt32)(count + 1)); if ((int)this._object.getColliderInfosCount() == count) throw new global::System.OutOfMemoryException(); this._object.setColliderInfos((UInt32)count, item);}
                /// <summary>
                /// The count != 0 test stops clearing an empty list, whose count stays 0, from
                /// being read as a failed resize.
                /// </summary>
                public void Clear() {int count = (int)this._object.getColliderInfosCount(); this._object.setColliderInfosCount(0); if (count != 0 && (int)this._object.getColliderInfosCount() == count) throw new global::System.OutOfMemoryException();}
                public Boolean Contains(ColliderGroupSet.ColliderInfo item) {return this.IndexOf(item) != -1;}
                /// <summary>
                /// dst[arrayIndex + i] receives entry i, so dst must have Count free slots from
                /// arrayIndex.
                /// </summary>
                public void CopyTo(ColliderGroupSet.ColliderInfo[] dst, int arrayIndex) {int index = 0; int length = (int)this._object.getColliderInfosCount(); for (int i = 0; i < length; i++) {dst[(arrayIndex + index++)] = this._object.getColliderInfos((UInt32)i);}}
                /// <summary>
                /// Removes the first reference match by shifting later entries down and nulling the
                /// tail slot. On a failed shrink the entries are shifted back and the item is
                /// restored before OutOfMemoryException is thrown. The method returns false with no match.
                /// </summary>
                public Boolean Remove(ColliderGroupSet.ColliderInfo item) {int length = (int)this._object.getColliderInfosCount(); for(int i = 0; i < length; i++) {if(item == this._object.getColliderInfos((UInt32)i)) {ColliderGroupSet.ColliderInfo hold = item; for(int i2 = i; i2 < length; i2++) {this._object.setColliderInfos((UInt32)i2, (i2 == length - 1) ? null : this._object.getColliderInfos((UInt32)(i2 + 1)));} this._object.setColliderInfosCount((UInt32)(length - 1)); if((int)this._object.getColliderInfosCount() == length) { for(int k = length - 2; k >= i; k--) {this._object.setColliderInfos((UInt32)(k + 1), this._object.getColliderInfos((UInt32)k));} this._object.setColliderInfos((UInt32)i, hold); throw new global::System.OutOfMemoryException(); } return true;}} return false;}
                /// <summary>
                /// The live native count, re-read on each access.
                /// </summary>
                public int Count {get {return (int)this._object.getColliderInfosCount();}}
                public Boolean IsReadOnly {get {return false;}}
                /// <summary>
                /// Linear scan with reference ==, returning the first match or -1.
                /// </summary>
                public int IndexOf(ColliderGroupSet.ColliderInfo item) {int length = (int)this._object.getColliderInfosCount(); for(int i = 0; i < length; i++) {if(item == this._object.getColliderInfos((UInt32)i)) {return i;}} return -1;}
                /// <summary>
                /// Grows first, shifts entries from the tail down to index, then writes item at
                /// index; a failed grow throws before any entry moves.
                /// </summary>
                public void Insert(int index, ColliderGroupSet.ColliderInfo item) {int count = (int)this._object.getColliderInfosCount(); this._object.setColliderInfosCount((UInt32)(count + 1)); if ((int)this._object.getColliderInfosCount() == count) throw new global::System.OutOfMemoryException(); for(int i = count - 1; i >= index; i--) {this._object.setColliderInfos((UInt32)(i + 1), this._object.getColliderInfos((UInt32)i));} this._object.setColliderInfos((UInt32)index, item);}
                /// <summary>
                /// Deletes the element at that exact slot and shifts later entries down. A failed
                /// shrink rolls the shift back and throws.
                /// </summary>
                public void RemoveAt(int index) {int count = (int)this._object.getColliderInfosCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); ColliderGroupSet.ColliderInfo hold = this._object.getColliderInfos((UInt32)index); for(int i2 = index; i2 < count; i2++) {this._object.setColliderInfos((UInt32)i2, (i2 == count - 1) ? null : this._object.getColliderInfos((UInt32)(i2 + 1)));} this._object.setColliderInfosCount((UInt32)(count - 1)); if((int)this._object.getColliderInfosCount() == count) { for(int k = count - 2; k >= index; k--) {this._object.setColliderInfos((UInt32)(k + 1), this._object.getColliderInfos((UInt32)k));} this._object.setColliderInfos((UInt32)index, hold); throw new global::System.OutOfMemoryException(); }}
                /// <summary>
                /// The bounds check against the live count comes before the UInt32 cast, so
                /// negative indexes are rejected rather than wrapped.
                /// </summary>
                public ColliderGroupSet.ColliderInfo this[int index] { get {int count = (int)this._object.getColliderInfosCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); return this._object.getColliderInfos((UInt32)index);} set {int count = (int)this._object.getColliderInfosCount(); if (index < 0 || index >= count) throw new global::System.ArgumentOutOfRangeException(); this._object.setColliderInfos((UInt32)index, value);} }
            }
        }
    }
}
