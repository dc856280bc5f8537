/*
 * Holds a display name fixed at construction, read back through a virtual property that subclasses
 * may replace.
 */
namespace via.attribute
{
	public class FsmDisplayNameAttribute : System.Attribute
	{
		public FsmDisplayNameAttribute(string displayName)
		{
			this.mDisplayName = displayName;
		}

		public virtual string DisplayName
		{
			get { return this.mDisplayName; }
		}

		private string mDisplayName;
	}
}
