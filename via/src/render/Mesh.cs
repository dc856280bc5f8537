/*
 * Exposes a natively implemented mesh component: rendering flags, LOD and streaming settings,
 * bounding volumes and per-material variables are InternalCall externs, so their state lives on
 * the native object. Indexed native accessors for material names, material parameters and
 * parts-enable flags are wrapped by three nested IList adapters, returned by MaterialNames,
 * Materials and PartsEnable. Each adapter holds only a reference to the mesh and reads the native
 * count again on every call. Growing or shrinking goes through the count setter first, and a count
 * that reads back unchanged is reported as OutOfMemoryException.
 */
namespace via.render
{
	using System;
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// mesh component.
	/// </summary>
	[via.attribute.NativeType]
	public class Mesh : via.Component
	{
		
		/// <summary> applyStreamingPriority </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void applyStreamingPriority(
			uint streamingPriority
		);
		
		/// <summary> Draw the AABB (for debugging).</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void drawAABB();
		
		/// <summary> Draw selection.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void drawSelection();
		
		/// <summary> flush pipeline resource table</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void flushPipelineResourceTable();
		
		/// <summary> get the current bounding volume.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void getBoundingVolume(
			ref AABB bv
		);
		
		/// <summary> getMaterialBool </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool getMaterialBool(
			uint mtr_idx,
			uint var_idx
		);
		
		/// <summary> getMaterialFloat </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern float getMaterialFloat(
			uint mtr_idx,
			uint var_idx
		);
		
		/// <summary> getMaterialFloat4 </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern Float4 getMaterialFloat4(
			uint mtr_idx,
			uint var_idx
		);
		
		/// <summary> getMaterialIndex </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getMaterialIndex(
			uint name_hash
		);
		
		/// <summary> getMaterialName
		/// get via.render.Mesh.MaterialNames insted.</summary>
		[System.Obsolete("method via::render::Mesh::getMaterialName() is deprecated. use wrapped property via::render.Mesh.MaterialNames instead.", false)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern string getMaterialName(
			uint mtr_idx
		);
		
		/// <summary> getMaterialParam
		/// get via.render.Mesh.Materials insted.</summary>
		[System.Obsolete("method via::render::Mesh::getMaterialParam() is deprecated. use wrapped property via::render.Mesh.Materials instead.", false)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern MaterialParam getMaterialParam(
			ulong index
		);
		
		/// <summary> getMaterialTextureIndex </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getMaterialTextureIndex(
			uint mtr_idx,
			uint texture_hash
		);
		
		/// <summary> getMaterialTextureName </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern string getMaterialTextureName(
			uint mtr_idx,
			uint texture_idx
		);
		
		/// <summary> getMaterialTextureNum </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getMaterialTextureNum(
			uint mtr_idx
		);
		
		/// <summary> getMaterialVariableIndex </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getMaterialVariableIndex(
			uint mtr_idx,
			uint variable_hash
		);
		
		/// <summary> getMaterialVariableName </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern string getMaterialVariableName(
			uint mtr_idx,
			uint variable_idx
		);
		
		/// <summary> getMaterialVariableNum </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getMaterialVariableNum(
			uint mtr_idx
		);
		
		/// <summary> getMaterialVariableType </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern uint getMaterialVariableType(
			uint mtr_idx,
			uint variable_hash
		);
		
		/// <summary> getPartsEnable
		/// get via.render.Mesh.PartsEnable insted.</summary>
		[System.Obsolete("method via::render::Mesh::getPartsEnable() is deprecated. use wrapped property via::render.Mesh.PartsEnable instead.", false)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool getPartsEnable(
			ulong prts_idx
		);
		
		/// <summary> get size of partsEnable array.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern ulong getPartsEnableCount();
		
		/// <summary> hasNoBoundingTranform </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool hasNoBoundingTranform();
		
		/// <summary> loadStreamingTexture </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void loadStreamingTexture(
			uint streamingPriority
		);
		
		/// <summary> preUpdateFrame </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool preUpdateFrame(
			mat4 worldMatrix
		);
		
		/// <summary> setMaterialBool </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setMaterialBool(
			uint mtr_idx,
			uint var_idx,
			bool value
		);
		
		/// <summary> setMaterialFloat </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setMaterialFloat(
			uint mtr_idx,
			uint var_idx,
			float value
		);
		
		/// <summary> setMaterialFloat4 </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setMaterialFloat4(
			uint mtr_idx,
			uint var_idx,
			Float4 value
		);
		
		/// <summary> setMaterialParam
		/// set via.render.Mesh.Materials insted.</summary>
		[System.Obsolete("method via::render::Mesh::setMaterialParam() is deprecated. use wrapped property via::render.Mesh.Materials instead.", false)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setMaterialParam(
			ulong index,
			MaterialParam value
		);
		
		/// <summary> setPartsEnable
		/// set <see cref="via.render.Mesh.PartsEnable"/> insted.</summary>
		[System.Obsolete("method via::render::Mesh::setPartsEnable() is deprecated. use wrapped property via::render.Mesh.PartsEnable instead.", false)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setPartsEnable(
			ulong prts_idx,
			bool enable
		);
		
		/// <summary> set size of partsEnable array.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setPartsEnableCount(
			ulong size
		);
		
		/// <summary> updatableMaterial </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool updatableMaterial();
		
		/// <summary> update the current bounding volume.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void updateBoundingBox();
		
		/// <summary> updateCacheStatus </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void updateCacheStatus(
			bool transformUpdated
		);
		
		/// <summary> updateInstanceKey</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void updateInstanceKey();
		
		/// <summary> updateLodFactor</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void updateLodFactor();
		
		/// <summary> updateMaterial</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void updateMaterial();
		
		/// <summary> updateToDraw</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void updateToDraw();
		
		/// <summary> get set enabled</summary>
		public extern bool Enabled{
			// This read-write switch is held by the native component. Nothing in this class reads
			// it, so the wrappers below still reach material and parts data while it is false.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set occlusion culling</summary>
		public extern bool OcclusionCulling{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set occluder</summary>
		public extern bool Occluder{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set occluder by lod</summary>
		public extern byte OccluderByLod{
			// Typed as a byte, so managed code can assign only values 0 to 255. It is separate
			// from the bool Occluder above.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> FrustumCulling</summary>
		public extern bool FrustumCulling{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DrawVoxelize</summary>
		public extern bool DrawVoxelize{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DrawEnvmap</summary>
		public extern bool DrawEnvmap{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DrawShadowCast</summary>
		public extern bool DrawShadowCast{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> ShadowCastMode</summary>
		public extern ShadowCastMode ShadowCastMode{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get Instancing</summary>
		public extern bool Instancing{
			// Getter only, like EnabledInstancing further down. They are two distinct native
			// reads, and no managed code relates them.
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> get set drawDefault</summary>
		public extern bool DrawDefault{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set IgnoreDepth</summary>
		public extern bool IgnoreDepth{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> ViewSpaceScaling</summary>
		public extern bool ViewSpaceScaling{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DrawFarCascadeShadowCast</summary>
		public extern bool DrawFarCascadeShadowCast{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get dynamicMesh</summary>
		public extern bool DynamicMesh{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> get set decalReciveMode</summary>
		public extern DecalReciveMode DecalReciveMode{
			// This mode is settable, while DecalRecive below is read-only. Managed code never
			// derives one from the other.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DecalRecive</summary>
		public extern bool DecalRecive{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> mesh isMeshReady</summary>
		public extern bool MeshReady{
			// MeshReady and MaterialReady are read-only. The material wrappers below do not check
			// either one before calling the native accessors.
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> material isMaterialReady</summary>
		public extern bool MaterialReady{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> get set streamingPriority</summary>
		public extern uint StreamingPriority{
			// The stored priority is a separate native value from the argument passed to
			// applyStreamingPriority or loadStreamingTexture. Managed code does not pass one
			// through to the other.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> meshDecalPriority</summary>
		public extern uint MeshDecalPriority{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> LodMode</summary>
		public extern LodMode LodMode{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set LodLevel</summary>
		public extern uint LodLevel{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set ShadowLodMode</summary>
		public extern LodMode ShadowLodMode{
			// ShadowLodMode reuses the LodMode enum, so the same named values apply to shadow and
			// ordinary LOD selection. Each is stored in its own property.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> shadowLodLevel</summary>
		public extern uint ShadowLodLevel{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get materialLinked</summary>
		public extern bool MaterialLinked{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> enabledInstancing</summary>
		public extern bool EnabledInstancing{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> TransparentBias</summary>
		public extern float TransparentBias{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DrawAABB</summary>
		public extern bool DrawAABB{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get set drawOccluder</summary>
		public extern bool DrawOccluder{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DebugDisableShadowModelShadow</summary>
		public extern bool DebugDisableShadowModelShadow{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get size of materialArray.</summary>
		public extern uint MaterialNum{
			// This read-only count bounds every index used by MaterialNames. Because it has no
			// setter, that wrapper cannot grow or shrink, and its mutators throw.
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> MaterialParamCount</summary>
		public extern ulong MaterialParamCount{
			// Unlike MaterialNum, this count is settable. The Materials wrapper grows and shrinks
			// its list by assigning the count and reading it back. The two counts are never
			// compared in managed code.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get ChannelNameHash array.</summary>
		public extern uint[] ChannelNameHash{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> ChannelWeightList</summary>
		public extern float[] ChannelWeightList{
			// Set as a whole array. This class offers no per-index setter for the weights.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> ModelLocalAABB</summary>
		public extern AABB ModelLocalAABB{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> WorldAABB</summary>
		public extern AABB WorldAABB{
			// Getter only. getBoundingVolume and updateBoundingBox above are separate native
			// calls, and this property does not invoke them from managed code.
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> get SkinningMesh</summary>
		public extern bool SkinningMesh{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> BlendShapeMesh</summary>
		public extern bool BlendShapeMesh{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> NormalsRecalculation</summary>
		public extern bool NormalsRecalculation{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> JunctionCorrection</summary>
		public extern bool JunctionCorrection{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> get Cachable</summary>
		public extern bool Cachable{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> get readyToDraw</summary>
		public extern bool ReadyToDraw{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> get viewable</summary>
		public extern bool Viewable{
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary> get instanceKeyUpdated</summary>
		public extern bool InstanceKeyUpdated{
			// Read-only flag that sits next to updateInstanceKey. Managed code does not call that
			// method when reading the flag.
			[MethodImpl(MethodImplOptions.InternalCall)]get;		}
		
		/// <summary>
		/// wrapped reference container of via.render.Mesh.getMaterialName()
		/// </summary>
		public WrappedArrayContainer_MaterialNames MaterialNames
		{
			get
			{
				// A new adapter is built on every read. It holds only the mesh reference, so it is
				// cheap, and two reads return different objects that see the same native names.
				return new  WrappedArrayContainer_MaterialNames(this);
			}
		}
		
		/// <summary>
		/// wrapped Materials container of via.render.Mesh.getMaterialParam()
		/// </summary>
		public WrappedArrayContainer_Materials Materials
		{
			get
			{
				// Same pattern: each read returns a fresh view over the mesh's material
				// parameters, and edits made through it go straight to the native array.
				return new  WrappedArrayContainer_Materials(this);
			}
		}
		
		/// <summary>
		/// wrapped partsEnable container of via.render.Mesh.getPartsEnable()
		/// </summary>
		public WrappedArrayContainer_PartsEnable PartsEnable
		{
			get
			{
				// Fresh view over the parts flags. Its count comes from getPartsEnableCount rather
				// than from a property.
				return new  WrappedArrayContainer_PartsEnable(this);
			}
		}
		
		/// <summary>
		/// Read-only IList over material names, indexed from zero up to MaterialNum minus one, with
		/// each name fetched by its own native call.
		/// </summary>
		public class WrappedArrayContainer_MaterialNames : System.Collections.Generic.IList<System.String>
		{
			/// <summary>
			/// The only state is the mesh this view reads from. No names are cached, so every
			/// member sees the current count and values.
			/// </summary>
			private via.render.Mesh _object;
			public WrappedArrayContainer_MaterialNames(via.render.Mesh v)
			{
				_object = v;		
			}
			
			public System.Collections.Generic.IEnumerator<System.String> GetEnumerator()
			{
				// As an iterator, this body runs on the first MoveNext, so the count is taken
				// then, not when GetEnumerator returns. A change to the count during the loop is
				// not picked up.
				int length = (int)_object.MaterialNum;
				for (int i = 0; i < length; i++)
				{
					// Each yield performs one native name lookup. i never goes negative, so the
					// uint cast keeps its value.
					yield return _object.getMaterialName((uint) i);
				}
			}
			
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				// Non-generic enumeration forwards to the typed iterator, so both yield the same
				// sequence.
				return GetEnumerator();
			}
			

			/// <summary>
			/// Every mutator throws NotSupportedException, which matches IsReadOnly returning true.
			/// </summary>
			public void Add(System.String item)
			{
				throw new System.NotSupportedException();
			}

			
			public void Clear()
			{
				throw new System.NotSupportedException();
			}

			
			public bool Contains(System.String item)
			{
				// Linear scan through IndexOf, costing one native call per name up to the first
				// match.
				return IndexOf(item) != -1;
			}

			
			/// <summary>
			/// dst must have room for Count items starting at arrayIndex; otherwise array indexing
			/// throws partway through, after the earlier slots have been written. With three names
			/// and arrayIndex 2, slots 2, 3 and 4 are filled.
			/// </summary>
			public void CopyTo(System.String[] dst, int arrayIndex)
			{
				int j = 0;
				int length = (int)_object.MaterialNum;
				for (int i = 0; i < length; i++)
				{
					dst[arrayIndex + j] = _object.getMaterialName((uint) i);
					j++;
				}
			}

			
			public bool Remove(System.String item)
			{
				throw new System.NotSupportedException();
			}

			
			public int Count
			{
			    get
			    {
			    	// Casts the native uint count to int to satisfy the IList contract.
			    	return (int) _object.MaterialNum;
			    }
			}
			
			public bool IsReadOnly
			{
			    get
			    {
			    	return true;
			    }
			}
			

			public int IndexOf(System.String item)
			{
				int length = (int)_object.MaterialNum;
				for (int i = 0; i < length; i++)
				{
					// String == compares the characters ordinally, so case must match. With
					// duplicate names, the earlier index is returned.
					if (item == _object.getMaterialName((uint) i))
					{
						return i;
					}
				}
				// Reached after every name has been checked, which includes the case where
				// MaterialNum is zero.
				return -1;
			}

			
			public void Insert(int index, System.String item)
			{
				throw new System.NotSupportedException();
			}

			
			public void RemoveAt(int index)
			{
				throw new System.NotSupportedException();
			}

			
			public System.String this[int index]
			{
			    get
			    {
			        int length = (int)_object.MaterialNum;
			        // With MaterialNum 3, indexes 0 to 2 are read natively, while 3 or -1 throws
			        // before any native call.
			        if (index < 0 || index >= length)
					{
						throw new System.ArgumentOutOfRangeException();
					}
			    	return _object.getMaterialName((uint) index);
			    }
			    set
			    {
			        // Assignment is refused, like the other mutators.
			        throw new System.NotSupportedException();
			    }
			}
		
		}
		
		/// <summary>
		/// Read-write IList over the material parameters, sized by MaterialParamCount. Resizing
		/// works by writing that count and reading it back to see whether the native side accepted
		/// it.
		/// </summary>
		public class WrappedArrayContainer_Materials : System.Collections.Generic.IList<via.render.MaterialParam>
		{
			private via.render.Mesh _object;
			public WrappedArrayContainer_Materials(via.render.Mesh v)
			{
				_object = v;		
			}
			
			public System.Collections.Generic.IEnumerator<via.render.MaterialParam> GetEnumerator()
			{
				// The count is taken when iteration starts. An Add, Insert or Remove during a
				// foreach is not detected and can make the loop skip or repeat items.
				int length = (int)_object.MaterialParamCount;
				for (int i = 0; i < length; i++)
				{
					yield return _object.getMaterialParam((ulong) i);
				}
			}
			
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
			

			public void Add(via.render.MaterialParam item)
			{
				// Grows by one first, then checks. With 3 items, the count is set to 4; if it
				// still reads 3, the native resize failed and OutOfMemoryException is thrown
				// before anything is written.
				int length = (int)_object.MaterialParamCount;
				_object.MaterialParamCount = (ulong) (length + 1);
				if ((int)_object.MaterialParamCount == length)
				{
					throw new System.OutOfMemoryException();
				}                
				// The new last slot, index 3 in that example, receives the item. Because the
				// resize comes before the write, a failed resize leaves the list unchanged.
				_object.setMaterialParam((ulong) length, item);
			}

			
			public void Clear()
			{
				int length = (int)_object.MaterialParamCount;
				_object.MaterialParamCount = 0;
				
				// A count still equal to a nonzero old length means the clear did not happen; an
				// already empty list is left as it is.
				if (length != 0 && (int)_object.MaterialParamCount == length)
				{
					throw new System.OutOfMemoryException();
				}
			}

			
			/// <summary>
			/// Goes through IndexOf, so it uses the same == comparison.
			/// </summary>
			public bool Contains(via.render.MaterialParam item)
			{
				return IndexOf(item) != -1;
			}

			
			/// <summary>
			/// Same contract as the names CopyTo: the destination needs Count free slots starting
			/// at arrayIndex.
			/// </summary>
			public void CopyTo(via.render.MaterialParam[] dst, int arrayIndex)
			{
				int j = 0;
				int length = (int)_object.MaterialParamCount;
				for (int i = 0; i < length; i++)
				{
					dst[arrayIndex + j] = _object.getMaterialParam((ulong) i);
					j++;
				}
			}

			
			/// <summary>
			/// Removes only the first element equal to item. Returns false, without touching
			/// anything, when nothing matches.
			/// </summary>
			public bool Remove(via.render.MaterialParam item)
			{
				int length = (int)_object.MaterialParamCount;
				for (int i = 0; i < length; i++)
				{
					// MaterialParam is a reference type, since null is written into it below, so
					// == is reference equality unless the type overloads the operator.
					if (item == _object.getMaterialParam((ulong) i))
					{
						//store to local variable(because the value will change)
						via.render.MaterialParam temp = item;
						//shift values except target value to end of array
						for (int j = i; j < length; j++)
						{
							// Tracing [A, B, C] with B at index 1: slot 1 takes C, then the last
							// slot takes null, giving [A, C, null] before the count drops to 2.
							_object.setMaterialParam((ulong) j, (j == length - 1) ? null : _object.getMaterialParam((ulong) (j + 1)));
						}
						
						//remove end of array
						_object.MaterialParamCount = (ulong) (length - 1);
						
						//perform full copy if memory not resized
						if ((int)_object.MaterialParamCount == length)
						{ 
							//shift equal values to end of array (data will be deleted after this operation)
							for (int j = length - 2; j >= i; j--)
							{
								// Undo path for a refused shrink. Starting from [A, C, null], slot
								// 2 takes C again, then slot 1 receives the argument that compared
								// equal to B, rebuilding [A, B, C].
								_object.setMaterialParam((ulong) (j + 1), _object.getMaterialParam((ulong) j));
							}
							
							//restore the value
							_object.setMaterialParam((ulong) i, temp);
							
						    // The count is unchanged and the order rebuilt before the exception
						    // leaves.
						    throw new System.OutOfMemoryException();
						}
						
						// Returned only after the count has dropped, so one call removes at most
						// one item.
						return true;
					}
				}
				// Nothing matched, which includes the case of an empty list.
				return false;
			}

			
			public int Count
			{
			    get
			    {
			    	return (int) _object.MaterialParamCount;
			    }
			}
			
			public bool IsReadOnly
			{
			    get
			    {
			    	// False because Add, Insert, Remove, RemoveAt, Clear and the indexer setter
			    	// all write through to the native array.
			    	return false;
			    }
			}
			

			public int IndexOf(via.render.MaterialParam item)
			{
				int length = (int)_object.MaterialParamCount;
				for (int i = 0; i < length; i++)
				{
					// Returns the first equal index, so later duplicates are never found here.
					if (item == _object.getMaterialParam((ulong) i))
					{
						return i;
					}
				}
				return -1;
			}

			
			/// <summary>
			/// index is not range-checked. Callers pass 0 to Count; passing Count appends, because
			/// the shift loop then does not run.
			/// </summary>
			public void Insert(int index, via.render.MaterialParam item)
			{
				int length = (int)_object.MaterialParamCount;
				_object.MaterialParamCount = (ulong) (length + 1);
				
				// A count still equal to the old length means the resize failed. Nothing has been
				// shifted yet, so the list is intact.
				if ((int)_object.MaterialParamCount == length)
				{
					throw new System.OutOfMemoryException();
				}
				
				// The loop runs from the end down to index and copies each item one slot higher,
				// so the items after index move up intact.
				for (int i = length - 1; i >= index; i--)
				{
					// Inserting X at 1 into [A, B, C]: the count becomes 4, slot 3 takes C, slot 2
					// takes B, and then X goes into slot 1, giving [A, X, B, C].
					_object.setMaterialParam((ulong) (i + 1), _object.getMaterialParam((ulong) i));
				}

				_object.setMaterialParam((ulong) index, item);
			}

			
			public void RemoveAt(int index)
			{
				int length = (int)_object.MaterialParamCount;
				// Valid indexes are 0 to Count minus 1, so an empty list rejects every index.
				if (index < 0 || index >= length)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				
				// The element at index itself is removed, even if an earlier element compares equal.
				via.render.MaterialParam temp = _object.getMaterialParam((ulong) index);
				// Removing index 0 from [A, B]: slot 0 takes B and slot 1 takes null, leaving [B,
				// null] before the count becomes 1.
				for (int j = index; j < length; j++)
				{
					_object.setMaterialParam((ulong) j, (j == length - 1) ? null : _object.getMaterialParam((ulong) (j + 1)));
				}

				_object.MaterialParamCount = (ulong) (length - 1);

				// Same refusal check as in Remove. The loop below shifts the items back up and the
				// saved element returns to index, so a failed RemoveAt leaves [A, B] as before.
				if ((int)_object.MaterialParamCount == length)
				{
					for (int j = length - 2; j >= index; j--)
					{
						_object.setMaterialParam((ulong) (j + 1), _object.getMaterialParam((ulong) j));
					}

					_object.setMaterialParam((ulong) index, temp);

					throw new System.OutOfMemoryException();
				}
			}

			
			public via.render.MaterialParam this[int index]
			{
			    get
			    {
			        int length = (int)_object.MaterialParamCount;
			        if (index < 0 || index >= length)
					{
						throw new System.ArgumentOutOfRangeException();
					}
			    	return _object.getMaterialParam((ulong) index);
			    }
			    set
			    {
			        // Setting replaces one slot in place and never resizes. Appending must go
			        // through Add or Insert.
			        int length = (int)_object.MaterialParamCount;
			        if (index < 0 || index >= length)
					{
						throw new System.ArgumentOutOfRangeException();
					}
			    	_object.setMaterialParam((ulong) index, value);
			    }
			}
		
		}
		
		/// <summary>
		/// Read-write IList of bool flags over the mesh's parts-enable array. It uses the same
		/// resize-and-verify steps as the materials view, but through the getPartsEnableCount and
		/// setPartsEnableCount methods.
		/// </summary>
		public class WrappedArrayContainer_PartsEnable : System.Collections.Generic.IList<System.Boolean>
		{
			private via.render.Mesh _object;
			public WrappedArrayContainer_PartsEnable(via.render.Mesh v)
			{
				_object = v;		
			}
			
			public System.Collections.Generic.IEnumerator<System.Boolean> GetEnumerator()
			{
				// The count is fixed when iteration starts, so changes made during a foreach are
				// not seen.
				int length = (int)_object.getPartsEnableCount();
				for (int i = 0; i < length; i++)
				{
					yield return _object.getPartsEnable((ulong) i);
				}
			}
			
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
			

			public void Add(System.Boolean item)
			{
				int length = (int)_object.getPartsEnableCount();
				// Grows the native array by one. If the count reads back unchanged,
				// OutOfMemoryException is thrown and no flag is written.
				_object.setPartsEnableCount((ulong) (length + 1));
				
				if ((int)_object.getPartsEnableCount() == length)
				{
					throw new System.OutOfMemoryException();
				}                
				// With 2 flags, the new one lands at index 2.
				_object.setPartsEnable((ulong) length, item);
			}

			
			public void Clear()
			{
				int length = (int)_object.getPartsEnableCount();
				_object.setPartsEnableCount(0);
				
				// When the count was already zero there is nothing to clear, so no exception is
				// thrown.
				if (length != 0 && (int)_object.getPartsEnableCount() == length)
				{
					throw new System.OutOfMemoryException();
				}
			}

			
			public bool Contains(System.Boolean item)
			{
				// Since the items are bools, this only tells whether any flag has the given value.
				return IndexOf(item) != -1;
			}

			
			/// <summary>
			/// The destination needs getPartsEnableCount free slots starting at arrayIndex.
			/// </summary>
			public void CopyTo(System.Boolean[] dst, int arrayIndex)
			{
				int j = 0;
				int length = (int)_object.getPartsEnableCount();
				for (int i = 0; i < length; i++)
				{
					dst[arrayIndex + j] = _object.getPartsEnable((ulong) i);
					j++;
				}
			}

			
			public bool Remove(System.Boolean item)
			{
				int length = (int)_object.getPartsEnableCount();
				for (int i = 0; i < length; i++)
				{
					// Removes the first flag with this value. On [true, false, false], removing
					// false takes index 1 and leaves [true, false].
					if (item == _object.getPartsEnable((ulong) i))
					{
						//store to local variable(because the value will change)
						System.Boolean temp = item;
						//shift values except target value to end of array
						for (int j = i; j < length; j++)
						{
							// The vacated last slot is cleared to false before the count shrinks.
							_object.setPartsEnable((ulong) j, (j == length - 1) ? false : _object.getPartsEnable((ulong) (j + 1)));
						}
						
						//remove end of array
						_object.setPartsEnableCount((ulong) (length - 1));
						
						//perform full copy if memory not resized
						if ((int)_object.getPartsEnableCount() == length)
						{ 
							//shift equal values to end of array (data will be deleted after this operation)
							for (int j = length - 2; j >= i; j--)
							{
								// On a refused shrink, the flags are shifted back up and the
								// removed value is restored. With bools, the restored value equals
								// the original exactly.
								_object.setPartsEnable((ulong) (j + 1), _object.getPartsEnable((ulong) j));
							}
							
							//restore the value
							_object.setPartsEnable((ulong) i, temp);
							
						    throw new System.OutOfMemoryException();
						}
						
						// At most one flag is removed per call.
						return true;
					}
				}
				return false;
			}

			
			public int Count
			{
			    get
			    {
			    	return (int) _object.getPartsEnableCount();
			    }
			}
			
			public bool IsReadOnly
			{
			    get
			    {
			    	// False because every mutator writes through to the native flags.
			    	return false;
			    }
			}
			

			public int IndexOf(System.Boolean item)
			{
				int length = (int)_object.getPartsEnableCount();
				for (int i = 0; i < length; i++)
				{
					// Returns -1 only when every flag differs from item, which includes an empty
					// array.
					if (item == _object.getPartsEnable((ulong) i))
					{
						return i;
					}
				}
				return -1;
			}

			
			/// <summary>
			/// As with the materials view, index is not range-checked. Usable values are 0 to
			/// Count, and Count appends.
			/// </summary>
			public void Insert(int index, System.Boolean item)
			{
				int length = (int)_object.getPartsEnableCount();
				_object.setPartsEnableCount((ulong) (length + 1));
				
				if ((int)_object.getPartsEnableCount() == length)
				{
					throw new System.OutOfMemoryException();
				}
				
				// Copies from the end down to index, so each flag past index moves up one slot
				// intact.
				for (int i = length - 1; i >= index; i--)
				{
					// Inserting true at 0 into [false, false]: the count becomes 3, slot 2 takes
					// false, slot 1 takes false, and then slot 0 becomes true.
					_object.setPartsEnable((ulong) (i + 1), _object.getPartsEnable((ulong) i));
				}

				_object.setPartsEnable((ulong) index, item);
			}

			
			public void RemoveAt(int index)
			{
				int length = (int)_object.getPartsEnableCount();
				// Only 0 to Count minus 1 are accepted.
				if (index < 0 || index >= length)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				
				// Removes exactly the flag at index by shifting the following flags down.
				System.Boolean temp = _object.getPartsEnable((ulong) index);
				for (int j = index; j < length; j++)
				{
					// Removing index 1 from [true, false, true]: slot 1 takes true and slot 2
					// becomes false, then the count drops to 2, leaving [true, true].
					_object.setPartsEnable((ulong) j, (j == length - 1) ? false : _object.getPartsEnable((ulong) (j + 1)));
				}
				_object.setPartsEnableCount((ulong) (length - 1));
				if ((int)_object.getPartsEnableCount() == length)
				{
					for (int j = length - 2; j >= index; j--)
					{
						_object.setPartsEnable((ulong) (j + 1), _object.getPartsEnable((ulong) j));
					}
					// The rollback restores the flag that was read from index before the shift, so
					// a refused shrink leaves the original flags in place.
					_object.setPartsEnable((ulong) index, temp);
					throw new System.OutOfMemoryException();
				}
			}

			
			public System.Boolean this[int index]
			{
			    get
			    {
			        int length = (int)_object.getPartsEnableCount();
			        if (index < 0 || index >= length)
					{
						throw new System.ArgumentOutOfRangeException();
					}
			    	return _object.getPartsEnable((ulong) index);
			    }
			    set
			    {
			        int length = (int)_object.getPartsEnableCount();
			        if (index < 0 || index >= length)
					{
						throw new System.ArgumentOutOfRangeException();
					}
			    	// Overwrites one existing flag, and the array size stays the same.
			    	_object.setPartsEnable((ulong) index, value);
			    }
			}
		
		}
	
	}
	
}
