/*
 * Surface subclass adding no members; all behaviour comes from Surface.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser.service
{
	[NativeType]
	public class SurfaceDurango : Surface
	{
	}
}
