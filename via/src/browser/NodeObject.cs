/*
 * Abstract base for browser users, contexts and surfaces; only exposes releaseNode.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.browser
{
	[NativeType]
	abstract public class NodeObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void releaseNode();
	}
}
