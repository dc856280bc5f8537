/*
 * User subclass adding no members; all behaviour comes from User.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser
{
	[NativeType]
	public class UserOrbis : User
	{
	}
}
