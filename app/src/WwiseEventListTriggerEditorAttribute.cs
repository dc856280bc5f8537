using System;

namespace app
{
	/// <summary>
	/// Marks a list of Wwise trigger ids (strings) so the editor edits it as a list of event-list triggers.
	/// It holds no data; the runtime reads the list as it is.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class WwiseEventListTriggerEditorAttribute : Attribute
	{
	}
}
