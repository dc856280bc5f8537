/*
 * Exposes an engine animation layer to script; most members are internal calls, so the layer's
 * state lives in the runtime and each read or write goes into engine code. Two nested read-only
 * IList views wrap the index-based node getters and re-query the native count and node on every
 * access, so they show current contents instead of a snapshot. The MotionNode and RawMotionNode
 * properties build a fresh view on each access, and each view holds only a reference to this
 * layer. Joint accessors take an int index, solver accessors a uint slot number, and tag lookups
 * accept either a hash or a name string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.motion
{
	[NativeType]
	public class TreeLayer
	{
		/// <summary>
		/// Presents the layer's motion nodes as an IList without copying: every member reads count
		/// and node straight from the owning TreeLayer, so results match the layer at the moment of
		/// the call, and all mutating members throw NotSupportedException.
		/// </summary>
		public class WrappedArrayContainer_MotionNode : IList<MotionNodeCtrl>
		{
			/// <summary>
			/// Only state held; set once by the constructor and never reassigned, so one view
			/// always reads the same layer.
			/// </summary>
			private TreeLayer _object;

			public WrappedArrayContainer_MotionNode(TreeLayer v)
			{
				_object = v;
			}

			/// <summary>
			/// Iterator method: nothing runs until the first MoveNext, when the count is read once;
			/// the loop then fetches node i per step, so nodes added after enumeration starts are
			/// not visited. Example: count 3 yields getMotionNode(0), (1), (2).
			/// </summary>
			public IEnumerator<MotionNodeCtrl> GetEnumerator()
			{
                for (int length = (int)_object.getMotionNodeCount(), i = 0; i < length; i++)
                {
                    yield return _object.getMotionNode((uint)i);
                }
			}

            /// <summary>
            /// Non-generic path forwards to the typed iterator so foreach over either interface
            /// sees the same sequence.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// The view has no way to change the layer's node list, so Add, Clear, Insert, Remove,
            /// RemoveAt and the indexer setter all throw.
            /// </summary>
            public void Add(MotionNodeCtrl item)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Membership is by reference identity through IndexOf, so a distinct object that
            /// compares Equals does not match; each call walks the nodes from index 0.
            /// </summary>
            public bool Contains(MotionNodeCtrl item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Writes count nodes into dst starting at arrayIndex with no up-front length or null
            /// check; the array itself throws on an overrun, leaving earlier slots written.
            /// Example: count 3, arrayIndex 2, dst length 4 fills dst[2] and dst[3], then throws
            /// IndexOutOfRangeException at dst[4].
            /// </summary>
            public void CopyTo(MotionNodeCtrl[] dst, int arrayIndex)
            {
                // itIndex advances in step with i, so the destination offset is always arrayIndex
                // plus i.
                var itIndex = 0;
                var maxCount = (int)_object.getMotionNodeCount();

                for (int i = 0; i < maxCount; i++, itIndex++)
                {
                    dst[arrayIndex + itIndex] = _object.getMotionNode((uint)i);
                }
            }

            public bool Remove(MotionNodeCtrl item)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Not cached: each read makes a fresh native call, so the value is the count at the
            /// time of that read.
            /// </summary>
            public int Count
            {
                get
                {
                    return (int)_object.getMotionNodeCount();
                }
            }

            /// <summary>
            /// Always true, matching the mutators that throw, so callers checking ICollection
            /// IsReadOnly learn the view cannot be written.
            /// </summary>
            public bool IsReadOnly
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Linear scan returning the first index whose node is the same object as item, or -1
            /// when no slot matches, including an empty layer where the loop never runs.
            /// </summary>
            public int IndexOf(MotionNodeCtrl item)
            {
                var itemCount = (int)_object.getMotionNodeCount();

                for (int i = 0; i < itemCount; i++)
                {
                    var ptr = _object.getMotionNode((uint)i);

                    if (ReferenceEquals(item, ptr))
                    {
                        return i;
                    }
                }

                return -1;
            }

            public void Insert(int index, MotionNodeCtrl item)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Range-checked getter: bounds come from a fresh count, and the check has to precede
            /// the uint cast because a negative index such as -1 would become 4294967295 and reach
            /// the native getter.
            /// </summary>
            public MotionNodeCtrl this[int index]
            {
                get
                {
                    var maxCount = (int)_object.getMotionNodeCount();

                    if ((index < 0) || (index >= maxCount))
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    return _object.getMotionNode((uint)index);
                }

                // Exists only to satisfy IList; any assignment throws.
                set
                {
                    throw new NotSupportedException();
                }
            }
        }

		/// <summary>
		/// Same read-only live view as WrappedArrayContainer_MotionNode, but every member goes
		/// through getRawMotionNodeCount and getRawMotionNode, so its contents come from the raw
		/// node queries instead of the plain ones.
		/// </summary>
		public class WrappedArrayContainer_RawMotionNode : IList<MotionNodeCtrl>
		{
			private TreeLayer _object;

			public WrappedArrayContainer_RawMotionNode(TreeLayer v)
			{
				_object = v;
			}

			public IEnumerator<MotionNodeCtrl> GetEnumerator()
			{
				// Count is captured once at the first MoveNext, exactly as in the non-raw view.
				for (int length = (int)_object.getRawMotionNodeCount(), i = 0; i < length; i++)
                {
                    yield return _object.getRawMotionNode((uint)i);
                }
			}

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(MotionNodeCtrl item)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public bool Contains(MotionNodeCtrl item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Same copy as the other view, with the same overrun behaviour and partial writes, but
            /// over raw nodes.
            /// </summary>
            public void CopyTo(MotionNodeCtrl[] dst, int arrayIndex)
            {
                var itIndex = 0;
                var maxCount = (int)_object.getRawMotionNodeCount();

                for (int i = 0; i < maxCount; i++, itIndex++)
                {
                    dst[arrayIndex + itIndex] = _object.getRawMotionNode((uint)i);
                }
            }

            public bool Remove(MotionNodeCtrl item)
            {
                throw new NotSupportedException();
            }

            public int Count
            {
                get
                {
                    return (int)_object.getRawMotionNodeCount();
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
            /// Identity scan over raw nodes; -1 means no raw slot holds this exact object.
            /// </summary>
            public int IndexOf(MotionNodeCtrl item)
            {
                var itemCount = (int)_object.getRawMotionNodeCount();

                for (int i = 0; i < itemCount; i++)
                {
                    var ptr = _object.getRawMotionNode((uint)i);

                    if (ReferenceEquals(item, ptr))
                    {
                        return i;
                    }
                }

                return -1;
            }

            public void Insert(int index, MotionNodeCtrl item)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Bounds are checked against the raw count before casting to uint, so negative indexes
            /// never reach getRawMotionNode.
            /// </summary>
            public MotionNodeCtrl this[int index]
            {
                get
                {
                    var maxCount = (int)_object.getRawMotionNodeCount();

                    if ((index < 0) || (index >= maxCount))
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    return _object.getRawMotionNode((uint)index);
                }

                set
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Allocates a new wrapper on every access; the wrapper keeps nothing but this reference,
        /// so two instances from separate reads behave identically.
        /// </summary>
        public WrappedArrayContainer_MotionNode MotionNode
        {
            get { return new WrappedArrayContainer_MotionNode(this); }
        }
        /// <summary>
        /// Raw counterpart of MotionNode, also created anew on each access.
        /// </summary>
        public WrappedArrayContainer_RawMotionNode RawMotionNode
        {
            get { return new WrappedArrayContainer_RawMotionNode(this); }
        }

		/// <summary>
		/// Switches the layer to motionID in bankID from startFrame, passing interFrame, interMode
		/// and interCurve along to the runtime in the same call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void changeMotion(uint bankID, uint motionID, float startFrame, float interFrame, InterpolationMode interMode, InterpolationCurve interCurve);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void changeSequencePhase(SequencePhase phase);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearContinueElapsedFrame();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearControledByClip();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearMotionResource();
		/// <summary>
		/// Takes another layer instance as the source; what gets copied is decided inside the
		/// runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void copyFrom(TreeLayer ptr);
		/// <summary>
		/// Takes a caller-allocated float array; how many entries are touched is decided by the
		/// runtime, not C#.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void copyToDeformValues(float[] weight_tbl);
		/// <summary>
		/// Two overloads: lookup by a precomputed tag hash or by the tag name string; the Raw
		/// variants below follow the same pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getHighestWeightMotionNodeByTag(uint tag_name_hash);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getHighestWeightMotionNodeByTag(string tag_name);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern vec3 getJointBlendRate(int idx);
		/// <summary>
		/// Returns an int joint index from a name hash, the same index type the per-joint getters
		/// and setters take.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int getJointIndexByNameHash(uint name_hash);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern mat4 getLocalMatrix(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern vec3 getLocalPosition(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Quaternion getLocalRotation(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern vec3 getLocalScale(int idx);
		/// <summary>
		/// Deprecated in favour of the MotionNode view, which adds a bounds check and IList access
		/// on top of this call; direct use compiles with a warning.
		/// </summary>
		[Obsolete("method via::motion::TreeLayer::getMotionNode() is deprecated. use wrapped property via::motion.TreeLayer.MotionNode instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getMotionNode(uint index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getMotionNodeByNameHash(uint hash);
		/// <summary>
		/// Returned as uint; the wrapper views cast it to int for Count and loop bounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getMotionNodeCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getRawHighestWeightMotionNodeByTag(uint tag_name_hash);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getRawHighestWeightMotionNodeByTag(string tag_name);
		/// <summary>
		/// Deprecated in favour of RawMotionNode, which wraps this call with a bounds check.
		/// </summary>
		[Obsolete("method via::motion::TreeLayer::getRawMotionNode() is deprecated. use wrapped property via::motion.TreeLayer.RawMotionNode instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getRawMotionNode(uint index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern MotionNodeCtrl getRawMotionNodeByNameHash(uint hash);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getRawMotionNodeCount();
		/// <summary>
		/// Solver accessors address a slot by uint n; each getter has a matching setter further
		/// down except getSolverEndFrame, which has none.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern float getSolverEndFrame(uint n);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern float getSolverFrame(uint n);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool getSolverMirror(uint n);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern float getSolverSpeed(uint n);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern WrapMode getSolverWrapMode(uint n);
		/// <summary>
		/// Index is a ulong, the same type as the TagCount property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern uint getTagNameHash(ulong index);
		/// <summary>
		/// World-space queries have no setters here; only local position, rotation and scale can be
		/// written.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern mat4 getWorldMatrix(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern vec3 getWorldPosition(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Quaternion getWorldRotation(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool isExtendInterpolationEnabled(JointGroup group);
		/// <summary>
		/// Takes a uint name hash, unlike the int-indexed isPositionAnimated family that follows.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool isJointAnimationDisabled(uint nameHash);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool isPositionAnimated(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool isRotationAnimated(int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool isScaleAnimated(int idx);
		/// <summary>
		/// Public despite the name; privateUpdate below passes add_frame straight to the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void privateSetup();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void privateUpdate(float add_frame);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void resetFrame();
		/// <summary>
		/// Marked obsolete with the message delete; it and BackgroundUpdateEnabled still bind to
		/// the runtime but warn at compile time.
		/// </summary>
		[Obsolete("delete")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setBackgroundUpdateEnable(bool flag);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setContinueElapsedFrame(float frame);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setExtendInterpolationEnable(JointGroup group, bool flag);
		/// <summary>
		/// Keyed by the same JointGroup value as setExtendInterpolationEnable and
		/// isExtendInterpolationEnabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setExtendInterpolationSetting(JointGroup group, float start, float interpolation, InterpolationCurve curve);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setExternMotionCommonDataByComponent(MotionJackFsm component_ptr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setJointBlendRate(int idx, vec3 blend);
		/// <summary>
		/// Only setter in this group that returns a value; the bool comes from the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool setJointGroup(uint joint_hash, JointGroup group);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setLocalPosition(int idx, vec3 pos);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setLocalRotation(int idx, Quaternion rot);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setLocalScale(int idx, vec3 scale);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setOverwriteFrame(float frame);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setPreJointMaskID(uint id);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setSolverFrame(uint n, float frame);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setSolverMirror(uint n, bool flag);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setSolverSpeed(uint n, float speed);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setSolverWrapMode(uint n, WrapMode mode);
		/// <summary>
		/// setPreJointMaskID and setVolatileJointMaskID are write-only from script; JointMaskID and
		/// ActiveJointMaskID are the readable mask properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setVolatileJointMaskID(uint id);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setVolatileLocalBankType(int type);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void updatePrevParameter();
		/// <summary>
		/// From here on properties are thin accessors: a get without set is read-only from C#,
		/// while get and set pairs forward both directions to the runtime.
		/// </summary>
		public extern bool Private
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool Jacked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern GameObject JackFrom
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern MotionNodeCtrl HighestWeightMotionNode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern MotionNodeCtrl RawHighestWeightMotionNode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern ulong TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern BlendMode BlendMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern bool WorldRotationBlend
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float BlendRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern uint BaseLayerNo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Obsolete read-only counterpart of setBackgroundUpdateEnable; reading it still works but
		/// warns at compile time.
		/// </summary>
		[Obsolete("delete")]
		public extern bool BackgroundUpdateEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool Running
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern uint LayerNo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern int MotionBankType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern int LocalBankType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern uint MotionBankID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern uint MotionID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern uint MotionTagHash
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern WrapMode WrapMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern bool MirrorSymmetry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern uint JointMaskID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern uint ActiveJointMaskID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Frame is settable, while PrevFrame, OverFrame, NormalizeTime and SyncTime next to it are
		/// read-only.
		/// </summary>
		public extern float Frame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float PrevFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern float OverFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern float NormalizeTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern float SyncTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern float Speed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float EndFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern float EndOffsetFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float LocalAddFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool PreSetup
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool Setuped
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// MotionState and PrevMotionState are flag values; the State booleans beside them are
		/// separate native getters, not computed from the flags in C#.
		/// </summary>
		public extern MotionStateFlag MotionState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool StateEndOfMotion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool StateNextEndOfMotion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool StateEndOrNextEndOfMotion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern MotionStateFlag PrevMotionState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool PrevStateEndOfMotion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool Loop
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool Tree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool PlayReset
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern bool ContinueFromPrevEnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// The Next group is mixed: NextStartToFrame, NextStartToNormalizeTime, NextStartFrame and
		/// NextStartNormalizeTime are settable, while EnabledNextStartToNormalizeTime and
		/// EnableNextStartNormalizeTime are read-only flags beside them.
		/// </summary>
		public extern float NextFirstAddFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool NextSequenceSkipStartTo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float NextStartToFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float NextStartToNormalizeTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern bool EnabledNextStartToNormalizeTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern float NextStartFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float NextStartNormalizeTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern bool EnableNextStartNormalizeTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern MotionFrameControl NextFrameControl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern bool NextPrevToEnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Interpolation mode, curve, frame and countdown frame can be set, while rate, raw rate
		/// and the Interpolating flag that follow are read-only.
		/// </summary>
		public extern InterpolationMode InterpolationMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern InterpolationCurve InterpolationCurve
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float InterpolationFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float InterpolationCountDownFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern float InterpolationRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern float InterpolationRawRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool Interpolating
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool AnyExtendInterpolating
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Read-only; script can observe the transition state but not assign it.
		/// </summary>
		public extern TransitionState TransitionState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		public extern bool IgnoreFirstInterpolation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public extern uint AnimatedJointCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Enum-typed and settable; the value is held by the runtime, not by a C# field.
		/// </summary>
		public extern SequenceUpdateMode SequenceUpdateMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Read-only flag from the runtime; nothing in C# sets or clears it.
		/// </summary>
		public extern bool Reloaded
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
