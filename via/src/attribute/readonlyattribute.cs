/*
 * Stores a read-only flag. The constructor argument always replaces the initializer's true.
 */
namespace via.attribute
{
	public sealed class ReadOnlyAttribute : System.Attribute
	{
		public ReadOnlyAttribute(bool readOnly)
		{
			this.mReadOnly = readOnly;
		}

		public bool IsReadOnly
		{
			get { return this.mReadOnly; }
		}

		private bool mReadOnly = true;
	}
}
