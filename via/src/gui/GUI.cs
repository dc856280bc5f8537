/*
 * A component over a native GUI that creates controls by control and symbol name and finds objects
 * by Type or URI. It also holds playback and soft-particle settings, plus read-only View, Ready
 * and AssetPath.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class GUI : Component
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern Control createControl(string controlName, string symbolName);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern PlayObject[] findObjects(System.Type typeinfo);

		/// <summary>
		/// The native call filters by typeof(T0), and Array.Copy then casts each PlayObject into a
		/// new T0[] of the same length. An element that is not assignable to T0 throws
		/// InvalidCastException, and a null native array throws at Length.
		/// </summary>
		public T0[] findObjects<T0>() where T0 : via.gui.PlayObject { System.Type typeinfo = typeof(T0); var native_result = findObjects(typeinfo);  T0[] managed_result = new T0[native_result.Length]; System.Array.Copy(native_result, managed_result, native_result.Length); return managed_result; }

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern PlayObject getObject(System.String uri);

		public extern bool Enabled { get; set; }
		public extern float PlaySpeed { get; set; }
		public extern uint Segment { get; set; }
		public extern SoftParticleDistType SoftParticleDistType { get; set; }
		public extern float SoftParticleDist { get; set; }
		public extern View View { get; }
		public extern bool Ready { get; }
		public extern string AssetPath { get; }
	}
}
