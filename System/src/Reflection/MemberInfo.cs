/*
 * Abstract base that requires reflected members to report their name, declaring type and reflected
 * type.
 */
namespace System.Reflection {

	using System;
	
	[Serializable]
	public abstract class MemberInfo 
	{
		public abstract String Name { get; }
		
		public abstract Type DeclaringType { get; }
		public abstract Type ReflectedType { get; }
	}

}
