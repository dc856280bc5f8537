/*
 * Describes a type for reflection. Every member except DeclaringType and ReflectedType is
 * implemented by the runtime through InternalCall. The static lookups GetTypeFromHandle and
 * GetType(string) return Type objects. The Is* properties, BaseType, the enum helpers and the
 * instance tests are then answered by the runtime for that object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System {
	public class Type : MemberInfo {
		/// <summary>
		/// IntPtr field left to the runtime; no C# member of Type reads or writes it.
		/// </summary>
		internal IntPtr mTypePtr;

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern Type GetTypeFromHandle (RuntimeTypeHandle handle);

		/// <summary>
		/// Equality between Type objects is declared as op_Equality and op_Inequality methods, both
		/// answered by the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool op_Equality (Type a, Type b);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool op_Inequality (Type a, Type b);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern string ToString ();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern Type GetType(string typeName);

		/// <summary>
		/// Name overrides the MemberInfo property with a runtime getter, while Namespace is
		/// introduced here as a new virtual property.
		/// </summary>
		public override extern string Name {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Namespace {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public override Type DeclaringType {
			get {
				// Not implemented
				return null;
			}
		}

		public override Type ReflectedType {
			get {
				// Not implemented
				return null;
			}
		}

		public extern bool IsClass {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsEnum {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsArray {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsNested {
			[MethodImpl (MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsGenericType {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsGenericTypeDefinition {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool ContainsGenericParameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsInterface {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsValueType {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern bool IsPrimitive {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public extern Type BaseType {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The enum helpers take a value, or work on the type itself, and are answered by the
		/// runtime; GetEnumValues returns an untyped Array.
		/// </summary>
		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern string GetEnumName (object value);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern bool IsEnumDefined (object value);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern string[] GetEnumNames ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern Array GetEnumValues ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern Type GetEnumUnderlyingType ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern bool IsInstanceOfType (object o);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public virtual extern bool IsSubclassOf (Type o);

		/// <summary>
		/// This GetTypeCode is static and takes the Type to classify. By contrast, the instance
		/// GetTypeCode on the numeric structs returns a constant such as TypeCode.UInt32.
		/// </summary>
		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern TypeCode GetTypeCode (Type o);

	}
}
