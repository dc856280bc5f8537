/*
 * Concrete ExpressionFunction whose update override is itself an engine internal call, with no C#
 * body.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.motion
{
	[NativeType]
	public class ExpressionSample : ExpressionFunction
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void update(GameObject target, ExpressionUpdate update);
	}
}
