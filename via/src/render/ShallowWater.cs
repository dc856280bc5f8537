/*
 * Exposes a native-backed RenderEntity and presents its native material-parameter array as an
 * IList<MaterialParam>. The nested wrapper keeps only a reference to its owner: every operation
 * reads getMaterialParamCount, resizes with setMaterialParamCount and reaches slots through
 * getMaterialParam and setMaterialParam. Growing resizes before writing and shrinking resizes
 * after shifting. A count that reads back unchanged counts as out of memory, and Remove and
 * RemoveAt restore the slots before throwing.
 */
using via.attribute;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;

namespace via.render
{
    [NativeType]
    public class ShallowWater : RenderEntity
    {
        /// <summary>
        /// Each read builds a new wrapper around this object. The wrapper holds no copy of the
        /// list, so two wrappers see the same native data and a change made through one shows in
        /// the other.
        /// </summary>
        public WrappedArrayContainer_MaterialParam MaterialParam { get { return new WrappedArrayContainer_MaterialParam(this); } }
        public class WrappedArrayContainer_MaterialParam : IList<MaterialParam>
        {
        #region Enumerable Interface

        /// <summary>
        /// Reads the count once at the start, then yields getMaterialParam(i) for i = 0 up to count
        /// - 1 in order; a count changed during enumeration does not move the loop's end.
        /// </summary>
        public IEnumerator<MaterialParam> GetEnumerator()
        {
            for (int length = (int)_object.getMaterialParamCount(), i = 0; i < length; i++)
            {
                yield return _object.getMaterialParam((ulong)i);
            }
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        
        #endregion
        #region Collection Interface

        /// <summary>
        /// Grows the native count by one first so that slot length exists, then writes item there:
        /// with 3 entries the count goes to 4 and item lands at index 3. If the count reads back
        /// unchanged, the resize failed and it throws OutOfMemoryException before any slot is
        /// written.
        /// </summary>
        public void Add(MaterialParam item)
        {
            int length = (int)_object.getMaterialParamCount();
            _object.setMaterialParamCount((ulong)(length + 1));
            if ((int)_object.getMaterialParamCount() == length)
            {
                throw new OutOfMemoryException();
            }

            _object.setMaterialParam((ulong)length, item);
        }

        /// <summary>
        /// Sets the count to 0 and throws only when the list was non-empty and the count still
        /// reads back the old value, so clearing an empty list never throws.
        /// </summary>
        public void Clear()
        {
            int length = (int)_object.getMaterialParamCount();
            _object.setMaterialParamCount(0);
            if (length != 0 && (int)_object.getMaterialParamCount() == length)
            {
                throw new OutOfMemoryException();
            }
        }

        /// <summary>
        /// Matching goes through IndexOf and is by reference, so a different MaterialParam object
        /// with the same contents is not found.
        /// </summary>
        public bool Contains(MaterialParam item) { return IndexOf(item) != -1; }

        /// <summary>
        /// Copies Count entries into dst starting at arrayIndex. dst must have room for all of
        /// them, because the loop does no bounds check of its own and array indexing throws
        /// IndexOutOfRangeException otherwise.
        /// </summary>
        public void CopyTo(MaterialParam[] dst, int arrayIndex)
        {
            int dst_offset = 0;
            for (int length = (int)_object.getMaterialParamCount(), i = 0; i < length ; i++, dst_offset++)
                dst[arrayIndex + dst_offset] = _object.getMaterialParam((ulong)i);
        }

        /// <summary>
        /// Removes only the first reference-equal entry and returns false if none matches. It
        /// shifts the later entries down one slot, nulls the last slot, then shrinks the count: [a,
        /// b, c] minus b becomes [a, c, null] and the count drops to 2. If the count does not
        /// change, it undoes the shift and throws OutOfMemoryException.
        /// </summary>
        public bool Remove(MaterialParam item)
        {
            int length = (int)_object.getMaterialParamCount();
            for (int i = 0; i < length; ++i)
            {
                if (ReferenceEquals(item, _object.getMaterialParam((ulong)i)))
                {
                    MaterialParam tmp_item = item;
                    for (int j = i; j < length ; ++j)
                        _object.setMaterialParam((ulong)j, (j != length - 1) ? _object.getMaterialParam((ulong)j + 1) : null);
                    
                    _object.setMaterialParamCount((ulong)(length - 1));
                    if ((int)_object.getMaterialParamCount() != length)
                        return true;
                    
                    // With the count still at length, this loop moves the entries back up from the
                    // end, staying within the last valid slot.
                    for (int j = length - 2; j >= i; --j)
                        _object.setMaterialParam(((ulong)j + 1), _object.getMaterialParam((ulong)j));
                    
                    // In the example, the upward shift leaves [a, c, c]; writing the item back at
                    // i restores [a, b, c] before the throw.
                    _object.setMaterialParam((ulong)i, tmp_item);
                    throw new OutOfMemoryException();
                }
            }
            
            return false;
        }

        public int Count { get {  return (int)_object.getMaterialParamCount(); } }

        public bool IsReadOnly { get { return false; } }

        #endregion
        #region List Interface

        /// <summary>
        /// Returns the first index whose entry is the same object as item, or -1. A null item
        /// matches the first null slot, because ReferenceEquals(null, null) is true.
        /// </summary>
        public int IndexOf(MaterialParam item)
        {
            for (int length = (int)_object.getMaterialParamCount(), list_index = 0; list_index < length ; ++list_index)
            {
                if (ReferenceEquals(item, _object.getMaterialParam((ulong)list_index)))
                {
                    return list_index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Grows the count before shifting so the new last slot exists, then moves entries from the
        /// old end down to index up one slot and writes item at index. For [a, b] with x inserted
        /// at 0, the count becomes 3, then slot 2 = b, slot 1 = a and slot 0 = x. An index equal to
        /// the old count appends, because the shift loop runs zero times. A failed grow throws
        /// OutOfMemoryException with nothing moved.
        /// </summary>
        public void Insert(int index, MaterialParam item)
        {
            int length = (int)_object.getMaterialParamCount();
            _object.setMaterialParamCount((ulong)(length + 1));
            if ((int)_object.getMaterialParamCount() == length)
            {
                throw new OutOfMemoryException();
            }

            for (int i = length - 1; i >= index; --i)
            {
                _object.setMaterialParam((ulong)i + 1, _object.getMaterialParam((ulong)i));
            }
            _object.setMaterialParam((ulong)index, item);
        }

        public void RemoveAt(int index)
        {
            int length = (int)_object.getMaterialParamCount();
            // Rejects index < 0 or index >= count, so an empty list rejects every index.
            if (index < 0 || index >= length)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            // Removes the entry at index itself, even if the same object appears earlier.
            MaterialParam tmp_item = _object.getMaterialParam((ulong)index);
            // Uses the same shift, shrink and undo-on-failure sequence as Remove, with index in
            // place of the searched slot.
            for (int j = index; j < length ; ++j)
                _object.setMaterialParam((ulong)j, (j != length - 1) ? _object.getMaterialParam((ulong)j + 1) : null);

            _object.setMaterialParamCount((ulong)(length - 1));
            if ((int)_object.getMaterialParamCount() != length)
                return;

            for (int j = length - 2; j >= index; --j)
                _object.setMaterialParam(((ulong)j + 1), _object.getMaterialParam((ulong)j));

            _object.setMaterialParam((ulong)index, tmp_item);
            throw new OutOfMemoryException();
        }

        /// <summary>
        /// Both accessors check index against the live native count before reaching the slot. The
        /// setter replaces one slot and never changes the count.
        /// </summary>
        public MaterialParam this[int index]
        {
            get
            {
                int length = (int)_object.getMaterialParamCount();
                if (index < 0 || index >= length)
                {
                    throw new ArgumentOutOfRangeException();
                }

                return _object.getMaterialParam((ulong)index);
            }
            set
            {
                int length = (int)_object.getMaterialParamCount();
                if (index < 0 || index >= length)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _object.setMaterialParam((ulong)index, value);
            }
        }

        #endregion
            /// <summary>
            /// The ShallowWater whose material-parameter array every wrapper member reads and
            /// writes; it is set only by the constructor.
            /// </summary>
            private ShallowWater _object;
            public WrappedArrayContainer_MaterialParam(ShallowWater v) { _object = v; }
        }

        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern float getMaterialFloat(uint var_idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Float4 getMaterialFloat4(uint var_idx);

        /// <summary>
        /// Marked Obsolete for direct callers, but the MaterialParam wrapper calls this and
        /// setMaterialParam for every slot access.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::render::ShallowWater::getMaterialParam() is deprecated. use wrapped property via::render.ShallowWater.MaterialParam instead.")]
        public extern MaterialParam getMaterialParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getMaterialParamCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getMaterialTextureIndex(uint texture_hash);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getMaterialTextureName(uint texture_idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getMaterialVariableIndex(uint variable_hash);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getMaterialVariableName(uint variable_idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getMaterialVariableType(uint variable_hash);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMaterialFloat(uint var_idx, float value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMaterialFloat4(uint var_idx, Float4 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::render::ShallowWater::setMaterialParam() is deprecated. use wrapped property via::render.ShallowWater.MaterialParam instead.")]
        public extern void setMaterialParam(ulong index, MaterialParam value);

        /// <summary>
        /// The only resize call. The wrapper's Add, Insert, Clear, Remove and RemoveAt detect a
        /// failed resize by reading getMaterialParamCount back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMaterialParamCount(ulong count);

        #endregion

        #region Properties

        public extern ShallowWaterRenderingMode RenderingMode { get; set; }

        public extern ShallowWaterRenderingPriority RenderingPriority { get; set; }

        public extern float TessFactor { get; set; }

        public extern float TessAttenuationRadius { get; set; }

        public extern Size TileCount { get; set; }

        public extern Uint2 SimulationGrid { get; set; }

        public extern Color Color { get; set; }

        public extern float Fresnel { get; set; }

        public extern float VelocityFieldScale { get; set; }

        public extern float HeightBlend { get; set; }

        public extern float HeightFieldTiling { get; set; }

        public extern float VelocityBoost { get; set; }

        public extern float DensityBoost { get; set; }

        public extern float Dissipation { get; set; }

        public extern float BoundaryDissipationRate { get; set; }

        public extern Color ProjectionColor { get; set; }

        public extern float Refraction { get; set; }

        public extern float Damping { get; set; }

        public extern float WaterColorBlend { get; set; }

        public extern float WaterNormalBlend { get; set; }

        public extern uint AffectedId { get; set; }

        public extern bool DebugDraw { get; set; }

        public extern bool UseCulling { get; set; }

        public extern string MaterialName { get; }

        public extern uint MaterialVariableNum { get; }

        public extern uint MaterialTextureNum { get; }

        #endregion
    }
}
