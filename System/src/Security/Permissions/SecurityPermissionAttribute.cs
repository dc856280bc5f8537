/*
 * Attribute with only a private constructor, so no outside code can create it.
 */
namespace System.Security.Permissions 
{
	using System;

	public sealed class SecurityPermissionAttribute : Attribute
	{
		private SecurityPermissionAttribute (SecurityAction action) 
			: base()
		{
		}	
	}
}
