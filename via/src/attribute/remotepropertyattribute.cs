/*
 * Property attribute that picks a sync mode: Copy, Kill or Transaction. The parameterless form
 * picks Copy, the enum's zero value.
 */
using System;

namespace via.attribute
{
	[AttributeUsage(System.AttributeTargets.Property)]
	public sealed class RemotePropertyAttribute : System.Attribute
	{
		public enum SyncMode
		{
			Copy, Kill,
			Transaction
		}

		public RemotePropertyAttribute()
		{
			this.PropSyncMode = SyncMode.Copy;
		}

		public RemotePropertyAttribute(SyncMode mode)
		{
			this.PropSyncMode = mode;
		}

		public SyncMode PropSyncMode { get; set; }
	}
}
