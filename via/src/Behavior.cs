/*
 * Exposes a runtime-backed component whose Enabled flag and methods are all implemented by the
 * host through internal calls, not managed code. The parameterless virtual methods are overridable
 * hooks. Their base bodies are extern, so an override replaces the runtime call unless it calls
 * the base method itself.
 */
using System.Runtime.CompilerServices;

namespace via
{
	[via.attribute.NativeType]
	public class Behavior : Component
	{
		#region field
		/// <summary>
		/// Held by the runtime with no managed backing field, so every read or write goes through
		/// the host.
		/// </summary>
		public extern bool Enabled { get; set; }
		#endregion

		#region method
		/// <summary>
		/// Draws a debug line from p0 to p1 in world space for this frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void drawLine3DPrim(vec3 p0, vec3 p1, Color color);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void awake();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void editUpdate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void lateUpdate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onDestroy();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onDisable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onEnable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onUnload();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void start();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void update();
		#endregion
	}
}
