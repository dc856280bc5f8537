/*
 * Wraps a runtime-owned scene object. Creation, destruction, component lookup and message dispatch
 * are internal calls, and the generic helpers only adapt the Type-based results to a requested
 * component type. The equality operators treat an instance whose Valid is false as equal to null,
 * so an object the runtime reports as invalid compares like a missing one, and the implicit bool
 * conversion inherits this behavior.
 */
using System;
using System.Runtime.CompilerServices;

namespace via
{
	[via.attribute.NativeType]
	public class GameObject
	{
		#region method
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void broadcastMessage(string methodStr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern GameObject create(string nameStr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern GameObject create(string nameStr, Folder folderPtr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Component createComponent(Type typeInfo);
		public T createComponent<T>() where T : Component
		{
			Component comp = createComponent(typeof(T));
			// Yields null both when no component was returned and when the returned one is not a
			// T, instead of throwing.
			return comp as T;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern void destroy(GameObject obj);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Component[] findComponents(Type typeinfo);
		public T[] findComponents<T>() where T : Component
		{
			Component[] srcArr = findComponents(typeof(T));
			T[] dstArr = new T[srcArr.Length];
			// Array.Copy casts each element into T[], so a returned element that is not a T throws
			// InvalidCastException. An empty result gives an empty array.
			Array.Copy(srcArr, dstArr, srcArr.Length);
			return dstArr;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Component getComponent(Type typeinfo);
		public T getComponent<T>() where T : Component
		{
			Component comp = getComponent(typeof(T));
			return comp as T;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Component getSameComponent(Type typeinfo);
		public T getSameComponent<T>() where T : Component
		{
			Component comp = getSameComponent(typeof(T));
			return comp as T;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void sendMessage(string methodStr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void sendMessageUpwards(string methodStr);
		#endregion

		#region property
		public extern string Name { get; set; }
		public extern string Tag { get; set; }
		public extern bool Select { get; set; }
		public extern bool Update { get; }
		public extern bool Draw { get; }
		public extern bool UpdateSelf { get; set; }
		public extern bool DrawSelf { get; set; }
		public extern Transform Transform { get; }
		public extern Component[] Components { get; }
		public extern bool Valid { get; }
		public extern Folder Folder { get; }

		/// <summary>
		/// Routes through the overloaded != operator, so an invalid object converts to false just
		/// as null does.
		/// </summary>
		public static implicit operator bool(GameObject obj) { return obj != null; }
		public static bool operator ==(GameObject x, GameObject y)
		{
			// Null tests use ReferenceEquals because writing == here would call this operator
			// again and recurse. Example: x null and y a non-null object with Valid false gives
			// true.
			if (object.ReferenceEquals(x, null))
				return (object.ReferenceEquals(y, null) || !y.Valid);
			if (object.ReferenceEquals(y, null))
				return (object.ReferenceEquals(x, null) || !x.Valid);
			return object.ReferenceEquals(x, y);
		}
		public static bool operator !=(GameObject x, GameObject y)
		{
			if (object.ReferenceEquals(x, null))
				return (!object.ReferenceEquals(y, null) && y.Valid);
			if (object.ReferenceEquals(y, null))
				return (!object.ReferenceEquals(x, null) && x.Valid);
			return !object.ReferenceEquals(x, y);
		}
		#endregion
	}
}
