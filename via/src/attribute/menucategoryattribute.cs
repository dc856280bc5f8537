/*
 * Holds a category string set at construction and exposed read-only through Category.
 */
namespace via.attribute
{
	public class MenuCategoryAttribute : System.Attribute
	{
		public MenuCategoryAttribute(string category)
		{
			this.mValue = category;
		}

		public string Category => this.mValue;

		private string mValue;
	}
}
