/*
 * Holds a fixed description string, read back through a getter that subclasses may override.
 */
namespace via.attribute
{
	public class DescriptionAttribute : System.Attribute
	{
		/// <summary>
		/// Defaults to an empty string, not null.
		/// </summary>
		public DescriptionAttribute() : this(string.Empty) { }

		public DescriptionAttribute(string description)
		{
			this.mDescription = description;
		}

		public virtual string Description
		{
			get { return this.mDescription; }
		}

		private string mDescription;
	}
}
