/*
 * Read-only native event data: the displayed and maximum character counts and the Text being
 * typed.
 */
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class TypingEventArg
	{
		public extern uint DisplayCharNum { get; }
		public extern uint MaxCharNum { get; }
		public extern Text TypingText { get; }
	}
}
