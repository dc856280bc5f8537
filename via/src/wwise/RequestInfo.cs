/*
 * Declares a runtime-backed record of request settings. Every property is extern, so its storage
 * and accessors live in the runtime, not in C#, and the four methods at the end are internal calls
 * into it. The properties group nested info objects, two callback slots typed as
 * global::void__via_wwise_RequestInfo___, an aux send set, ids, flags and fade values. No managed
 * state or call order is defined here.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.wwise {

	[via.attribute.NativeType]
	public class RequestInfo {

		public extern PriorityInfo PriorityInfo {
			get;
			set;
		}

		public extern FreeAreaInfo FreeAreaInfo {
			get;
			set;
		}

		public extern global::void__via_wwise_RequestInfo___ PostEventCallback {
			get;
			set;
		}

		public extern global::void__via_wwise_RequestInfo___ EndOfEventCallback {
			get;
			set;
		}

		public extern via.wwise.WwiseAuxSends AuxSends {
			get;
			set;
		}

		public extern ulong Target {
			get;
			set;
		}

		public extern ulong Component {
			get;
			set;
		}

		public extern uint TriggerId {
			get;
			set;
		}

		public extern uint EventId {
			get;
			set;
		}

		public extern uint ListenerMask {
			get;
			set;
		}

		public extern ushort SeekTime {
			get;
			set;
		}

		public extern bool LevelDesign {
			get;
			set;
		}

		public extern bool Symmetry {
			get;
			set;
		}

		public extern float Volume {
			get;
			set;
		}

		public extern bool Tracking {
			get;
			set;
		}

		public extern bool Rotation {
			get;
			set;
		}

		public extern bool Save {
			get;
			set;
		}

		public extern FadeType FadeType {
			get;
			set;
		}

		public extern float FadeDuration {
			get;
			set;
		}

		public extern float AttenuationScalingFactor {
			get;
			set;
		}

		public extern bool DisableObsOcl {
			get;
			set;
		}

		public extern bool DisableMaxObsOclDistance {
			get;
			set;
		}

		public extern bool UpdateObsOcl {
			get;
			set;
		}

		public extern bool CullingTarget {
			get;
			set;
		}

		public extern bool EnableSpaceFeature {
			get;
			set;
		}

		public extern bool WaitUntilFinished {
			get;
			set;
		}

		public extern bool CastRayAsync {
			get;
			set;
		}

		/// <summary>
		/// Triggerd is marked Obsolete. Triggered below is a bool property with the same accessors
		/// and no such mark.
		/// </summary>
		[System.Obsolete]
		public extern bool Triggerd {
			get;
			set;
		}

		public extern bool Triggered {
			get;
			set;
		}

		public extern bool IsValid {
			get;
			set;
		}

		public extern bool IsPositioned {
			get;
			set;
		}

		public extern string CallStack {
			get;
			set;
		}
		/// <summary>
		/// These four are InternalCall methods whose bodies the runtime supplies. The two invoke
		/// methods take no arguments and return void.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void invokeEndOfEventCallback();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void invokePostEventCallback();
		/// <summary>
		/// Target and Component above are plain ulong properties. These setters instead take
		/// Component and GameObject objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setComponentPtr(Component component);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setTargetPtr(GameObject target);
	}
}
