/*
 * Abstract base whose virtual update and DeltaTime getter are runtime internal calls; subclasses
 * override update for a target object.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.motion
{
	[NativeType]
	public abstract class ExpressionFunction
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void update(GameObject target, ExpressionUpdate update);
		public extern float DeltaTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
