/*
 * Base class for event data; Empty is one shared instance for events that carry no data.
 */
using System;

namespace System
{
	public class EventArgs
	{
		public EventArgs()
		{
		}

		public static readonly EventArgs Empty = new EventArgs();
	}
}
