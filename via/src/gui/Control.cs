/*
 * A GUI control node whose behavior comes from the runtime host through InternalCall methods and
 * extern properties: screen-point hit testing, lookup by path, duplication by name, state playback
 * by frame, state name and pattern, and color adjustment. It extends TransformObject and overrides
 * copyProperties. The generic getHitChild is its only managed logic, and it forwards to the
 * Type-taking native overload.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class Control : TransformObject
	{
        /// <summary>
        /// awake, editUpdate, stateFinished and update are virtual externs, so a derived class may
        /// override them, and calls through a Control reference then dispatch to that override.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void awake();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void copyProperties(via.gui.PlayObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.gui.Control duplicate(System.String name);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void editUpdate();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.gui.PlayObject getHitChild(via.Point screenPos);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.gui.PlayObject getHitChild(via.Point screenPos, System.Type typeinfo);

		/// <summary>
		/// Passes typeof(T0) to the native overload so the search filters by type there, then
		/// converts with as. If the native call returns null or an object that is not a T0, the
		/// result is null and no exception is thrown.
		/// </summary>
		public T0 getHitChild<T0>(via.Point screenPos) where T0 : via.gui.PlayObject { System.Type typeinfo = typeof(T0); via.gui.PlayObject native_result = getHitChild(screenPos, typeinfo);  T0 managed_result = native_result as T0; return managed_result; }

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.gui.Element getHitElement(via.Point screenPos);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.gui.PlayObject getObject(System.String path);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern System.Boolean hitTest(via.Point screenPos);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setCommonState(via.gui.CommonState state);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void stateFinished();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void update();


		public extern via.gui.Segment Segment { get; set; }
		public extern System.Boolean Play { get; set; }
		public extern float PlayFrame { get; set; }
		public extern System.String PlayState { get; set; }
		public extern System.UInt32 StatePattern { get; set; }
		public extern System.Boolean Interactive { get; set; }
		public extern via.Float4 ColorScale { get; set; }
		public extern via.Float3 ColorOffset { get; set; }
		public extern float Saturation { get; set; }
		public extern void__via_gui_Control___ StateFinished { get; set; }
		/// <summary>
		/// StateFinishFrame is get-only, while PlayFrame and PlayState can both be set.
		/// </summary>
		public extern float StateFinishFrame { get; }
		public extern System.Boolean NextStateEnable { get; set; }
		public extern System.Boolean UseGUISound { get; set; }
	}
}
