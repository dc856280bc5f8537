namespace System.Reflection
{
	using System;

	/// <summary>
	///   .NET Framework uses the DefaultMemberAttribute attribute to support late binding: specifying 
	///   an argument series of type Missing at calls to Type.InvokeMember causes the member specified
	///   in the DefaultMemberAttribute attribute to be invoked.
	/// </summary>
	public sealed class DefaultMemberAttribute : Attribute
	{
		private string _MemberName;

		public string MemberName
		{
			get {
				return _MemberName;
			}
		}

		/// <summary>
		/// Only the name is kept; nothing here checks that a member by that name exists on the
		/// type.
		/// </summary>
		public DefaultMemberAttribute(string memberName)
		{
			_MemberName = memberName;
		}
	}
}
