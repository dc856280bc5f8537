/*
 * Exposes engine-side navigation filter data to script code as thin wrappers, and every member is
 * a native call except the list views. A FilterSet holds an ordered array of FilterInfo entries,
 * each an attribute that the path search treats as a cost, a blocker or a walkable area. The
 * nested WrappedArrayContainer_Filters classes turn the native count-and-index accessors into
 * IList. They read the count afresh on every call and keep no state beyond the owner reference.
 * The FilterSet view edits in place, while the FilterSetHandle view only reads.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.Contracts;
using System.Collections.Generic;
using via;
using via.attribute;
using via.navigation;
using via.render;
using via.timeline;

namespace via.navigation {
/// <summary>
/// Base for named attributes; both properties and name() are native calls, and FilterInfo adds the
/// search-specific settings on top.
/// </summary>
[NativeType]
public class AttributeInfo {
    // @property
    public extern Boolean Enabled {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    // @property
    public extern string Name {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern string name();
}
/// <summary>
/// Attribute filter used in path search. The Type field selects how the attribute is handled.
/// </summary>
[NativeType]
public class FilterInfo : AttributeInfo {
    /// <summary>
    /// Values are explicit Int32 codes passed to and from the native Type property, so renumbering
    /// them changes what the engine receives.
    /// </summary>
    [NativeType]
    public enum FilterType : Int32 {
        Cost = 0,
        NotWalkable = 1,
        Walkable = 2,
    }
    /// <summary>
    /// Read and written only through getTraceDestination and setTraceDestination, not through a
    /// property.
    /// </summary>
    [NativeType]
    public enum TraceDestination : Int32 {
        Optimize = 0,
        PortalCenter = 1,
    }
    // @property
    public extern FilterType Type {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    // @property
    public extern float Cost {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    // @property
    public extern Boolean NotifyAround {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    // @property
    public extern float NotifyDistance {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern TraceDestination getTraceDestination();
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void setTraceDestination(TraceDestination dest);
}
/// <summary>
/// Ordered set of filters. The Filters wrapper is the editable view.
/// </summary>
[NativeType]
public class FilterSet {
    // @property (list<FilterInfo>)
    public FilterSet.WrappedArrayContainer_Filters Filters {
        // Builds a new wrapper on every get; each wrapper holds only this FilterSet, so any number
        // of them see the same native array and none caches entries.
        get { return new FilterSet.WrappedArrayContainer_Filters(this); }
    }
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void clearFilters();
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::FilterSet::getFilters() is deprecated. use wrapped property via::navigation.FilterSet.Filters instead.")]
    public extern FilterInfo getFilters(UInt32 index);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::FilterSet::setFilters() is deprecated. use wrapped property via::navigation.FilterSet.Filters instead.")]
    public extern void setFilters(UInt32 index, FilterInfo filter_ptr);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern UInt32 getFiltersCount();
    /// <summary>
    /// Every grow or shrink done by the wrapper goes through this call, and the wrapper detects a
    /// refused resize only by reading the count back unchanged.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void setFiltersCount(UInt32 cnt);
    /// <summary>
    /// Editable IList over the native filter array. Count and content changes go to the native side
    /// straight away.
    /// </summary>
    public class WrappedArrayContainer_Filters : IList<FilterInfo> {
        /// <summary>
        /// Set once by the constructor; with a null owner every list member throws
        /// NullReferenceException on first use.
        /// </summary>
        private FilterSet _object = null;

        public WrappedArrayContainer_Filters(FilterSet v) {
            _object = v;
        }

        /// <summary>
        /// The count is read once when enumeration starts, so filters appended during the loop are
        /// not visited.
        /// </summary>
        public IEnumerator<FilterInfo> GetEnumerator() {
            int count = (int)_object.getFiltersCount();
            for (int i = 0; i < count; ++i) {
                yield return _object.getFilters((UInt32)i);
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// Grows the native array by one and writes item into the new last slot, so with count 2
        /// the count becomes 3 and item lands at index 2. If the count is unchanged after the
        /// resize, that is treated as allocation failure and nothing is written.
        /// </summary>
        public void Add(FilterInfo item) {
            UInt32 count = _object.getFiltersCount();
            _object.setFiltersCount(count+1);
            if (_object.getFiltersCount() == count) throw new OutOfMemoryException();
            _object.setFilters(count, item);
        }
        /// <summary>
        /// On an empty set the resize changes nothing and never throws, while a non-empty set that
        /// keeps its count throws OutOfMemoryException.
        /// </summary>
        public void Clear() {
            UInt32 count = _object.getFiltersCount();
            _object.setFiltersCount(0);
            if (count != 0 && _object.getFiltersCount() == count) throw new OutOfMemoryException();
        }
        public Boolean Contains(FilterInfo item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// Copies entries in order from arrayIndex on, with no up-front size check, so a too-short
        /// dst throws IndexOutOfRangeException partway through with earlier slots already written.
        /// </summary>
        public void CopyTo(FilterInfo[] dst, int arrayIndex) {
            int dstOffset = 0;
            int length = (int)_object.getFiltersCount();
            for (int i = 0; i < length; i++) {
                dst[arrayIndex+dstOffset] = _object.getFilters((UInt32)i);
                dstOffset++;
            }
        }
        /// <summary>
        /// Removes only the first slot holding this exact instance, and null matches a null slot.
        /// For count 3 with a match at 1, slot 1 gets old slot 2, slot 2 gets null, and the count
        /// becomes 2.
        /// </summary>
        public Boolean Remove(FilterInfo item) { // Object identity based.
            UInt32 count = _object.getFiltersCount();
            for (int i = 0; i < count; i++) {
                if (object.ReferenceEquals(item, _object.getFilters((UInt32)i))) {
                    FilterInfo removed = item;
                    for (int j = i; j < count; j++) {
                        // Shifts later filters down and writes null into the last slot before the
                        // count is shrunk.
                        _object.setFilters((UInt32)j, j == count - 1 ? null : _object.getFilters((UInt32)(j+1)));
                    }
                    _object.setFiltersCount(count-1);
                    // If the shrink failed, the shift is undone and the removed filter put back at
                    // i before throwing.
                    if (_object.getFiltersCount() == count) {
                        // Rollback for the same case: j runs from 1 down to 1, copying slot 1 back
                        // into slot 2, and then slot 1 gets the removed filter again, which
                        // restores the original order.
                        for (int j = (int)count - 2; j >= i; j--) {
                            _object.setFilters((UInt32)(j+1), _object.getFilters((UInt32)j));
                        }
                        _object.setFilters((UInt32)i, removed); throw new OutOfMemoryException();
                    }
                    return true;
                }
            }
            return false;
        }
        public int Count {
            get { return (int)_object.getFiltersCount(); }
        }
        public Boolean IsReadOnly {
            get { return false; }
        }
        /// <summary>
        /// Returns the first index whose entry is the same instance as item, or -1; a distinct
        /// FilterInfo object is not found even if its settings match.
        /// </summary>
        public int IndexOf(FilterInfo item) { // Object identity based.
            int length = (int)_object.getFiltersCount();
            for (int i = 0; i < length; i++) {
                if (object.ReferenceEquals(item, _object.getFilters((UInt32)i))) {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// The count is grown before anything moves, so a refused grow throws with no slot changed.
        /// For count 2 and index 0, the count becomes 3, slot 2 gets slot 1, slot 1 gets slot 0,
        /// and slot 0 gets item. With index equal to the old count the loop does not run and this
        /// acts like Add.
        /// </summary>
        public void Insert(int index, FilterInfo item) {
            UInt32 count = _object.getFiltersCount();
            _object.setFiltersCount(count+1);
            if (_object.getFiltersCount() == count) throw new OutOfMemoryException();
            // Copies from the end backwards so each slot is read before it is overwritten. The
            // index itself is never checked against the count.
            for (int i = (int)count - 1; i >= index; i--) {
                _object.setFilters((UInt32)(i+1), _object.getFilters((UInt32)i));
            }
            _object.setFilters((UInt32)index, item);
        }
        /// <summary>
        /// Unlike Insert, this checks the index against the live count first. For count 3 and index
        /// 0, the slots become old 1, old 2, null, and the count becomes 2.
        /// </summary>
        public void RemoveAt(int index) {
            int count = (int)_object.getFiltersCount();
            if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
            // Removes the filter at index by shifting the tail down one place.
            FilterInfo removed = _object.getFilters((UInt32)index);
            for (int j = index; j < count; j++) {
                _object.setFilters((UInt32)j, j == count - 1 ? null : _object.getFilters((UInt32)(j+1)));
            }
            _object.setFiltersCount((UInt32)(count-1));
            if (_object.getFiltersCount() == (UInt32)count) {
                // If the shrink is refused, slots are shifted back up from the end and the saved
                // filter is put back. For count 3 and index 0, j=2 copies slot 1 to slot 2, j=1
                // copies slot 0 to slot 1, and slot 0 gets the removed filter.
                for (int j = count - 1; j > index; j--) {
                    _object.setFilters((UInt32)j, _object.getFilters((UInt32)(j-1)));
                }
                _object.setFilters((UInt32)index, removed); throw new OutOfMemoryException();
            }
        }
        /// <summary>
        /// Both accessors check the index against the count read on this call, so an index that was
        /// valid before another wrapper resized the set can throw ArgumentOutOfRangeException.
        /// </summary>
        public FilterInfo this[int index] {
            get {
                int count = (int)_object.getFiltersCount();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                return _object.getFilters((UInt32)index);
            }
            set {
                int count = (int)_object.getFiltersCount();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                _object.setFilters((UInt32)index, value);
            }
        }
    }
}
/// <summary>
/// Handle to a filter set. The Filters view here is read-only even though setFiltersCount is
/// exposed.
/// </summary>
[NativeType]
public class FilterSetHandle {
    // @property (list<FilterInfo>, readOnly)
    public FilterSetHandle.WrappedArrayContainer_Filters Filters {
        // As with FilterSet, each access returns a new view bound to this handle.
        get { return new FilterSetHandle.WrappedArrayContainer_Filters(this); }
    }
    // @property
    public extern FilterSet FilterSet {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern Boolean HandleValid {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void clearFilterHandle();
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::FilterSetHandle::getFilters() is deprecated. use wrapped property via::navigation.FilterSetHandle.Filters instead.")]
    public extern FilterInfo getFilters(UInt32 index);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern UInt32 getFiltersCount();
    /// <summary>
    /// Because this stays callable, the count seen by the read-only view can still change between
    /// calls.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void setFiltersCount(UInt32 cnt);
    /// <summary>
    /// Read-only IList over the handle's filters. Every mutator throws NotSupportedException.
    /// </summary>
    public class WrappedArrayContainer_Filters : IList<FilterInfo> {
        private FilterSetHandle _object = null;

        public WrappedArrayContainer_Filters(FilterSetHandle v) {
            _object = v;
        }

        /// <summary>
        /// Like the editable view, it takes the count once at the start and then fetches each entry
        /// by index.
        /// </summary>
        public IEnumerator<FilterInfo> GetEnumerator() {
            int count = (int)_object.getFiltersCount();
            for (int i = 0; i < count; ++i) {
                yield return _object.getFilters((UInt32)i);
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        public void Add(FilterInfo item) {
            throw new NotSupportedException();
        }
        public void Clear() {
            throw new NotSupportedException();
        }
        public Boolean Contains(FilterInfo item) {
            return IndexOf(item) != -1;
        }
        public void CopyTo(FilterInfo[] dst, int arrayIndex) {
            int dstOffset = 0;
            int length = (int)_object.getFiltersCount();
            for (int i = 0; i < length; i++) {
                dst[arrayIndex+dstOffset] = _object.getFilters((UInt32)i);
                dstOffset++;
            }
        }
        public Boolean Remove(FilterInfo item) {
            throw new NotSupportedException();
        }
        public int Count {
            get { return (int)_object.getFiltersCount(); }
        }
        public Boolean IsReadOnly {
            get { return true; }
        }
        /// <summary>
        /// Compares by reference, so a separately obtained wrapper of the same filter may give -1.
        /// </summary>
        public int IndexOf(FilterInfo item) { // Object identity based.
            int length = (int)_object.getFiltersCount();
            for (int i = 0; i < length; i++) {
                if (object.ReferenceEquals(item, _object.getFilters((UInt32)i))) {
                    return i;
                }
            }
            return -1;
        }
        public void Insert(int index, FilterInfo item) {
            throw new NotSupportedException();
        }
        public void RemoveAt(int index) {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Reads are bounds-checked against the live count, and the setter throws
        /// NotSupportedException for every index, even one out of range.
        /// </summary>
        public FilterInfo this[int index] {
            get {
                int count = (int)_object.getFiltersCount();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                return _object.getFilters((UInt32)index);
            }
            set {
                throw new NotSupportedException();
            }
        }
    }
}
}
