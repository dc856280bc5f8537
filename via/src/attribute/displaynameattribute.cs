/*
 * Stores a display name given at construction and exposes it through an overridable read-only
 * property.
 */
namespace via.attribute
{
	public class DisplayNameAttribute : System.Attribute
	{
		public DisplayNameAttribute(string displayName)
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
