/*
 * Gives managed code access to the engine's physics system through one static class whose methods
 * are InternalCall externs and whose settings are mostly extern properties, so queries, casts and
 * lookups run in native code. Six list-shaped native settings also get IList<T> wrapper classes,
 * each built on a count getter, an indexed getter and, for the writable ones, a count setter and
 * indexed setter. The wrappers hold no data of their own: every member re-reads the live native
 * count and elements, so wrappers from separate property reads see the same state. The writable
 * wrappers resize the native list first and treat an unchanged count as a failed resize, throwing
 * OutOfMemoryException. The NumPolygons and LayerNames wrappers are read-only and throw
 * NotSupportedException on every write.
 */
namespace via.physics
{
	/// <summary>
	/// The class declares no managed fields. Each method below has no managed body and runs
	/// natively through InternalCall, so argument checks and failure handling are done on the
	/// native side.
	/// </summary>
	[via.attribute.NativeType]
	public static class System
	{
		/// <summary>
		/// Output goes into the caller-supplied ShapeCastResult rather than a return value, so the
		/// caller creates the result object and reads it after the call. The uint options argument
		/// is passed through as-is.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void castCapsule(Capsule capsule, vec3 start, vec3 end, uint options, FilterInfo filter_info_ptr, ShapeCastResult result);
		/// <summary>
		/// Obsolete overload that lacks the uint options argument. New code should call the
		/// overload above, which takes the same arguments plus options.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("castCapsuleはOption有りに移行してください。")]
		public static extern void castCapsule(Capsule capsule, vec3 start, vec3 end, FilterInfo filter_info_ptr, ShapeCastResult result);
		/// <summary>
		/// Fills a caller-owned CastRayResult. This lets one result object be reused across several
		/// queries.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void castRay(CastRayQuery query, CastRayResult result);
		/// <summary>
		/// Same query as the overload above, but the native side returns the result object instead
		/// of filling one the caller passes in.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern CastRayResult castRay(CastRayQuery query);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void castRayAsync(CastRayQuery query, CastRayResult result);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void castShape(ShapeCastQuery query, ShapeCastResult result);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void castSphere(Sphere sphere, vec3 start, vec3 end, uint options, FilterInfo filter_info_ptr, ShapeCastResult result);
		/// <summary>
		/// Obsolete overload without options. Use the overload above, which differs only by the
		/// uint options argument.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("castSphereはOption有りに移行してください。")]
		public static extern void castSphere(Sphere sphere, vec3 start, vec3 end, FilterInfo filter_info_ptr, ShapeCastResult result);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void checkReferenceCount(object managedObject);
		/// <summary>
		/// Returns a bool and writes the point through ref. C# requires outputContactPoint to be
		/// definitely assigned before the call, even though the native side writes it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern bool closest(ConvexShape _shapeA, ConvexShape _shapeB, ref ContactPoint outputContactPoint);
		/// <summary>
		/// Like closest, but each shape also carries its own movement vector. The contact point is
		/// returned through ref under the same assignment rule.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern bool contact(ConvexShape _shapeA, vec3 _movementA, ConvexShape _shapeB, vec3 _movementB, ref ContactPoint _outputContactPoint);
		/// <summary>
		/// Fills a caller-supplied result. The overload below returns a new result instead.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void getAreaPrimitive(GetAreaPrimitiveQuery query, GetAreaPrimitiveResult result);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern GetAreaPrimitiveResult getAreaPrimitive(GetAreaPrimitiveQuery query);
		/// <summary>
		/// Obsolete indexed getter. The DrawMaterialAttributes wrapper further down still calls it
		/// for each element read.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::getDrawMaterialAttributes() is deprecated. use wrapped property via::physics.System.DrawMaterialAttributes instead.")]
		public static extern uint getDrawMaterialAttributes(uint index);
		/// <summary>
		/// Upper bound for the indexed getter above. The wrappers read it before every loop and
		/// range check.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getDrawMaterialAttributesCount();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::getHiddenGameObjectTags() is deprecated. use wrapped property via::physics.System.HiddenGameObjectTags instead.")]
		public static extern string getHiddenGameObjectTags(uint index);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getHiddenGameObjectTagsCount();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::getHiddenGameObjects() is deprecated. use wrapped property via::physics.System.HiddenGameObjects instead.")]
		public static extern GameObject getHiddenGameObjects(uint index);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getHiddenGameObjectsCount();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::getLayerColors() is deprecated. use wrapped property via::physics.System.LayerColors instead.")]
		public static extern Color getLayerColors(uint index);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getLayerColorsCount();
		/// <summary>
		/// Obsolete. getLayerIndex below has the same Guid and string overloads.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("getLayerIndexを使用してください。")]
		public static extern uint getLayerId(global::System.Guid layer_guid);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("getLayerIndexを使用してください。")]
		public static extern uint getLayerId(string layer_name_str);
		/// <summary>
		/// Looks a layer up by Guid. The string overload below looks it up by name, and both yield
		/// the same uint index type.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getLayerIndex(global::System.Guid layer_guid);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getLayerIndex(string layer_name_str);
		/// <summary>
		/// Reverse of getLayerIndex: turns a layer number back into its name.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern string getLayerName(uint layer_id);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::getLayerNames() is deprecated. use wrapped property via::physics.System.LayerNames instead.")]
		public static extern string getLayerNames(uint index);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getLayerNamesCount();
		/// <summary>
		/// Obsolete. getMaskIndex below takes the same argument types.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("getMaskIndexを使用してください。")]
		public static extern uint getMaskId(global::System.Guid mask_guid);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("getMaskIndexを使用してください。")]
		public static extern uint getMaskId(string mask_name_str);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getMaskIndex(global::System.Guid mask_guid);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getMaskIndex(string mask_name_str);
		/// <summary>
		/// Unlike getMaskIndex, this lookup is given a layer index as well as the mask name.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getMaskIndexInLayer(uint _layerIndex, string _MaskNameStr);
		/// <summary>
		/// Needs both a layer id and a mask id, so a mask id alone is not enough to get a name
		/// here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern string getMaskName(uint layer_id, uint mask_id);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getMaterialAttributeIndex(global::System.Guid material_attribute_guid);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getMaterialAttributeIndex(string material_attribute_name_str);
		/// <summary>
		/// Obsolete. getMaterialIdIndex below has matching Guid and string overloads.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("getMaterialIdIndexを使用してください。")]
		public static extern uint getMaterialId(global::System.Guid material_guid);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("getMaterialIdIndexを使用してください。")]
		public static extern uint getMaterialId(string material_name_str);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getMaterialIdIndex(global::System.Guid material_id_guid);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getMaterialIdIndex(string material_id_name_str);
		/// <summary>
		/// Reverse of getMaterialIdIndex: a material id number back to its name.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern string getMaterialIdName(uint material_id);
		/// <summary>
		/// Both this and getNumMasks take a layer id and return a per-layer count.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getNumCollidables(uint layer_id);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getNumMasks(uint layer_id);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::getNumPolygons() is deprecated. use wrapped property via::physics.System.NumPolygons instead.")]
		public static extern uint getNumPolygons(uint layer_id);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern uint getNumPolygonsCount();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern bool hasInstance();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern bool hasNotify(Component componentPtr);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern bool hasSyncNotify(Component componentPtr);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void requestBakeStaticCompound(StaticCompoundChildren component_ptr, ref RequestState output_request_state_ptr);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern bool resolvePenetration(ref Sphere sphere, FilterInfo filterInfoPtr);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern bool resolvePenetration(ref Capsule capsule, FilterInfo filterInfoPtr);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void restoreLayerColors();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::setDrawMaterialAttributes() is deprecated. use wrapped property via::physics.System.DrawMaterialAttributes instead.")]
		public static extern void setDrawMaterialAttributes(uint index, uint value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void setDrawMaterialAttributesCount(uint value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::setHiddenGameObjectTags() is deprecated. use wrapped property via::physics.System.HiddenGameObjectTags instead.")]
		public static extern void setHiddenGameObjectTags(uint index, string value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void setHiddenGameObjectTagsCount(uint value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::setHiddenGameObjects() is deprecated. use wrapped property via::physics.System.HiddenGameObjects instead.")]
		public static extern void setHiddenGameObjects(uint index, GameObject value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void setHiddenGameObjectsCount(uint value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Obsolete("method via::physics::System::setLayerColors() is deprecated. use wrapped property via::physics.System.LayerColors instead.")]
		public static extern void setLayerColors(uint index, Color value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern void setLayerColorsCount(uint value);

		/// <summary>
		/// The extern properties from here on have native accessors and no managed backing field.
		/// Those with only a getter, such as this one, cannot be assigned from managed code.
		/// </summary>
		public static extern global::System.Type TypeInfo
		{
			get;
		}

		/// <summary>
		/// Read-write native flag. Assigning it changes native state shared by every caller of this
		/// class.
		/// </summary>
		public static extern bool IgnoreDefault
		{
			get;
			set;
		}

		public static extern bool NewbieMode
		{
			get;
		}

		public static extern bool DependGameObject
		{
			get;
			set;
		}

		public static extern bool OneCollectComponents
		{
			get;
			set;
		}

		public static extern bool DevelopDraw
		{
			get;
			set;
		}

		public static extern bool HiddenUnselectedGameObject
		{
			get;
			set;
		}

		public static extern bool SelectedGameObjectDraw
		{
			get;
			set;
		}

		public static extern bool ForceDevelopDraw
		{
			get;
			set;
		}

		/// <summary>
		/// Bit-set setting held in a 32-bit uint and stored natively, as is IgnoreLayerBits below.
		/// </summary>
		public static extern uint DevelopDrawLayerBits
		{
			get;
			set;
		}

		public static extern uint IgnoreLayerBits
		{
			get;
			set;
		}

		public static extern ForceFillMode ForceFillMode
		{
			get;
			set;
		}

		public static extern bool ZTest
		{
			get;
			set;
		}

		public static extern bool ZWrite
		{
			get;
			set;
		}

		public static extern bool DrawNormalOfMesh
		{
			get;
			set;
		}

		public static extern bool DrawCastRay
		{
			get;
			set;
		}

		public static extern bool DrawBroadPhase
		{
			get;
			set;
		}

		public static extern PhaseType DrawBroadPhaseType
		{
			get;
			set;
		}

		public static extern bool IsDrawControlPointOfCC
		{
			get;
			set;
		}

		public static extern bool IsDrawPositionOfCC
		{
			get;
			set;
		}

		public static extern bool IsDrawOriginalPositionOfCC
		{
			get;
			set;
		}

		public static extern bool IsSearchCollision
		{
			get;
			set;
		}

		public static extern bool IsGateVisible
		{
			get;
			set;
		}

		public static extern bool IsBoundingAabbVisible
		{
			get;
			set;
		}

		public static extern bool IsCulling
		{
			get;
			set;
		}

		/// <summary>
		/// The AABB value is passed to and from native code through the accessors. No managed copy
		/// is kept.
		/// </summary>
		public static extern AABB CullingAabb
		{
			get;
			set;
		}

		public static extern bool AttachCamera
		{
			get;
			set;
		}

		/// <summary>
		/// Read-only native counter, like NumCastRayAsyncs and CastRayAsyncTime below.
		/// </summary>
		public static extern int NumCastRays
		{
			get;
		}

		public static extern int NumCastRayAsyncs
		{
			get;
		}

		public static extern float CastRayAsyncTime
		{
			get;
		}

		public static extern uint DrawCollidableNameBits
		{
			get;
			set;
		}

		public static extern uint DrawLayerId
		{
			get;
			set;
		}

		public static extern uint DrawMaskBits
		{
			get;
			set;
		}

		public static extern int DrawMaterialId
		{
			get;
			set;
		}

		/// <summary>
		/// Read-only. Managed code cannot change the number of layers through this class.
		/// </summary>
		public static extern uint NumLayers
		{
			get;
		}

		/// <summary>
		/// Typed as void___ with both accessors native, like AfterLateUpdatePhaseFinished below.
		/// </summary>
		public static extern void___ AfterUpdatePhaseFinished
		{
			get;
			set;
		}

		public static extern void___ AfterLateUpdatePhaseFinished
		{
			get;
			set;
		}

		public static extern uint NumMaterialIds
		{
			get;
		}

		/// <summary>
		/// Returns a new wrapper on each read. Because the wrapper keeps no state, a stored
		/// instance and a fresh one behave the same, and neither caches Count.
		/// </summary>
		public static System.WrappedArrayContainer_HiddenGameObjects HiddenGameObjects
		{
			get
			{
				return new System.WrappedArrayContainer_HiddenGameObjects();
			}
		}

		/// <summary>
		/// Fresh stateless wrapper over the native list of hidden tag strings, with the same
		/// read-through behaviour as HiddenGameObjects.
		/// </summary>
		public static System.WrappedArrayContainer_HiddenGameObjectTags HiddenGameObjectTags
		{
			get
			{
				return new System.WrappedArrayContainer_HiddenGameObjectTags();
			}
		}

		/// <summary>
		/// Fresh read-only wrapper. Its mutators throw NotSupportedException.
		/// </summary>
		public static System.WrappedArrayContainer_NumPolygons NumPolygons
		{
			get
			{
				return new System.WrappedArrayContainer_NumPolygons();
			}
		}

		/// <summary>
		/// Fresh writable wrapper over the native layer colors.
		/// </summary>
		public static System.WrappedArrayContainer_LayerColors LayerColors
		{
			get
			{
				return new System.WrappedArrayContainer_LayerColors();
			}
		}

		/// <summary>
		/// Fresh read-only wrapper over the native layer names.
		/// </summary>
		public static System.WrappedArrayContainer_LayerNames LayerNames
		{
			get
			{
				return new System.WrappedArrayContainer_LayerNames();
			}
		}

		/// <summary>
		/// Fresh writable wrapper over the native list of uint values.
		/// </summary>
		public static System.WrappedArrayContainer_DrawMaterialAttributes DrawMaterialAttributes
		{
			get
			{
				return new System.WrappedArrayContainer_DrawMaterialAttributes();
			}
		}

		/// <summary>
		/// IList&lt;GameObject&gt; view of a native list. Every member works through
		/// getHiddenGameObjectsCount, setHiddenGameObjectsCount and the indexed get/set pair, so no
		/// element is stored here. Length changes go through the count setter, and a count that
		/// reads back unchanged is treated as a failed resize.
		/// </summary>
		public class WrappedArrayContainer_HiddenGameObjects : global::System.Collections.Generic.IList<GameObject>, global::System.Collections.Generic.ICollection<GameObject>, global::System.Collections.Generic.IEnumerable<GameObject>, global::System.Collections.IEnumerable
		{
			public WrappedArrayContainer_HiddenGameObjects()
			{
			}

			/// <summary>
			/// Reads the count once when enumeration starts, then fetches each element lazily on
			/// each MoveNext. Count changes after the first MoveNext do not change how many indices
			/// are visited.
			/// </summary>
			public global::System.Collections.Generic.IEnumerator<GameObject> GetEnumerator()
			{
				int count = (int)System.getHiddenGameObjectsCount();
				for (int i = 0; i < count; i++)
				{
					yield return System.getHiddenGameObjects((uint)i);
				}
			}

			/// <summary>
			/// Non-generic enumeration reuses the generic iterator, so both go through the same
			/// lazy loop.
			/// </summary>
			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// Grows the list first and writes the new last slot only after the resize is
			/// confirmed. For example, with count 2, the count is set to 3, re-read as 3, and the
			/// item goes to slot 2. If the re-read still gives 2, the method throws before writing
			/// anything.
			/// </summary>
			public void Add(GameObject item)
			{
				int count = (int)System.getHiddenGameObjectsCount();
				System.setHiddenGameObjectsCount((uint)(count + 1));

				if ((int)System.getHiddenGameObjectsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				System.setHiddenGameObjects((uint)count, item);
			}

			/// <summary>
			/// Shrinks to zero and then checks the count. The count != 0 test stops an already
			/// empty list from looking like a failed resize, since 0 would read back equal to 0.
			/// </summary>
			public void Clear()
			{
				int count = (int)System.getHiddenGameObjectsCount();
				System.setHiddenGameObjectsCount(0u);

				if (count != 0 && (int)System.getHiddenGameObjectsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Linear scan through IndexOf, comparing with the same == that Remove uses.
			/// </summary>
			public bool Contains(GameObject item)
			{
				return !(this.IndexOf(item) == -1);
			}

			/// <summary>
			/// Copies in index order starting at dst[arrayIndex]; offset always equals i. Only C#
			/// array bounds checking guards dst, so a short array throws IndexOutOfRangeException
			/// partway through, after earlier slots are written.
			/// </summary>
			public void CopyTo(GameObject[] dst, int arrayIndex)
			{
				int offset = 0;
				int count = (int)System.getHiddenGameObjectsCount();
				for (int i = 0; i < count; i++)
				{
					dst[arrayIndex + offset] = System.getHiddenGameObjects((uint)i);
					offset++;
				}
			}

			/// <summary>
			/// Removes only the first element equal to item by shifting later elements down one
			/// slot, clearing the last slot, then shrinking the count. If the shrink does not take
			/// effect, the shift is undone and OutOfMemoryException is thrown.
			/// </summary>
			public bool Remove(GameObject item)
			{
				int count = (int)System.getHiddenGameObjectsCount();
				for (int idx = 0; idx < count; idx++)
				{
					// Uses the == operator on GameObject, so equality follows whatever that
					// operator defines for the type.
					if (item == System.getHiddenGameObjects((uint)idx))
					{
						// Holds the value to put back at idx if the shrink fails. It equals the
						// stored element under ==, which is how it was found.
						GameObject tmp = item;
						// Trace with [a,b,c,d] removing b at idx 1: slot 1 gets c, slot 2 gets d,
						// and slot 3 gets null, leaving [a,c,d,null] before the shrink.
						for (int i = idx; i < count; i++)
						{
							System.setHiddenGameObjects((uint)i, (i == (count - 1)) ? null : System.getHiddenGameObjects((uint)(i + 1)));
						}
						System.setHiddenGameObjectsCount((uint)(count - 1));

						// Rollback for a failed shrink, walking from the top down so nothing is
						// overwritten before it is copied. From [a,c,d,null], i=2 makes slot 3 d,
						// i=1 makes slot 2 c, and tmp makes slot 1 b, giving [a,b,c,d] again.
						if ((int)System.getHiddenGameObjectsCount() == count)
						{
							for (int i = count - 2; i >= idx; i--)
							{
								System.setHiddenGameObjects((uint)(i + 1), System.getHiddenGameObjects((uint)i));
							}
							System.setHiddenGameObjects((uint)idx, tmp);
							throw new global::System.OutOfMemoryException();
						}
						// Returns after the first match, so later duplicates stay in the list.
						return true;
					}
				}

				// This returns false when no match was found.
				return false;
			}

			/// <summary>
			/// Read live on every call, so it can differ between two reads if native state changes
			/// in between.
			/// </summary>
			public int Count
			{
				get
				{
					return (int)System.getHiddenGameObjectsCount();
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
			/// Returns the first matching position, or -1 if none matches, including when the list
			/// is empty.
			/// </summary>
			public int IndexOf(GameObject item)
			{
				int count = (int)System.getHiddenGameObjectsCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item == System.getHiddenGameObjects((uint)idx))
					{
						return idx;
					}
				}

				return -1;
			}

			/// <summary>
			/// Grows by one and then shifts elements up from the tail so each slot is copied before
			/// it is overwritten. With count 3 and index 1, the count becomes 4, slot 3 gets slot
			/// 2, slot 2 gets slot 1, and slot 1 gets item. A failed resize throws before any
			/// element moves.
			/// </summary>
			public void Insert(int index, GameObject item)
			{
				int count = (int)System.getHiddenGameObjectsCount();
				System.setHiddenGameObjectsCount((uint)(count + 1));

				if ((int)System.getHiddenGameObjectsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				for (int i = count - 1; i >= index; i--)
				{
					System.setHiddenGameObjects((uint)(i + 1), System.getHiddenGameObjects((uint)i));
				}

				System.setHiddenGameObjects((uint)index, item);
			}

			/// <summary>
			/// The range check uses the live count. The item at `index` itself is then taken out,
			/// even when an earlier item is equal to it, and later items shift down one slot.
			/// </summary>
			public void RemoveAt(int index)
			{
				// The live count serves both as the bound and as the length of the shift loop.
				int count = (int)System.getHiddenGameObjectsCount();
				if (index < 0 || index >= count)
				{
					throw new global::System.ArgumentOutOfRangeException();
				}

				// Saved before the shift overwrites slot index, so the rollback below can restore
				// the exact removed element.
				GameObject tmp = System.getHiddenGameObjects((uint)index);
				for (int i = index; i < count; i++)
				{
					System.setHiddenGameObjects((uint)i, (i == (count - 1)) ? null : System.getHiddenGameObjects((uint)(i + 1)));
				}
				// The removal counts only if the native count actually drops. Otherwise the next
				// block rebuilds the original order.
				System.setHiddenGameObjectsCount((uint)(count - 1));

				// Same top-down rollback as in Remove, but it restores the saved element rather
				// than a caller-supplied value.
				if ((int)System.getHiddenGameObjectsCount() == count)
				{
					for (int i = count - 2; i >= index; i--)
					{
						System.setHiddenGameObjects((uint)(i + 1), System.getHiddenGameObjects((uint)i));
					}
					System.setHiddenGameObjects((uint)index, tmp);
					throw new global::System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Both accessors check the index against the live count and throw
			/// ArgumentOutOfRangeException outside 0..count-1.
			/// </summary>
			public GameObject this[int index]
			{
				get
				{
					int count = (int)System.getHiddenGameObjectsCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					return System.getHiddenGameObjects((uint)index);
				}
				// Overwrites in place and never changes the count, so it cannot append. Use Add or
				// Insert for that.
				set
				{
					int count = (int)System.getHiddenGameObjectsCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					System.setHiddenGameObjects((uint)index, value);
				}
			}
		}

		/// <summary>
		/// Same read-through IList pattern as the HiddenGameObjects wrapper, over the native string
		/// list. Here == on string compares text, so a different string instance with the same
		/// characters matches.
		/// </summary>
		public class WrappedArrayContainer_HiddenGameObjectTags : global::System.Collections.Generic.IList<string>, global::System.Collections.Generic.ICollection<string>, global::System.Collections.Generic.IEnumerable<string>, global::System.Collections.IEnumerable
		{
			public WrappedArrayContainer_HiddenGameObjectTags()
			{
			}

			public global::System.Collections.Generic.IEnumerator<string> GetEnumerator()
			{
				int count = (int)System.getHiddenGameObjectTagsCount();
				for (int i = 0; i < count; i++)
				{
					yield return System.getHiddenGameObjectTags((uint)i);
				}
			}

			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// Resize first, then write slot count. An unchanged count after the resize throws
			/// before the write.
			/// </summary>
			public void Add(string item)
			{
				int count = (int)System.getHiddenGameObjectTagsCount();
				System.setHiddenGameObjectTagsCount((uint)(count + 1));

				if ((int)System.getHiddenGameObjectTagsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				System.setHiddenGameObjectTags((uint)count, item);
			}

			/// <summary>
			/// Skips the failure check when the list was already empty, because setting 0 on an
			/// empty list leaves the count equal.
			/// </summary>
			public void Clear()
			{
				int count = (int)System.getHiddenGameObjectTagsCount();
				System.setHiddenGameObjectTagsCount(0u);

				if (count != 0 && (int)System.getHiddenGameObjectTagsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}
			}

			public bool Contains(string item)
			{
				return !(this.IndexOf(item) == -1);
			}

			public void CopyTo(string[] dst, int arrayIndex)
			{
				int offset = 0;
				int count = (int)System.getHiddenGameObjectTagsCount();
				for (int i = 0; i < count; i++)
				{
					dst[arrayIndex + offset] = System.getHiddenGameObjectTags((uint)i);
					offset++;
				}
			}

			/// <summary>
			/// Removes the first string equal by text, shifts the rest down, nulls the last slot
			/// and shrinks, with the same rollback if the shrink does not take effect.
			/// </summary>
			public bool Remove(string item)
			{
				int count = (int)System.getHiddenGameObjectTagsCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item == System.getHiddenGameObjectTags((uint)idx))
					{
						// Under string ==, item has the same text as the stored element, so
						// writing it back on rollback restores the same value.
						string tmp = item;
						for (int i = idx; i < count; i++)
						{
							System.setHiddenGameObjectTags((uint)i, (i == (count - 1)) ? null : System.getHiddenGameObjectTags((uint)(i + 1)));
						}
						System.setHiddenGameObjectTagsCount((uint)(count - 1));

						if ((int)System.getHiddenGameObjectTagsCount() == count)
						{
							for (int i = count - 2; i >= idx; i--)
							{
								System.setHiddenGameObjectTags((uint)(i + 1), System.getHiddenGameObjectTags((uint)i));
							}
							System.setHiddenGameObjectTags((uint)idx, tmp);
							throw new global::System.OutOfMemoryException();
						}
						return true;
					}
				}

				return false;
			}

			public int Count
			{
				get
				{
					return (int)System.getHiddenGameObjectTagsCount();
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
			/// Returns the first position whose string equals item by text, or -1 if there is none.
			/// </summary>
			public int IndexOf(string item)
			{
				int count = (int)System.getHiddenGameObjectTagsCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item == System.getHiddenGameObjectTags((uint)idx))
					{
						return idx;
					}
				}

				return -1;
			}

			/// <summary>
			/// Grows by one and shifts from the tail downward before writing item at index, as in
			/// the other writable wrappers.
			/// </summary>
			public void Insert(int index, string item)
			{
				int count = (int)System.getHiddenGameObjectTagsCount();
				System.setHiddenGameObjectTagsCount((uint)(count + 1));

				if ((int)System.getHiddenGameObjectTagsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				for (int i = count - 1; i >= index; i--)
				{
					System.setHiddenGameObjectTags((uint)(i + 1), System.getHiddenGameObjectTags((uint)i));
				}

				System.setHiddenGameObjectTags((uint)index, item);
			}

			/// <summary>
			/// Same remove-and-rollback steps as RemoveAt in the HiddenGameObjects wrapper, written
			/// with single-statement loops.
			/// </summary>
			public void RemoveAt(int index)
			{
				int count = (int)System.getHiddenGameObjectTagsCount();
				if (index < 0 || index >= count)
				{
					throw new global::System.ArgumentOutOfRangeException();
				}

				// Saved before the shift so the rollback can put the original string back.
				var removed = System.getHiddenGameObjectTags((uint)(index));
				for (int j = index; j < count; j++)
					System.setHiddenGameObjectTags((uint)(j), j == count - 1 ? null : System.getHiddenGameObjectTags((uint)(j + 1)));
				System.setHiddenGameObjectTagsCount((uint)(count - 1));
				// Unchanged count means the shrink failed. The loop below shifts back from the top
				// and restores removed at index.
				if ((int)System.getHiddenGameObjectTagsCount() == count)
				{
					for (int j = count - 2; j >= index; j--)
						System.setHiddenGameObjectTags((uint)(j + 1), System.getHiddenGameObjectTags((uint)(j)));
					System.setHiddenGameObjectTags((uint)(index), removed);
					throw new global::System.OutOfMemoryException();
				}
			}

			public string this[int index]
			{
				get
				{
					int count = (int)System.getHiddenGameObjectTagsCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					return System.getHiddenGameObjectTags((uint)index);
				}
				set
				{
					int count = (int)System.getHiddenGameObjectTagsCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					System.setHiddenGameObjectTags((uint)index, value);
				}
			}
		}

		/// <summary>
		/// Read-only IList&lt;uint&gt; over per-layer values. Only enumeration, CopyTo, Contains,
		/// IndexOf, Count and the indexer getter reach native code. Every mutator throws
		/// NotSupportedException, matching IsReadOnly true.
		/// </summary>
		public class WrappedArrayContainer_NumPolygons : global::System.Collections.Generic.IList<uint>, global::System.Collections.Generic.ICollection<uint>, global::System.Collections.Generic.IEnumerable<uint>, global::System.Collections.IEnumerable
		{
			public WrappedArrayContainer_NumPolygons()
			{
			}

			public global::System.Collections.Generic.IEnumerator<uint> GetEnumerator()
			{
				int count = (int)System.getNumPolygonsCount();
				for (int i = 0; i < count; i++)
				{
					yield return System.getNumPolygons((uint)i);
				}
			}

			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// The native side offers no count setter for this list, so growing is refused
			/// outright.
			/// </summary>
			public void Add(uint item)
			{
				throw new global::System.NotSupportedException();
			}

			public void Clear()
			{
				throw new global::System.NotSupportedException();
			}

			public bool Contains(uint item)
			{
				return !(this.IndexOf(item) == -1);
			}

			/// <summary>
			/// Copies values for positions 0 to count-1 into dst from arrayIndex on. Array bounds
			/// checking is the only guard on dst.
			/// </summary>
			public void CopyTo(uint[] dst, int arrayIndex)
			{
				int offset = 0;
				int count = (int)System.getNumPolygonsCount();
				for (int i = 0; i < count; i++)
				{
					dst[arrayIndex + offset] = System.getNumPolygons((uint)i);
					offset++;
				}
			}

			public bool Remove(uint item)
			{
				throw new global::System.NotSupportedException();
			}

			public int Count
			{
				get
				{
					return (int)System.getNumPolygonsCount();
				}
			}

			/// <summary>
			/// Lets ICollection callers check before calling a mutator that would throw.
			/// </summary>
			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// Compares uint values directly and returns the first position, or -1 if none matches.
			/// </summary>
			public int IndexOf(uint item)
			{
				int count = (int)System.getNumPolygonsCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item == System.getNumPolygons((uint)idx))
					{
						return idx;
					}
				}

				return -1;
			}

			public void Insert(int index, uint item)
			{
				throw new global::System.NotSupportedException();
			}

			public void RemoveAt(int index)
			{
				throw new global::System.NotSupportedException();
			}

			/// <summary>
			/// The getter checks the live count. The setter refuses every write, even for an
			/// in-range index.
			/// </summary>
			public uint this[int index]
			{
				get
				{
					int count = (int)System.getNumPolygonsCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					return System.getNumPolygons((uint)index);
				}
				set
				{
					throw new global::System.NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Writable IList&lt;Color&gt; over the native layer color list, following the same
		/// resize-then-verify pattern. Elements are compared with Equals rather than ==.
		/// </summary>
		public class WrappedArrayContainer_LayerColors : global::System.Collections.Generic.IList<Color>, global::System.Collections.Generic.ICollection<Color>, global::System.Collections.Generic.IEnumerable<Color>, global::System.Collections.IEnumerable
		{
			public WrappedArrayContainer_LayerColors()
			{
			}

			public global::System.Collections.Generic.IEnumerator<Color> GetEnumerator()
			{
				int count = (int)System.getLayerColorsCount();
				for (int i = 0; i < count; i++)
				{
					yield return System.getLayerColors((uint)i);
				}
			}

			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// With count 4, the count is set to 5, re-read as 5, and item is written at slot 4. If
			/// it still reads 4, the method throws OutOfMemoryException.
			/// </summary>
			public void Add(Color item)
			{
				int count = (int)System.getLayerColorsCount();
				System.setLayerColorsCount((uint)(count + 1));

				if ((int)System.getLayerColorsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				System.setLayerColors((uint)count, item);
			}

			public void Clear()
			{
				int count = (int)System.getLayerColorsCount();
				System.setLayerColorsCount(0u);

				if (count != 0 && (int)System.getLayerColorsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}
			}

			public bool Contains(Color item)
			{
				return !(this.IndexOf(item) == -1);
			}

			public void CopyTo(Color[] dst, int arrayIndex)
			{
				int offset = 0;
				int count = (int)System.getLayerColorsCount();
				for (int i = 0; i < count; i++)
				{
					dst[arrayIndex + offset] = System.getLayerColors((uint)i);
					offset++;
				}
			}

			/// <summary>
			/// Finds the first color for which Equals returns true, shifts the rest down, fills the
			/// last slot with new Color(), then shrinks, rolling back on a failed shrink.
			/// </summary>
			public bool Remove(Color item)
			{
				int count = (int)System.getLayerColorsCount();
				for (int idx = 0; idx < count; idx++)
				{
					// Uses item.Equals, so equality follows Color's Equals.
					if (item.Equals(System.getLayerColors((uint)idx)))
					{
						Color tmp = item;
						for (int i = idx; i < count; i++)
						{
							// Fills the vacated slot with new Color(), the default value, because
							// Color is used here where null would not be.
							System.setLayerColors((uint)i, (i == (count - 1)) ? new Color() : System.getLayerColors((uint)(i + 1)));
						}
						System.setLayerColorsCount((uint)(count - 1));

						if ((int)System.getLayerColorsCount() == count)
						{
							for (int i = count - 2; i >= idx; i--)
							{
								System.setLayerColors((uint)(i + 1), System.getLayerColors((uint)i));
							}
							System.setLayerColors((uint)idx, tmp);
							throw new global::System.OutOfMemoryException();
						}
						return true;
					}
				}

				return false;
			}

			public int Count
			{
				get
				{
					return (int)System.getLayerColorsCount();
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public int IndexOf(Color item)
			{
				int count = (int)System.getLayerColorsCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item.Equals(System.getLayerColors((uint)idx)))
					{
						return idx;
					}
				}

				return -1;
			}

			/// <summary>
			/// Resizes first, then moves elements up from the tail before writing item at index.
			/// </summary>
			public void Insert(int index, Color item)
			{
				int count = (int)System.getLayerColorsCount();
				System.setLayerColorsCount((uint)(count + 1));

				if ((int)System.getLayerColorsCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				for (int i = count - 1; i >= index; i--)
				{
					System.setLayerColors((uint)(i + 1), System.getLayerColors((uint)i));
				}

				System.setLayerColors((uint)index, item);
			}

			/// <summary>
			/// Same checked remove with rollback as the other writable wrappers. The vacated slot
			/// gets new Color().
			/// </summary>
			public void RemoveAt(int index)
			{
				int count = (int)System.getLayerColorsCount();
				if (index < 0 || index >= count)
				{
					throw new global::System.ArgumentOutOfRangeException();
				}

				// Kept so the rollback can put this exact color back at index.
				var removed = System.getLayerColors((uint)(index));
				for (int j = index; j < count; j++)
					System.setLayerColors((uint)(j), j == count - 1 ? new Color() : System.getLayerColors((uint)(j + 1)));
				System.setLayerColorsCount((uint)(count - 1));
				// The shrink failed if the count is unchanged. Elements shift back up and the
				// saved color returns to its slot.
				if ((int)System.getLayerColorsCount() == count)
				{
					for (int j = count - 2; j >= index; j--)
						System.setLayerColors((uint)(j + 1), System.getLayerColors((uint)(j)));
					System.setLayerColors((uint)(index), removed);
					throw new global::System.OutOfMemoryException();
				}
			}

			public Color this[int index]
			{
				get
				{
					int count = (int)System.getLayerColorsCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					return System.getLayerColors((uint)index);
				}
				set
				{
					int count = (int)System.getLayerColorsCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					// The value goes through a local before the native setter call. The range
					// check above already limits writes to existing slots.
					Color item = value;
					System.setLayerColors((uint)index, item);
				}
			}
		}

		/// <summary>
		/// Read-only IList&lt;string&gt; over native layer names. Lookups compare text with ==, and
		/// every mutator throws NotSupportedException.
		/// </summary>
		public class WrappedArrayContainer_LayerNames : global::System.Collections.Generic.IList<string>, global::System.Collections.Generic.ICollection<string>, global::System.Collections.Generic.IEnumerable<string>, global::System.Collections.IEnumerable
		{
			public WrappedArrayContainer_LayerNames()
			{
			}

			public global::System.Collections.Generic.IEnumerator<string> GetEnumerator()
			{
				int count = (int)System.getLayerNamesCount();
				for (int i = 0; i < count; i++)
				{
					yield return System.getLayerNames((uint)i);
				}
			}

			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			public void Add(string item)
			{
				throw new global::System.NotSupportedException();
			}

			public void Clear()
			{
				throw new global::System.NotSupportedException();
			}

			public bool Contains(string item)
			{
				return !(this.IndexOf(item) == -1);
			}

			public void CopyTo(string[] dst, int arrayIndex)
			{
				int offset = 0;
				int count = (int)System.getLayerNamesCount();
				for (int i = 0; i < count; i++)
				{
					dst[arrayIndex + offset] = System.getLayerNames((uint)i);
					offset++;
				}
			}

			public bool Remove(string item)
			{
				throw new global::System.NotSupportedException();
			}

			public int Count
			{
				get
				{
					return (int)System.getLayerNamesCount();
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// Returns the first position whose name equals item by text, or -1 if there is none.
			/// </summary>
			public int IndexOf(string item)
			{
				int count = (int)System.getLayerNamesCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item == System.getLayerNames((uint)idx))
					{
						return idx;
					}
				}

				return -1;
			}

			public void Insert(int index, string item)
			{
				throw new global::System.NotSupportedException();
			}

			public void RemoveAt(int index)
			{
				throw new global::System.NotSupportedException();
			}

			/// <summary>
			/// Reads are range-checked against the live count. Assignment throws for any index.
			/// </summary>
			public string this[int index]
			{
				get
				{
					int count = (int)System.getLayerNamesCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					return System.getLayerNames((uint)index);
				}
				set
				{
					throw new global::System.NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Writable IList&lt;uint&gt; over the native list of draw material attribute values, using
		/// the same resize-then-verify steps. The vacated tail slot is filled with 0u on removal.
		/// </summary>
		public class WrappedArrayContainer_DrawMaterialAttributes : global::System.Collections.Generic.IList<uint>, global::System.Collections.Generic.ICollection<uint>, global::System.Collections.Generic.IEnumerable<uint>, global::System.Collections.IEnumerable
		{
			public WrappedArrayContainer_DrawMaterialAttributes()
			{
			}

			public global::System.Collections.Generic.IEnumerator<uint> GetEnumerator()
			{
				int count = (int)System.getDrawMaterialAttributesCount();
				for (int i = 0; i < count; i++)
				{
					yield return System.getDrawMaterialAttributes((uint)i);
				}
			}

			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// Grows first and writes only after the count reads back as one larger. Otherwise it
			/// throws OutOfMemoryException with nothing written.
			/// </summary>
			public void Add(uint item)
			{
				int count = (int)System.getDrawMaterialAttributesCount();
				System.setDrawMaterialAttributesCount((uint)(count + 1));

				if ((int)System.getDrawMaterialAttributesCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				System.setDrawMaterialAttributes((uint)count, item);
			}

			/// <summary>
			/// An empty list skips the failure check, since a zero count reading back as zero would
			/// otherwise look like a failed clear.
			/// </summary>
			public void Clear()
			{
				int count = (int)System.getDrawMaterialAttributesCount();
				System.setDrawMaterialAttributesCount(0u);

				if (count != 0 && (int)System.getDrawMaterialAttributesCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}
			}

			public bool Contains(uint item)
			{
				return !(this.IndexOf(item) == -1);
			}

			public void CopyTo(uint[] dst, int arrayIndex)
			{
				int offset = 0;
				int count = (int)System.getDrawMaterialAttributesCount();
				for (int i = 0; i < count; i++)
				{
					dst[arrayIndex + offset] = System.getDrawMaterialAttributes((uint)i);
					offset++;
				}
			}

			/// <summary>
			/// Removes only the first equal value. For [5,7,5], Remove(5) leaves [7,5], with the
			/// old last slot set to 0u before the count drops to 2.
			/// </summary>
			public bool Remove(uint item)
			{
				int count = (int)System.getDrawMaterialAttributesCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item == System.getDrawMaterialAttributes((uint)idx))
					{
						uint tmp = item;
						for (int i = idx; i < count; i++)
						{
							// 0u fills the old last slot so no stale value is left there before
							// the shrink.
							System.setDrawMaterialAttributes((uint)i, (i == (count - 1)) ? 0u : System.getDrawMaterialAttributes((uint)(i + 1)));
						}
						System.setDrawMaterialAttributesCount((uint)(count - 1));

						// On a failed shrink the loop shifts values back up from the top and
						// writes tmp, equal to the removed value, at idx before throwing.
						if ((int)System.getDrawMaterialAttributesCount() == count)
						{
							for (int i = count - 2; i >= idx; i--)
							{
								System.setDrawMaterialAttributes((uint)(i + 1), System.getDrawMaterialAttributes((uint)i));
							}
							System.setDrawMaterialAttributes((uint)idx, tmp);
							throw new global::System.OutOfMemoryException();
						}
						return true;
					}
				}

				return false;
			}

			public int Count
			{
				get
				{
					return (int)System.getDrawMaterialAttributesCount();
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public int IndexOf(uint item)
			{
				int count = (int)System.getDrawMaterialAttributesCount();
				for (int idx = 0; idx < count; idx++)
				{
					if (item == System.getDrawMaterialAttributes((uint)idx))
					{
						return idx;
					}
				}

				return -1;
			}

			/// <summary>
			/// With count 2 and index 0, the count becomes 3, slot 2 gets slot 1, slot 1 gets slot
			/// 0, and slot 0 gets item.
			/// </summary>
			public void Insert(int index, uint item)
			{
				int count = (int)System.getDrawMaterialAttributesCount();
				System.setDrawMaterialAttributesCount((uint)(count + 1));

				if ((int)System.getDrawMaterialAttributesCount() == count)
				{
					throw new global::System.OutOfMemoryException();
				}

				for (int i = count - 1; i >= index; i--)
				{
					System.setDrawMaterialAttributes((uint)(i + 1), System.getDrawMaterialAttributes((uint)i));
				}

				System.setDrawMaterialAttributes((uint)index, item);
			}

			/// <summary>
			/// Range check first, then the same shift, shrink, verify and rollback as Remove, keyed
			/// by position instead of by value.
			/// </summary>
			public void RemoveAt(int index)
			{
				int count = (int)System.getDrawMaterialAttributesCount();
				if (index < 0 || index >= count)
				{
					throw new global::System.ArgumentOutOfRangeException();
				}

				// Saved before the shift overwrites it, for the rollback path below.
				var removed = System.getDrawMaterialAttributes((uint)(index));
				for (int j = index; j < count; j++)
					System.setDrawMaterialAttributes((uint)(j), j == count - 1 ? 0u : System.getDrawMaterialAttributes((uint)(j + 1)));
				System.setDrawMaterialAttributesCount((uint)(count - 1));
				if ((int)System.getDrawMaterialAttributesCount() == count)
				{
					for (int j = count - 2; j >= index; j--)
						System.setDrawMaterialAttributes((uint)(j + 1), System.getDrawMaterialAttributes((uint)(j)));
					System.setDrawMaterialAttributes((uint)(index), removed);
					throw new global::System.OutOfMemoryException();
				}
			}

			/// <summary>
			/// Both accessors check the live count. The setter changes a value in place and leaves
			/// the length alone.
			/// </summary>
			public uint this[int index]
			{
				get
				{
					int count = (int)System.getDrawMaterialAttributesCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					return System.getDrawMaterialAttributes((uint)index);
				}
				set
				{
					int count = (int)System.getDrawMaterialAttributesCount();
					if (index < 0 || index >= count)
					{
						throw new global::System.ArgumentOutOfRangeException();
					}

					System.setDrawMaterialAttributes((uint)index, value);
				}
			}
		}

		/// <summary>
		/// Nested enum backed by int. RequestSetColliders is 0 and Max is 1, one more than the last
		/// real member.
		/// </summary>
		[via.attribute.NativeType]
		public enum DirtyType : int
		{
			RequestSetColliders,
			Max,
		}
	}
}
